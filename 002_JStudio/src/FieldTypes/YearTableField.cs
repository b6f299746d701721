using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// Year field type, stored as YEAR and edited as a whole number.
    /// </summary>
    class YearTableField : TableField
    {
        public override string generateFieldSQL()
        {
            // A default that is not a whole number drops the DEFAULT clause.
            int i;
            string strDefault = int.TryParse(strDefaultValue, out i) ? "DEFAULT " + i : "";
            return string.Format("`{0}` YEAR {1} NULL {2}", strFieldName, blnRequired ? "NOT" : "", strDefault);
        }

        public override string getXmlFormField(ComponentTable table)
        {
            return FormFieldXml.build(this, table, "text", "inputbox validate-numeric", " filter=\"int\"");
        }
    }
}
