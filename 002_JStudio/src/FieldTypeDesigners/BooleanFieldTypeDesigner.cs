/*
 * Supplies the boolean field type. It creates BooleanTableField objects bound back to this
 * designer, gives the type's label and hint from resources, and claims a field only when its
 * runtime type name matches exactly.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class BooleanFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.BooleanTableField { Designer = this };
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_BOOLEAN;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            // The comparison uses the full runtime type name, so a subclass of BooleanTableField
            // is not matched, and a null field throws.
            return (field.GetType().ToString() == "JStudio.FieldTypes.BooleanTableField");
        }

        public override string getFieldDataTypeName()
        {
            return "BooleanTableField";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_BOOLEAN;
        }
    }
}
