/*
 * Supplies the identifier field type. It creates IdentifierTableField objects bound to this
 * designer, proposes a default field name, and disables the filter and search options on the
 * new-field form.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class IdentifierFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override void activateDesigner()
        {
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // Both the filter and search check boxes are cleared and disabled, so the user cannot
            // turn either on while the identifier type is selected.
            newFieldWindow.chkUseFilterControl.Checked = false;
            newFieldWindow.chkUseFilterControl.Enabled = false;
            newFieldWindow.chkUseInSearch.Checked = false;
            newFieldWindow.chkUseInSearch.Enabled = false;
        }

        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.IdentifierTableField { Designer = this };
        }

        public override string getFieldDataTypeName()
        {
            return "IdentifierTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_IDENTIFIER;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.IdentifierTableField");
        }

        public override string getDefaultFieldName()
        {
            // Among the designers shown, only this one overrides the default name, proposing "id".
            return "id";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_IDENTIFIER;
        }
    }
}
