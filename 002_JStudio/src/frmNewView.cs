/*
 * Builds a fixed-size modal dialog entirely in code, with no designer file. OK runs btnOK_Click,
 * which checks the name and then the title, and sets DialogResult.OK only when both pass. Cancel
 * closes through its own DialogResult, with no checks. The properties read the controls directly
 * and trim the text, so they stay valid after ShowDialog returns as long as the form is not
 * disposed.
 */
namespace JStudio
{
    using System;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog asking for a new view: its name, title, back-end or front-end location, and whether
    /// a model, a controller and (back end only) a submenu entry come with it. Read the
    /// properties only after it returns DialogResult.OK.
    /// </summary>
    internal class frmNewView : Form
    {
        private TextBox txtViewName, txtViewTitle;
        private RadioButton radBackend, radFrontEnd;
        private CheckBox chkAddModel, chkAddController, chkAddMenu;

        public frmNewView()
        {
            txtViewName = new TextBox { Location = new Point(90, 12), Width = 200 };
            txtViewTitle = new TextBox { Location = new Point(90, 40), Width = 200 };
            // Back-end starts checked, so chkAddMenu starts enabled. Both radio buttons sit
            // directly on the form, so checking one unchecks the other.
            radBackend = new RadioButton { Text = "Back-end", Location = new Point(16, 72), Checked = true, AutoSize = true };
            radFrontEnd = new RadioButton { Text = "Front-end", Location = new Point(16, 96), AutoSize = true };
            chkAddModel = new CheckBox { Text = "Add &model", Location = new Point(130, 72), Checked = true, AutoSize = true };
            chkAddController = new CheckBox { Text = "Add &controller", Location = new Point(130, 96), Checked = true, AutoSize = true };
            chkAddMenu = new CheckBox { Text = "Add &submenu entry", Location = new Point(130, 120), Checked = true, AutoSize = true };
            // Runs when radBackend is checked and when it is unchecked, so the submenu box is
            // greyed out for front-end views; a disabled box keeps its check mark.
            radBackend.CheckedChanged += delegate { chkAddMenu.Enabled = radBackend.Checked; };
            // OK has no DialogResult of its own, so a click, or Enter since it is the
            // AcceptButton, leaves the form open unless btnOK_Click sets one.
            Button btnOK = new Button { Text = "OK", Location = new Point(134, 155) };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(215, 155), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] {
                new Label { Text = "View &Name:", Location = new Point(8, 15), AutoSize = true }, txtViewName,
                new Label { Text = "View &Title:", Location = new Point(8, 43), AutoSize = true }, txtViewTitle,
                radBackend, radFrontEnd, chkAddModel, chkAddController, chkAddMenu, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(302, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New View";
        }

        /// <summary>
        /// Only the first failing check is reported: it shows a message box and leaves DialogResult
        /// unset, so the dialog stays open. The name regex runs on the untrimmed text, so a name
        /// with a leading space such as " Foo" is refused although ViewName would trim it. The
        /// title is trimmed before its empty test, so a title of only spaces is refused.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The same rule as frmNewModel: letters, digits and underscores only.
            if (!new Regex(@"^\w+$").IsMatch(txtViewName.Text))
            {
                MessageBox.Show(ResourceStrings.TYPE_NAME_OF_VIEW, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (txtViewTitle.Text.Trim() == "")
            {
                MessageBox.Show(ResourceStrings.TYPE_VIEW_TITLE, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        public string ViewName { get { return txtViewName.Text.Trim(); } }
        public string ViewTitle { get { return txtViewTitle.Text.Trim(); } }
        public bool BackEnd { get { return radBackend.Checked; } }
        public bool AddModel { get { return chkAddModel.Checked; } }
        public bool AddController { get { return chkAddController.Checked; } }
        /// <summary>
        /// False for a front-end view whatever chkAddMenu shows, because the disabled box may still
        /// be checked.
        /// </summary>
        public bool AddMenu { get { return radBackend.Checked && chkAddMenu.Checked; } }
    }
}
