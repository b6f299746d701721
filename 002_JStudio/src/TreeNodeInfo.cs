namespace JStudio
{
    using JStudioBase;

    /// <summary>
    /// What a project tree node stands for: a file or folder (by full path) or a table.
    /// </summary>
    internal class TreeNodeInfo
    {
        public bool IsFile;
        public string Path;
        public ItemType NodeType;
        public ComponentTable Table;
    }
}
