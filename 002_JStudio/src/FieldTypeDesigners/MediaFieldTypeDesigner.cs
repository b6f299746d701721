/*
 * Supplies the media field type. It creates MediaTableField objects bound to this designer. On
 * selection it shows the grbMedia group and sets the filter and search check boxes; deactivation
 * hides the group. No media settings pass between the form, the field or XML. readFieldData,
 * showFieldData, saveToXml and readFromXml are overridden with empty bodies, so the base versions
 * of these four methods do not run for this type.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;
    using System.Windows.Forms;
    using System.Xml;

    internal class MediaFieldTypeDesigner : BuiltInFieldTypeDesigner
    {
        public override void activateDesigner()
        {
            frmNewField newFieldWindow = frmNewField.thisPointer;
            newFieldWindow.chkUseFilterControl.Checked = false;
            newFieldWindow.chkUseFilterControl.Enabled = false;
            // Search starts unchecked but stays enabled, while filtering is cleared and locked.
            newFieldWindow.chkUseInSearch.Checked = false;
            newFieldWindow.chkUseInSearch.Enabled = true;
            // A null result from FindControl is skipped, so a form without a grbMedia control
            // simply shows nothing extra.
            Control control = base.FindControl("grbMedia");
            if (control != null)
            {
                control.Visible = true;
            }
        }

        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.MediaTableField { Designer = this };
        }

        public override void deactivateDesigner()
        {
            Control control = base.FindControl("grbMedia");
            if (control != null)
            {
                control.Visible = false;
            }
        }

        public override void readFieldData(JStudioBase.FieldTypes.TableField field)
        {
        }

        public override void showFieldData(JStudioBase.FieldTypes.TableField field)
        {
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_MEDIA;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.MediaTableField");
        }

        public override string getFieldDataTypeName()
        {
            return "MediaTableField";
        }

        public override void readFromXml(XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, JStudioBase.FieldTypes.TableField field)
        {
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_MEDIA;
        }
    }
}
