namespace JStudio
{
    using JStudioBase;

    /// <summary>
    /// Edits the settings of the open project, which changes only when the dialog closes with OK.
    /// The name decides the project file, so it is shown but not edited; the folder stays. The
    /// Joomla version and the language are shown but not edited: the files were made for them.
    /// </summary>
    internal class frmProjectSettings : frmNewComponent
    {
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Text = "Project Settings";
            txtName.Text = project.ProjectName;
            txtName.ReadOnly = true;
            cmbJoomlaVersion.SelectedIndex = project.JoomlaVersion == JoomlaVersion.Joomla25 ? 0 : 1;
            cmbJoomlaVersion.Enabled = false;
            txtVersion.Text = project.Version;
            txtDescription.Text = project.Description;
            txtLanguage.Text = project.Language;
            txtLanguage.ReadOnly = true;
            txtAuthorName.Text = project.AuthorName;
            txtAuthorEmail.Text = project.AuthorEmail;
            txtAuthorWebSite.Text = project.AuthorWebSite;
            txtCopyright.Text = project.Copyright;
            txtLicense.Text = project.License;
            txtDestination.Text = project.ProjectFolder;
            txtDestination.ReadOnly = true;
            btnBrowse.Enabled = false;
        }

        protected override string check()
        {
            return null;
        }

        protected override void accept()
        {
            readSettings(project);
        }
    }
}
