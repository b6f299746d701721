/*
 * Supplies the date field type to the field designer. It creates DateTableField objects that point
 * back to this designer, and it recognises such fields by their full runtime type name. It reports
 * "DateTableField" as the stored type name. When activated, it clears and disables the
 * filter-control option on the shared new-field form, and clears the search option but leaves it
 * enabled.
 */
using JStudioBase;
using JStudioBase.FieldTypes;
using JStudioBase.FieldTypeDesigners;
using System.Windows.Forms;

namespace JStudio.FieldTypeDesigners
{
    class DateFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public DateFieldTypeDesigner()
        {

        }

        public override TableField createFieldData()
        {
            FieldTypes.DateTableField tf = new JStudio.FieldTypes.DateTableField();
            tf.Designer = this;
            return tf;
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_DATE;
        }

        public override bool canHandleThisType(TableField field)
        {
            return field.GetType().ToString() == "JStudio.FieldTypes.DateTableField";
        }

        public override string getFieldDataTypeName()
        {
            return "DateTableField";
        }

        public override void activateDesigner()
        {
            frmNewField frmDesigner = frmNewField.thisPointer;

            frmDesigner.chkUseFilterControl.Checked = false;
            frmDesigner.chkUseFilterControl.Enabled = false;
            frmDesigner.chkUseInSearch.Checked = false;
            frmDesigner.chkUseInSearch.Enabled = true;
        }
    }
}
