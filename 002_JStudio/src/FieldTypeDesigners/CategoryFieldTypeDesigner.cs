/*
 * Supplies category fields: it builds CategoryTableField objects linked back to itself, recognises
 * them by their full runtime type name, and, once activated, turns on the filter and search
 * options in the new-field window.
 */
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudio.FieldTypes;

namespace JStudio.FieldTypeDesigners
{
    class CategoryFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public CategoryFieldTypeDesigner()
        {
        }

        public override TableField createFieldData()
        {
            CategoryTableField fieldData = new CategoryTableField();
            // Each new field keeps a reference to the designer that created it.
            fieldData.Designer = this;
            return fieldData;
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_CATEGORY;
        }

        public override bool canHandleThisType(TableField fieldData)
        {
            // Compares exact type names, so subclasses of CategoryTableField are not matched.
            return (fieldData.GetType().ToString() == "JStudio.FieldTypes.CategoryTableField");
        }

        public override string getFieldDataTypeName()
        {
            return "CategoryTableField";
        }

        public override void activateDesigner()
        {
            frmNewField newFieldWindow = frmNewField.thisPointer;
            // The options are checked and also left enabled, so the user can still clear them.
            newFieldWindow.chkUseFilterControl.Checked = true;
            newFieldWindow.chkUseFilterControl.Enabled = true;
            newFieldWindow.chkUseInSearch.Checked = true;
            newFieldWindow.chkUseInSearch.Enabled = true;

        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_CATEGORY;
        }
    }
}
