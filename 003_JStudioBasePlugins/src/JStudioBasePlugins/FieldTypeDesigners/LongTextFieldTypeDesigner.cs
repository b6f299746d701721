/*
 * Designs long-text fields. Activation disables the filter option, ticks and enables search, and
 * shows the grbLongText panel. readFieldData and showFieldData copy that panel's column count, row
 * count and HTML-editor checkbox to and from a LongTextTableField. saveToXml writes the three
 * settings as the Columns, Rows and HTML attributes, and readFromXml restores them with 80 columns
 * and 10 rows as fallbacks.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using baseplugins;

using JStudioBase;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;

namespace JStudioBasePlugins.FieldTypeDesigners
{
    public class LongTextFieldTypeDesigner : BuiltInFieldTypeDesigner, PluginFieldTypeDesigner
    {
        public LongTextFieldTypeDesigner()
        { }

        public override TableField createFieldData()
        {
            LongTextTableField field = new LongTextTableField();
            field.Designer = this;
            return field;
        }

        public override string getFieldDataTypeName()
        {
            return "LongTextTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_LONG_TEXT;
        }

        public override void activateDesigner()
        {
            // Disable filter and enable use in search checkboxes
            CheckBox chkUseFilterControl = (CheckBox)FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                chkUseFilterControl.Checked = false;
                chkUseFilterControl.Enabled = false;
            }
            CheckBox chkUseInSearch = (CheckBox)FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                // Unlike file and yes/no fields, long text starts ticked for search, and the user
                // may untick it.
                chkUseInSearch.Checked = true;
                chkUseInSearch.Enabled = true;
            }

            // We need to show the additional panel for entering info
            Control grbFile = FindControl("grbLongText");
            if (grbFile != null)
                grbFile.Visible = true;
        }

        public override void deactivateDesigner()
        {
            // We need to hide the additional panel for entering info
            Control grbFile = FindControl("grbLongText");
            if (grbFile != null)
                grbFile.Visible = false;
        }

        public override void readFieldData(TableField field)
        {
            LongTextTableField longTextField = (LongTextTableField)field;

            NumericUpDown nudLongTextColumns = (NumericUpDown)FindControl("nudLongTextColumns");
            // Each value is stored as soon as its control is found, so a missing control keeps
            // only the values read before it. The int casts drop any fractional part of the
            // NumericUpDown values.
            if (nudLongTextColumns == null)
                return;
            longTextField.Columns = (int)nudLongTextColumns.Value;

            NumericUpDown nudLongTextRows = (NumericUpDown)FindControl("nudLongTextRows");
            if (nudLongTextRows == null)
                return;
            longTextField.Rows = (int)nudLongTextRows.Value;

            CheckBox chkHTMLEditor = (CheckBox)FindControl("chkHTMLEditor");
            if (chkHTMLEditor == null)
                return;
            longTextField.UseHTMLEditor = chkHTMLEditor.Checked;
        }

        public override void showFieldData(TableField field)
        {
            LongTextTableField longTextField = (LongTextTableField)field;

            NumericUpDown nudLongTextColumns = (NumericUpDown)FindControl("nudLongTextColumns");
            if (nudLongTextColumns == null)
                return;

            NumericUpDown nudLongTextRows = (NumericUpDown)FindControl("nudLongTextRows");
            if (nudLongTextRows == null)
                return;

            CheckBox chkHTMLEditor = (CheckBox)FindControl("chkHTMLEditor");
            if (chkHTMLEditor == null)
                return;

            // Reached only if all three controls exist. A value outside a NumericUpDown's Minimum
            // or Maximum throws here.
            nudLongTextColumns.Value = longTextField.Columns;
            nudLongTextRows.Value = longTextField.Rows;
            chkHTMLEditor.Checked = longTextField.UseHTMLEditor;
        }

        public override bool canHandleThisType(TableField field)
        {
            return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.LongTextTableField";
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field)
        {
            LongTextTableField fileField = (LongTextTableField)field;
            Helper.addAttribute(xmlDocument, xmlNode, "Columns", fileField.Columns.ToString());
            Helper.addAttribute(xmlDocument, xmlNode, "Rows", fileField.Rows.ToString());
            // The HTML flag is stored as the text "Yes" or "No".
            Helper.addAttribute(xmlDocument, xmlNode, "HTML", fileField.UseHTMLEditor ? "Yes" : "No");
        }

        public override void readFromXml(XmlNode xmlNode, TableField field)
        {
            LongTextTableField longTextField = (LongTextTableField)field;
            // The defaults are set before parsing, so a missing or bad attribute still leaves
            // usable sizes.
            longTextField.Columns = 80;
            longTextField.Rows = 10;
            try
            {
                // If Columns fails to parse, Rows is never attempted and stays 10; if only Rows
                // fails, the parsed Columns is kept. For example, Columns="abc" gives 80 columns
                // and 10 rows.
                longTextField.Columns = Int32.Parse(Helper.getXmlNodeStringAttribute(xmlNode, "Columns", "80"));
                longTextField.Rows = Int32.Parse(Helper.getXmlNodeStringAttribute(xmlNode, "Rows", "10"));
            }
            catch (Exception) { }

            // Read outside the try, so a bad size never stops the HTML flag from loading. Any
            // value other than "Yes" means false.
            longTextField.UseHTMLEditor = Helper.getXmlNodeStringAttribute(xmlNode, "HTML", "No") == "Yes";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_LONG_TEXT;
        }
    }
}
