namespace JStudio
{
    using System.IO;
    using System.Windows.Forms;
    using FarsiLibrary.Win;
    using FastColoredTextBoxNS;

    /// <summary>
    /// A text file of the project open in a tab, edited in a FastColoredTextBox. The first change
    /// after loading or saving appends "*" to the tab title; the editor's IsChanged flag tells
    /// whether the file can close without losing changes.
    /// </summary>
    internal class ProjectDocument
    {
        private readonly FastColoredTextBox editor = new FastColoredTextBox();
        private string strFileName;

        public ProjectDocument()
        {
            editor.TextChanged += delegate
            {
                if (Tab != null && !Tab.Title.EndsWith("*"))
                {
                    Tab.Title += "*";
                }
            };
        }

        public FATabStripItem Tab { get; set; }

        public FATabStrip TabContainer { get; set; }

        public void load(string strFileName)
        {
            this.strFileName = strFileName;
            setText(File.ReadAllText(strFileName));
        }

        public void reload()
        {
            setText(File.ReadAllText(strFileName));
        }

        /// <summary>
        /// The text replaces the editor's, with no undo history and no unsaved marker.
        /// </summary>
        private void setText(string strText)
        {
            editor.Text = strText;
            editor.ClearUndo();
            markSaved();
        }

        private void markSaved()
        {
            editor.IsChanged = false;
            if (Tab != null && Tab.Title.EndsWith("*"))
            {
                Tab.Title = Tab.Title.Remove(Tab.Title.Length - 1);
            }
        }

        public void save()
        {
            File.WriteAllText(strFileName, editor.Text);
            markSaved();
        }

        public bool canClose()
        {
            return !editor.IsChanged;
        }

        public void copy() { editor.Copy(); }
        public void cut() { editor.Cut(); }
        public void paste() { editor.Paste(); }
        public void undo() { editor.Undo(); }
        public void redo() { editor.Redo(); }
        public void selectAll() { editor.SelectAll(); }

        public Control getControl()
        {
            return editor;
        }

        public void setContextMenu(ContextMenuStrip menu)
        {
            editor.ContextMenuStrip = menu;
        }
    }
}
