namespace JStudio
{
    /// <summary>
    /// What an open tab holds: the file's full path and its document.
    /// </summary>
    internal class TabInfo
    {
        public string FileName;
        public ProjectDocument ProjectDocument;
    }
}
