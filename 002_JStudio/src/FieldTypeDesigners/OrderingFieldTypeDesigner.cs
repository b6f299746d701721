/*
 * The designer for a list item's position. It makes OrderingTableField data and matches saved
 * fields by type name. On activation it clears and locks the new-field window's filter and search
 * options, because a position is neither filtered nor searched.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class OrderingFieldTypeDesigner : CommonFieldTypeDesigner
    {
        /// <summary>
        /// The position of an item is neither filtered nor searched, so both options are cleared
        /// and locked.
        /// </summary>
        public override void activateDesigner()
        {
            frmNewField newFieldWindow = frmNewField.thisPointer;
            newFieldWindow.chkUseFilterControl.Checked = false;
            newFieldWindow.chkUseFilterControl.Enabled = false;
            newFieldWindow.chkUseInSearch.Checked = false;
            newFieldWindow.chkUseInSearch.Enabled = false;
        }

        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            // Designer links the new field back to this instance.
            return new JStudio.FieldTypes.OrderingTableField { Designer = this };
        }

        public override string getFieldDataTypeName()
        {
            // FieldFactory.createDesigner finds this designer by comparing a saved type name with
            // this string, and registerDesigner drops any plugin designer returning the same name.
            return "OrderingTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_ORDER;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            // Compared as the exact full type name, so a subclass of OrderingTableField does not
            // match.
            return (field.GetType().ToString() == "JStudio.FieldTypes.OrderingTableField");
        }

        /// <summary>
        /// The generated list code reads the position as "ordering".
        /// </summary>
        public override string getDefaultFieldName()
        {
            return "ordering";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_ORDERING;
        }
    }
}
