/*
 * Supplies the long-text field type, which carries three extra settings: columns, rows and an
 * HTML-editor flag. Activation shows the grbLongText group and sets the check boxes; deactivation
 * hides the group again. readFieldData copies the form's values into the field and showFieldData
 * copies them back. saveToXml and readFromXml store the same three settings as the Columns, Rows
 * and HTML attributes. readFieldData, showFieldData and both XML methods cast their field to
 * LongTextTableField, so any other field type throws InvalidCastException.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;
    using System;
    using System.Windows.Forms;
    using System.Xml;

    internal class LongTextFieldTypeDesigner : BuiltInFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.LongTextTableField { Designer = this };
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
            frmNewField newFieldWindow = frmNewField.thisPointer;
            newFieldWindow.chkUseFilterControl.Checked = false;
            newFieldWindow.chkUseFilterControl.Enabled = false;
            // Long text is searchable by default: search use is checked and left enabled, while
            // filtering is turned off and locked.
            newFieldWindow.chkUseInSearch.Checked = true;
            newFieldWindow.chkUseInSearch.Enabled = true;
            // FindControl may return null, so the group box is shown only when it is found;
            // deactivateDesigner repeats the lookup to hide it.
            Control control = base.FindControl("grbLongText");
            if (control != null)
            {
                control.Visible = true;
            }
        }

        public override void deactivateDesigner()
        {
            Control control = base.FindControl("grbLongText");
            if (control != null)
            {
                control.Visible = false;
            }
        }

        public override void readFieldData(JStudioBase.FieldTypes.TableField field)
        {
            JStudio.FieldTypes.LongTextTableField longTextField = (JStudio.FieldTypes.LongTextTableField) field;
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // NumericUpDown.Value is a decimal, and the cast to int drops any fractional part.
            longTextField.Columns = (int) newFieldWindow.nudLongTextColumns.Value;
            longTextField.Rows = (int) newFieldWindow.nudLongTextRows.Value;
            longTextField.UseHTMLEditor = newFieldWindow.chkHTMLEditor.Checked;
        }

        public override void showFieldData(JStudioBase.FieldTypes.TableField field)
        {
            JStudio.FieldTypes.LongTextTableField longTextField = (JStudio.FieldTypes.LongTextTableField) field;
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // Setting NumericUpDown.Value outside the control's Minimum to Maximum range throws
            // ArgumentOutOfRangeException.
            newFieldWindow.nudLongTextColumns.Value = longTextField.Columns;
            newFieldWindow.nudLongTextRows.Value = longTextField.Rows;
            newFieldWindow.chkHTMLEditor.Checked = longTextField.UseHTMLEditor;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.LongTextTableField");
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
            JStudio.FieldTypes.LongTextTableField longTextField = (JStudio.FieldTypes.LongTextTableField) field;
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Columns", longTextField.Columns.ToString());
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "Rows", longTextField.Rows.ToString());
            // The flag is written as "Yes" or "No", and "Yes" is the only value readFromXml reads
            // back as true.
            JStudioBase.Helper.addAttribute(xmlDocument, xmlNode, "HTML", longTextField.UseHTMLEditor ? "Yes" : "No");
        }

        public override void readFromXml(XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
            JStudio.FieldTypes.LongTextTableField longTextField = (JStudio.FieldTypes.LongTextTableField) field;
            // Defaults are set first so that a failed parse still leaves usable values. If Columns
            // fails to parse, both stay at 80 and 10. If only Rows fails, the parsed Columns is
            // kept and Rows stays 10.
            longTextField.Columns = 80;
            longTextField.Rows = 10;
            try
            {
                longTextField.Columns = int.Parse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Columns", "80"));
                longTextField.Rows = int.Parse(JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "Rows", "10"));
            }
            catch (Exception)
            {
            }
            // Any HTML value other than exactly "Yes", including a missing attribute, leaves the
            // HTML editor off.
            longTextField.UseHTMLEditor = JStudioBase.Helper.getXmlNodeStringAttribute(xmlNode, "HTML", "No") == "Yes";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_LONG_TEXT;
        }
    }
}
