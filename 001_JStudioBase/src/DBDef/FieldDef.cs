using System.Linq;

namespace JStudioBase.DBDef
{
    /// <summary>
    /// Represents a field definition, when loading a table defininion from the database
    /// </summary>
    public class FieldDef
    {

        /// <summary>
        /// The name is the only state held, and it is also what ToString shows, so a null name
        /// displays as null.
        /// </summary>
        private string strName;

        public string Name { get { return strName; } set { strName = value; } } 

        public override string ToString()
        {
            return strName;
        }
    }
}
