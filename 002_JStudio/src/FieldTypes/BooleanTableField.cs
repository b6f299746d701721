using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudio.FieldTypes
{
    /// <summary>
    /// Yes/no field type, stored as TINYINT(1) and edited with two radio buttons.
    /// </summary>
    class BooleanTableField : TableField
    {
        /// <summary>"1", "yes" or "true" (any case) set the default to yes; anything else to no.</summary>
        private int getDefault()
        {
            string strValue = (strDefaultValue ?? "").Trim().ToLower();
            return (strValue == "1" || strValue == "yes" || strValue == "true") ? 1 : 0;
        }

        public override string generateFieldSQL()
        {
            return string.Format("`{0}` TINYINT(1) NOT NULL DEFAULT {1}", strFieldName, getDefault());
        }

        public override string getXmlFormField(ComponentTable table)
        {
            string strClass = Project.Current().JoomlaVersion == JoomlaVersion.Joomla25 ? "inputbox" : "btn-group";
            string strOptions = "\t\t\t<option value=\"0\">JNO</option>\n\t\t\t<option value=\"1\">JYES</option>\n";
            return FormFieldXml.build(this, table, "radio", strClass, "", getDefault().ToString(), blnReadOnly, strOptions);
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            return string.Format("<?php echo $item->{0} ? JText::_('JYES') : JText::_('JNO'); ?>", strFieldName);
        }
    }
}
