namespace JStudio
{
    /// <summary>
    /// Chooses the document for a file by its extension (as Path.GetExtension gives it, any case):
    /// the text files a project holds open in the editor; any other file (a package zip, say) gets
    /// null and stays closed.
    /// </summary>
    internal static class DocumentFactory
    {
        public static ProjectDocument createDocument(string strExtension)
        {
            switch (strExtension.ToLower())
            {
                case ".php": case ".html": case ".htm": case ".css": case ".js":
                case ".xml": case ".ini": case ".sql": case ".txt":
                    return new ProjectDocument();
                default:
                    return null;
            }
        }
    }
}
