/*
 * Builds a small fixed-size dialog entirely in code, showing the program name in bold above the
 * product version, with a single OK button.
 */
namespace JStudio
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The program's name and version.
    /// </summary>
    internal class About : Form
    {
        public About()
        {
            Button btnOK = new Button { Text = "OK", Location = new Point(190, 80), DialogResult = DialogResult.OK };
            Controls.Add(new Label { Text = ResourceStrings.APPLICATION_NAME, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold), Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Version " + Application.ProductVersion, Location = new Point(14, 45), AutoSize = true });
            Controls.Add(btnOK);
            // The one button is both the accept and the cancel button, so Enter and Esc each close
            // the dialog with OK.
            AcceptButton = CancelButton = btnOK;
            ClientSize = new Size(280, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About " + ResourceStrings.APPLICATION_NAME;
        }
    }
}
