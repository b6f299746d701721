/*
 * Builds the find dialog in code and exposes the user's choices as read-only properties that the
 * caller reads after the dialog closes with Find (OK). They mirror the TextToFind, MatchCase,
 * MatchWholeWord and FileType properties of frmFindProgress. Both buttons close the dialog through
 * their DialogResult alone, with no click handlers.
 */
namespace JStudio
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks what to find in the project's files: the text, match case, whole word, and the kind of
    /// file to search (FileType, a file mask such as "*.php"; "*.*" is all files).
    /// </summary>
    internal class frmFindInFiles : Form
    {
        private TextBox txtFind;
        private CheckBox chkMatchCase, chkWholeWord;
        private ComboBox cmbFileType;

        public frmFindInFiles()
        {
            txtFind = new TextBox { Location = new Point(90, 12), Width = 200 };
            cmbFileType = new ComboBox { Location = new Point(90, 40), Width = 200 };
            // "*.*" is selected first, so all files are searched unless the user changes it. The
            // combo box keeps its default editable style, so the user can also type a mask that is
            // not in the list.
            cmbFileType.Items.AddRange(new object[] { "*.*", "*.php", "*.html", "*.xml", "*.ini", "*.sql", "*.js", "*.css", "*.txt" });
            cmbFileType.SelectedIndex = 0;
            chkMatchCase = new CheckBox { Text = "Match &case", Location = new Point(12, 70), AutoSize = true };
            chkWholeWord = new CheckBox { Text = "Match &whole word", Location = new Point(12, 94), AutoSize = true };
            Button btnOK = new Button { Text = "Find", Location = new Point(134, 125), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(215, 125), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "Find &what:", Location = new Point(8, 15), AutoSize = true }, txtFind,
                new Label { Text = "&Look in:", Location = new Point(8, 43), AutoSize = true }, cmbFileType,
                chkMatchCase, chkWholeWord, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(302, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find in Files";
        }

        /// <summary>
        /// Each property reads the control's current value directly; nothing is copied when the
        /// dialog closes.
        /// </summary>
        public string TextToFind { get { return txtFind.Text; } }
        public bool MatchCase { get { return chkMatchCase.Checked; } }
        public bool MatchWholeWord { get { return chkWholeWord.Checked; } }

        public string FileType
        {
            // A blank or whitespace-only entry means every file; a typed "  *.php " is returned as
            // "*.php".
            get { return cmbFileType.Text.Trim() == "" ? "*.*" : cmbFileType.Text.Trim(); }
        }
    }
}
