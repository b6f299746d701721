/*
 * Supplies the currency field type. It creates CurrencyTableField objects bound to this designer
 * and returns its resource label and type hint. It claims only fields whose runtime type name is
 * exactly JStudio.FieldTypes.CurrencyTableField.
 */
namespace JStudio.FieldTypeDesigners
{
    using JStudioBase.FieldTypeDesigners;

    internal class CurrencyFieldTypeDesigner : CommonFieldTypeDesigner
    {
        public override JStudioBase.FieldTypes.TableField createFieldData()
        {
            return new JStudio.FieldTypes.CurrencyTableField { Designer = this };
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_CURRENCY;
        }

        public override bool canHandleThisType(JStudioBase.FieldTypes.TableField field)
        {
            return (field.GetType().ToString() == "JStudio.FieldTypes.CurrencyTableField");
        }

        public override string getFieldDataTypeName()
        {
            // The returned name omits the namespace that canHandleThisType compares against.
            return "CurrencyTableField";
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_CURRENCY;
        }
    }
}
