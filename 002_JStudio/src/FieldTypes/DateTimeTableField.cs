/*
 * Produces the MySQL DATETIME column definition and the calendar field element of the XML edit
 * form for a date-and-time column, in the same way as the date field type but with DATETIME in the
 * SQL.
 */
using System;
using System.Text;
using JStudioBase.FieldTypes;
using JStudioBase;
namespace JStudio.FieldTypes
{
    class DateTimeTableField:TableField
    {
        #region Public Methods
        public override string generateFieldSQL()
        {
            return string.Format("`{0}` DATETIME {1} NULL",strFieldName, blnRequired?"NOT":"");
        }

      

        public override string getXmlFormField(ComponentTable table)
        {
            
            Project prj=Project.Current();
            // Language keys take the form COM_<COMPONENT>_FORM_<LISTCONTROLLER>_<LABEL>, with
            // _DESC appended for the description key; all three parts are upper-cased.
            string strLangKey = string.Format("COM_{0}_FORM_{1}_{2}",
            prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());


            string strLangDescKey = string.Format("COM_{0}_FORM_{1}_{2}_DESC",
                prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());


            StringBuilder sbText = new StringBuilder();
            string strClass = "";
            // A read-only field is marked twice: by the readonly class here and by the readonly
            // attribute appended below.
            if(blnReadOnly)
                strClass=" readonly";
    
            sbText.AppendFormat("\t\t<field name=\"{0}\" type=\"calendar\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n\t\t\tclass=\"inputbox {4}\" required=\"{3}\" filter=\"safehtml\"\n"
                , strFieldName
                , strLangKey
                , strLangDescKey
                , blnRequired ? "true" : "false"
                , strClass);

            sbText.AppendFormat("\t\t\tdefault=\"{0}\"\n",Helper.xmlEscape( strDefaultValue));
            if (blnReadOnly)
            {
                sbText.Append("\t\t\treadonly=\"true\"\n");
            }
            // The disabled attribute is written as "1", while readonly above uses "true".
            if (blnDisabled)
            {
                sbText.Append("\t\t\tdisabled=\"1\"\n");
            }

            sbText.Append("\t\t\t/>\n");

            return sbText.ToString();
        }

	#endregion
    }
}
