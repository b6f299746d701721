/*
 * Supplies the year field type. It creates YearTableField objects bound to this designer, labels
 * the type from resources, and matches fields by exact runtime type name. No type hint or form
 * adjustment is overridden here.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class YearFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.YearTableField { Designer = this };
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_YEAR;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.YearTableField");
        }

        public override string getFieldDataTypeName()
        {
            return "YearTableField";
        }
    }
}
