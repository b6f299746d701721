using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// Media field type: the path of an image of the media manager, chosen with Joomla's media
    /// field.
    /// </summary>
    class MediaTableField : TableField
    {
        public override string generateFieldSQL()
        {
            return string.Format("`{0}` VARCHAR(255) {1} NULL DEFAULT {2}", strFieldName, blnRequired ? "NOT" : "", FormFieldXml.sqlString(strDefaultValue));
        }

        public override string getXmlFormField(ComponentTable table)
        {
            return FormFieldXml.build(this, table, "media", "inputbox", "");
        }
    }
}
