/*
 * Collects the key and text of a new language string in a small fixed dialog. The key is shown as
 * a prefix label followed by a text box, and setting Prefix resizes the label and moves the box so
 * both end at the same right edge. OK closes the dialog only when the typed part of the key is
 * valid, and StringKey then joins the prefix and the typed part.
 */
namespace JStudio
{
    using System;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog asking for a language string: its key (after the component's prefix), its text, the
    /// back-end or front-end language files, and whether the key goes into the open file and the
    /// clipboard. Set Prefix, IsBackend and InsertInText before showing it.
    /// </summary>
    internal class frmNewString : Form
    {
        private Label lblPrefix;
        private TextBox txtKey, txtText;
        private RadioButton radBackend, radFrontEnd;
        private CheckBox chkInsertInText, chkCopyToClipboard;

        public frmNewString()
        {
            lblPrefix = new Label { Location = new Point(70, 14), Height = 20 };
            // Upper casing turns typed letters into capitals, so the typed part of the key is
            // stored in upper case.
            txtKey = new TextBox { Location = new Point(200, 12), Width = 190, CharacterCasing = CharacterCasing.Upper };
            txtText = new TextBox { Location = new Point(70, 40), Width = 320 };
            radBackend = new RadioButton { Text = "Back-end", Location = new Point(16, 72), AutoSize = true };
            // Front-end is the default until IsBackend is set.
            radFrontEnd = new RadioButton { Text = "Front-end", Location = new Point(16, 96), Checked = true, AutoSize = true };
            chkInsertInText = new CheckBox { Text = "&Insert in the open file", Location = new Point(150, 72), AutoSize = true };
            chkCopyToClipboard = new CheckBox { Text = "Copy key to the &clipboard", Location = new Point(150, 96), AutoSize = true };
            // OK has no DialogResult, so Enter or a click closes the dialog only when btnOK_Click
            // accepts the key.
            Button btnOK = new Button { Text = "OK", Location = new Point(234, 130) };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(315, 130), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] {
                new Label { Text = "&Key:", Location = new Point(8, 15), AutoSize = true }, lblPrefix, txtKey,
                new Label { Text = "&Text:", Location = new Point(8, 43), AutoSize = true }, txtText,
                radBackend, radFrontEnd, chkInsertInText, chkCopyToClipboard, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(402, 165);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New String";
        }

        /// <summary>
        /// The key is letters, digits and underscores only: it becomes a regular expression and a
        /// language file key.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the typed part is checked, not the prefix; an empty box fails because + needs
            // at least one character.
            if (!new Regex("^[A-Za-z0-9_]+$").IsMatch(txtKey.Text))
            {
                MessageBox.Show(ResourceStrings.TYPE_A_VALID_KEY, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        public string Prefix
        {
            get { return lblPrefix.Text; }
            set
            {
                lblPrefix.Text = value;
                // The label is as wide as its measured text plus 4 pixels. The key box starts 2
                // pixels after it and ends at x 390, the same right edge as txtText (70 + 320);
                // for example, a label ending at 150 gives a box at 152 that is 238 wide.
                lblPrefix.Width = TextRenderer.MeasureText(value, lblPrefix.Font).Width + 4;
                txtKey.Left = lblPrefix.Right + 2;
                txtKey.Width = 390 - txtKey.Left;
            }
        }

        /// <summary>
        /// For example, prefix COM_X_ and typed NAME give COM_X_NAME.
        /// </summary>
        public string StringKey { get { return Prefix + txtKey.Text; } }
        public string StringText { get { return txtText.Text; } }
        public bool CopyToClipboard { get { return chkCopyToClipboard.Checked; } }

        public bool IsBackend
        {
            get { return radBackend.Checked; }
            // Both buttons are set, so false selects Front-end even when neither was checked
            // before.
            set { radBackend.Checked = value; radFrontEnd.Checked = !value; }
        }

        public bool InsertInText
        {
            get { return chkInsertInText.Checked; }
            set { chkInsertInText.Checked = value; }
        }
    }
}
