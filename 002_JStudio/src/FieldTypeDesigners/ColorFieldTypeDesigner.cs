/*
 * Supplies the color field type. It builds ColorTableField objects linked to this designer, labels
 * the type from resources, and matches fields by exact runtime type name.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class ColorFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override void activateDesigner()
        {
            // Color fields get neither a filter control nor use in search. Both check boxes on the
            // new-field form are cleared and disabled, so the user cannot turn them on while this
            // type is selected.
            frmNewField newFieldWindow = frmNewField.thisPointer;
            newFieldWindow.chkUseFilterControl.Checked = false;
            newFieldWindow.chkUseFilterControl.Enabled = false;
            newFieldWindow.chkUseInSearch.Checked = false;
            newFieldWindow.chkUseInSearch.Enabled = false;
        }

        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.ColorTableField { Designer = this };
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_COLOR;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.ColorTableField");
        }

        public override string getFieldDataTypeName()
        {
            return "ColorTableField";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_COLOR;
        }
    }
}
