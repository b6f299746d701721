namespace JStudio
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the name of a new file or folder; the caller sets the title. OK is enabled only
    /// for a name that can name a file: not empty, no path separator or other invalid character.
    /// </summary>
    internal class frmNewItem : Form
    {
        private TextBox txtName;

        public frmNewItem()
        {
            txtName = new TextBox { Location = new Point(60, 12), Width = 230 };
            Button btnOK = new Button { Text = "OK", Location = new Point(134, 45), DialogResult = DialogResult.OK, Enabled = false };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(215, 45), DialogResult = DialogResult.Cancel };
            txtName.TextChanged += delegate
            {
                btnOK.Enabled = txtName.Text.Trim() != "" && txtName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                    && txtName.Text.IndexOfAny(new char[] { '/', '\\' }) < 0;
            };
            Controls.AddRange(new Control[] { new Label { Text = "&Name:", Location = new Point(8, 15), AutoSize = true }, txtName, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(302, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string FileName
        {
            get { return txtName.Text.Trim(); }
        }
    }
}
