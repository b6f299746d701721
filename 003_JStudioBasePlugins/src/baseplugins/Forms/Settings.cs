/*
 * Activation dialog: on load it shows the request code from Activator. The Activate button passes
 * the trimmed, upper-cased code entered to Activator.activate. On success it closes the dialog
 * with OK; on failure it shows an error and stays open. The link opens a web page in the default
 * browser.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace baseplugins.Forms
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public partial class Settings : System.Windows.Forms.Form
	{
		public Settings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void btnActivate_Click(object sender, System.EventArgs e)
		{
			if(Activator.activate(txtActivationCode.Text.Trim()))
			{
				MessageBox.Show(ResourceStrings.ACTIVATED, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(ResourceStrings.NOT_ACTIVATED, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void Settings_Load(object sender, System.EventArgs e)
		{
			txtRequestCode.Text = Activator.getRequestCode();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example/activate.html");
		}
	}
}
