/*
 * Supplies the date-time field type. It creates DateTimeTableField objects bound to this designer,
 * gives the type's label and hint, and adjusts the new-field form's check boxes when the type is
 * selected.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class DateTimeFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.DateTimeTableField { Designer = this };
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_DATE_TIME;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.DateTimeTableField");
        }

        public override string getFieldDataTypeName()
        {
            return "DateTimeTableField";
        }

        public override void activateDesigner()
        {
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // Filtering is cleared and locked. Search use starts unchecked but stays enabled, so
            // the user may still opt in; the color designer, by contrast, locks both boxes.
            newFieldWindow.chkUseFilterControl.Checked = false;
            newFieldWindow.chkUseFilterControl.Enabled = false;
            newFieldWindow.chkUseInSearch.Checked = false;
            newFieldWindow.chkUseInSearch.Enabled = true;
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_DATETIME;
        }
    }
}
