using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// Colour field type, stored as a "#rrggbb" string and edited with Joomla's colour picker.
    /// </summary>
    class ColorTableField : TableField
    {
        public override string generateFieldSQL()
        {
            return string.Format("`{0}` VARCHAR(7) {1} NULL DEFAULT {2}", strFieldName, blnRequired ? "NOT" : "", FormFieldXml.sqlString(strDefaultValue));
        }

        public override string getXmlFormField(ComponentTable table)
        {
            return FormFieldXml.build(this, table, "color", "inputbox", "");
        }
    }
}
