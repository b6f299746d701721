/*
 * Builds the settings dialog in code: addRow stacks label and control pairs in a three-column
 * table, the browse button fills the destination, and OK runs check and then accept. check and
 * accept are virtual, and the controls and the project field are protected, so a derived dialog
 * can reuse the layout with other checks and a different accept. readSettings copies the shared
 * settings in either case. Cancel closes the dialog without running accept.
 */
namespace JStudio
{
    using JStudioBase;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the settings of a new component and its destination folder. The Project is built
    /// only when the dialog closes with OK, because a new Project becomes Project.Current().
    /// </summary>
    internal class frmNewComponent : Form
    {
        protected TableLayoutPanel tlpSettings;
        protected TextBox txtName, txtVersion, txtDescription, txtLanguage, txtAuthorName, txtAuthorEmail,
            txtAuthorWebSite, txtCopyright, txtLicense, txtDestination;
        protected ComboBox cmbJoomlaVersion;
        protected Button btnBrowse, btnOK, btnCancel;
        protected Project project;

        public frmNewComponent()
        {
            InitializeComponent();
            // These defaults can only be set after InitializeComponent has created the text boxes.
            txtVersion.Text = "1.0";
            txtLanguage.Text = "en-GB";
        }

        private void InitializeComponent()
        {
            tlpSettings = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 3, AutoSize = true, Padding = new Padding(6) };
            tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120f));
            tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            txtName = addRow("Component &name:");
            cmbJoomlaVersion = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            cmbJoomlaVersion.Items.AddRange(new object[] { "2.5", "3.0" });
            addRow("&Joomla version:", cmbJoomlaVersion);
            txtVersion = addRow("&Version:");
            txtDescription = addRow("&Description:");
            txtLanguage = addRow("&Language:");
            txtAuthorName = addRow("&Author name:");
            txtAuthorEmail = addRow("Author &e-mail:");
            txtAuthorWebSite = addRow("Author &website:");
            txtCopyright = addRow("&Copyright:");
            txtLicense = addRow("L&icense:");
            txtDestination = addRow("De&stination folder:");
            btnBrowse = new Button { Text = "...", Width = 30 };
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            tlpSettings.Controls.Add(btnBrowse, 2, tlpSettings.RowCount - 1);

            btnOK = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ClientSize = new Size(480, 360);
            btnOK.Location = new Point(310, 325);
            btnCancel.Location = new Point(395, 325);
            Controls.Add(tlpSettings);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Component";
        }

        protected TextBox addRow(string strLabel)
        {
            TextBox txt = new TextBox { Dock = DockStyle.Fill };
            addRow(strLabel, txt);
            return txt;
        }

        protected void addRow(string strLabel, Control control)
        {
            // The row index is RowCount before the increment, so the first call fills row 0 and
            // the third fills row 2. This is why the browse button, added at RowCount - 1, lands
            // on the destination row.
            tlpSettings.Controls.Add(new Label { Text = strLabel, AutoSize = true, Anchor = AnchorStyles.Left, UseMnemonic = true }, 0, tlpSettings.RowCount);
            tlpSettings.Controls.Add(control, 1, tlpSettings.RowCount);
            tlpSettings.RowCount++;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = txtDestination.Text;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    txtDestination.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The message for the first setting that is missing or wrong, or null.
        /// </summary>
        protected virtual string check()
        {
            if (txtName.Text.Trim() == "")
                return ResourceStrings.ERROR_PROVIDE_COMPONENT_NAME;
            if (cmbJoomlaVersion.SelectedIndex < 0)
                return ResourceStrings.ERROR_PROVIDE_JOOMLA_VERSION;
            if (txtDestination.Text.Trim() == "")
                return ResourceStrings.ERROR_SELECT_DESTINATION_FOLDER;
            // This is the same combination accept uses for ProjectFolder, so a project is never
            // built over an existing folder of that name.
            if (Directory.Exists(Path.Combine(txtDestination.Text.Trim(), txtName.Text.Trim())))
                return ResourceStrings.PROJECT_FOLDER_EXISTS;
            return null;
        }

        /// <summary>
        /// Copies the dialog's settings into the project.
        /// </summary>
        protected void readSettings(Project p)
        {
            // Index 0 is "2.5" and anything else is "3.0". On the OK path, check has already made
            // sure an item is selected.
            p.JoomlaVersion = cmbJoomlaVersion.SelectedIndex == 0 ? JoomlaVersion.Joomla25 : JoomlaVersion.Joomla30;
            p.Version = txtVersion.Text.Trim();
            p.Description = txtDescription.Text.Trim();
            p.Language = txtLanguage.Text.Trim();
            p.AuthorName = txtAuthorName.Text.Trim();
            p.AuthorEmail = txtAuthorEmail.Text.Trim();
            p.AuthorWebSite = txtAuthorWebSite.Text.Trim();
            p.Copyright = txtCopyright.Text.Trim();
            p.License = txtLicense.Text.Trim();
        }

        protected virtual void accept()
        {
            // A fresh Project replaces any project assigned earlier through the Project property.
            project = new Project();
            project.ProjectName = txtName.Text.Trim();
            project.DestinationFolder = txtDestination.Text.Trim();
            project.ProjectFolder = Path.Combine(project.DestinationFolder, project.ProjectName);
            readSettings(project);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strError = check();
            if (strError != null)
            {
                MessageBox.Show(strError, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // btnOK has no DialogResult of its own, so returning here keeps the dialog open
                // with the user's entries intact.
                return;
            }
            accept();
            // Setting DialogResult closes the modal dialog, and the caller can then read Project.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Holds null until accept runs, unless a project was assigned through the setter.
        /// </summary>
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }
    }
}
