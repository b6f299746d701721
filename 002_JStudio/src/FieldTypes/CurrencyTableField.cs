using System.Globalization;
using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// Money amount field type, stored as DECIMAL(15, 2) and edited as a number.
    /// </summary>
    class CurrencyTableField : TableField
    {
        public override string generateFieldSQL()
        {
            // The default is read and written with the invariant culture; one that is not a
            // number drops the DEFAULT clause.
            decimal dec;
            string strDefault = "";
            if (decimal.TryParse(strDefaultValue, NumberStyles.Number, CultureInfo.InvariantCulture, out dec))
                strDefault = "DEFAULT " + dec.ToString(CultureInfo.InvariantCulture);
            return string.Format("`{0}` DECIMAL(15, 2) {1} NULL {2}", strFieldName, blnRequired ? "NOT" : "", strDefault);
        }

        public override string getXmlFormField(ComponentTable table)
        {
            return FormFieldXml.build(this, table, "text", "inputbox validate-numeric", " filter=\"float\"");
        }
    }
}
