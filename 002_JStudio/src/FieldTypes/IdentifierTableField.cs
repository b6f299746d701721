using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// The table's primary key: an auto-increment unsigned integer, which the generated code reads
    /// as "id". It is shown read-only in the form and in the right-hand group of the list.
    /// </summary>
    class IdentifierTableField : TableField
    {
        public override string generateFieldSQL()
        {
            return string.Format("`{0}` INT(11) UNSIGNED NOT NULL AUTO_INCREMENT", strFieldName);
        }

        public override string generateFieldExtraInTableSql()
        {
            return string.Format("PRIMARY KEY (`{0}`)", strFieldName);
        }

        public override string getXmlFormField(ComponentTable table)
        {
            return FormFieldXml.build(this, table, "text", "inputbox", "", "0", true, "");
        }

        public override eListPosition getListPosition(ComponentTable table)
        {
            return eListPosition.Right;
        }
    }
}
