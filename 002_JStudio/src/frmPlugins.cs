/*
 * Shows the plugins from Plugins.getPlugins in a details list, one row per plugin, with the Plugin
 * object kept in the row's Tag. The Settings button and a double-click on a row both run
 * btnSettings_Click. That handler opens the selected plugin's settings window and rebuilds the
 * list whenever showSettingsWindow returns true. Close is both AcceptButton and CancelButton, so
 * Enter and Esc also close the dialog.
 */
namespace JStudio
{
    using JStudioBase;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the loaded plugins (name, description, version, author, enabled) and opens the
    /// selected one's settings window.
    /// </summary>
    internal class frmPlugins : Form
    {
        private ListView lvwPlugins;

        public frmPlugins()
        {
            lvwPlugins = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Location = new Point(12, 12), Size = new Size(560, 180) };
            lvwPlugins.Columns.Add("Name", 150);
            lvwPlugins.Columns.Add("Description", 190);
            lvwPlugins.Columns.Add("Version", 60);
            lvwPlugins.Columns.Add("Author", 90);
            lvwPlugins.Columns.Add("Enabled", 60);
            Button btnSettings = new Button { Text = "&Settings...", Location = new Point(416, 205) };
            Button btnClose = new Button { Text = "Close", Location = new Point(497, 205), DialogResult = DialogResult.OK };
            btnSettings.Click += new EventHandler(btnSettings_Click);
            // A double-click reuses the Settings handler, which ignores its sender and arguments.
            lvwPlugins.DoubleClick += new EventHandler(btnSettings_Click);
            Controls.AddRange(new Control[] { lvwPlugins, btnSettings, btnClose });
            AcceptButton = CancelButton = btnClose;
            ClientSize = new Size(584, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Plugins";
            fillList();
        }

        /// <summary>
        /// Clearing first lets a refill after a settings change replace the rows instead of adding
        /// duplicates, and the selection is lost with them. The Enabled column shows
        /// ResourceStrings.YES or NO, depending on isEnable.
        /// </summary>
        private void fillList()
        {
            lvwPlugins.Items.Clear();
            foreach (Plugin plugin in Plugins.getPlugins())
            {
                ListViewItem item = new ListViewItem(new string[] { plugin.getName(), plugin.getDescription(), plugin.getVersion(),
                    plugin.getAuthor(), plugin.isEnable() ? ResourceStrings.YES : ResourceStrings.NO });
                item.Tag = plugin;
                lvwPlugins.Items.Add(item);
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected, because the && then skips
            // showSettingsWindow. MultiSelect is off, so SelectedItems[0] is the only selection,
            // and its Tag holds the Plugin that fillList stored there.
            if (lvwPlugins.SelectedItems.Count > 0 && ((Plugin) lvwPlugins.SelectedItems[0].Tag).showSettingsWindow())
            {
                fillList();
            }
        }
    }
}
