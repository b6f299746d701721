/*
 * Describes state fields to the designer list. A new field is linked only to this designer. The
 * default field name is "state", and "StateTableField" is the stored type name that
 * FieldFactory.createDesigner matches when a saved field is loaded. All other behaviour is
 * inherited from CommonFieldTypeDesigner.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class StateFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.StateTableField { Designer = this };
        }

        public override string getFieldDataTypeName()
        {
            return "StateTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_STATE;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            // Matches only the exact runtime type name, not subclasses.
            return (field.GetType().ToString() == "JStudio.FieldTypes.StateTableField");
        }

        public override string getDefaultFieldName()
        {
            return "state";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_STATE;
        }
    }
}
