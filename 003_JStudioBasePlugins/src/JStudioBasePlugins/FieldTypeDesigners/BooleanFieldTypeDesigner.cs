/*
 * Supplies the designer for yes/no fields. It creates BooleanTableField instances bound back to
 * itself and recognises only fields whose runtime type is exactly that class. When activated, it
 * resets the field dialog so a filter control can be chosen while search is switched off.
 */
using baseplugins;

using JStudioBase;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;
using System.Windows.Forms;

namespace JStudioBasePlugins.FieldTypeDesigners
{
    public class BooleanFieldTypeDesigner : CommonFieldTypeDesigner, PluginFieldTypeDesigner
    {
        public BooleanFieldTypeDesigner()
        { }

        public override TableField createFieldData()
        {
            BooleanTableField field = new BooleanTableField();
            field.Designer = this;
            return field;
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_YESNO;
        }

        public override bool canHandleThisType(TableField field)
        {
            // Matches on the full type-name string, so a subclass of BooleanTableField is not
            // handled by this designer.
            return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.BooleanTableField";
        }

        public override string getFieldDataTypeName()
        {
            return "BooleanTableField";
        }

        public override void activateDesigner()
        {
            // Enabled filter
            CheckBox chkUseFilterControl = (CheckBox)FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                // Unchecked but left enabled, so a yes/no field starts without a filter yet the
                // user may opt in.
                chkUseFilterControl.Checked = false;
                chkUseFilterControl.Enabled = true;
            }
            // Disable in search
            CheckBox chkUseInSearch = (CheckBox)FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                // Unchecked and disabled, so a yes/no field can't be marked for search from this
                // dialog.
                chkUseInSearch.Checked = false;
                chkUseInSearch.Enabled = false;
            }
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_BOOLEAN;
        }
    }
}
