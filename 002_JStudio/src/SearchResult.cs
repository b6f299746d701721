namespace JStudio
{
    /// <summary>
    /// One hit of Find in files: the file's full path, the zero-based line, the index of the match
    /// in the raw line, the raw line and the matched text.
    /// </summary>
    internal class SearchResult
    {
        public string File;
        public int Line;
        public int Char;
        public string Text;
        public string TextFound;
    }
}
