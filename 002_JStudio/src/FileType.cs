/*
 * Describes a kind of file by display name and extension. ToString returns the name, so controls
 * that display objects show it. InitText gives the starting content for a new file and is empty
 * unless a subclass overrides it.
 */
namespace JStudio
{
    using JStudioBase;

    internal class FileType
    {
        protected string strExtension;
        protected string strName;

        public FileType(string strName, string strExtension)
        {
            this.strName = strName;
            this.strExtension = strExtension;
        }

        public FileType()
        {
            this.strName = "";
            this.strExtension = "";
        }

        public override string ToString()
        {
            return this.strName;
        }

        public virtual string InitText(Project project)
        {
            return "";
        }

        public string Extension
        {
            get
            {
                return this.strExtension;
            }
            set
            {
                this.strExtension = value;
            }
        }
    }
}
