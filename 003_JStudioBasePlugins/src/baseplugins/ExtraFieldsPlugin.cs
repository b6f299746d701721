/*
 * Registers the advanced field types as a host plugin and reports its name, description, version
 * and author. The plugin counts as enabled only when Activator.isActivated() returns true.
 * showSettingsWindow opens the Settings form modally and returns true only when it closes with OK.
 */
using System;
using JStudioBasePlugins.FieldTypeDesigners;
using JStudioBasePlugins.FieldTypes;
using baseplugins.Forms;
using JStudioBase;
using System.Windows.Forms;

namespace baseplugins
{
    public class ExtraFieldsPlugin : JStudioBase.Plugin
    {
        public override string getName()
        {
            return "Advanced Field Types";
        }

        public override string getDescription()
        {
            return "Set of advanced field types";
        }

        public override string getVersion()
        {
            return "1.1";
        }

        public override string getAuthor()
        {
            return "Ralnebex";
        }


        public override bool isEnable()
        {
            return Activator.isActivated();
        }

        public override bool showSettingsWindow()
        {
            Settings frmSettings = new Settings();
            return DialogResult.OK == frmSettings.ShowDialog();
        }
    }
}
