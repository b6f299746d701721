/*
 * Maps a date column of a generated component to a MySQL DATE column definition and to a calendar
 * field element of the component's XML edit form. The form element's label and description are
 * language keys built from the current project's component name, the table's list controller and
 * the field label, all upper-cased.
 */
using System;
using System.Text;
using JStudioBase;
using JStudioBase.FieldTypes;


namespace JStudio.FieldTypes
{
    class DateTableField:TableField
    {
             public override string generateFieldSQL()
        {
            // A required field yields "DATE NOT NULL"; otherwise the empty format argument leaves
            // "DATE  NULL", so the column accepts NULL.
            return string.Format("`{0}` DATE {1} NULL",strFieldName, blnRequired?"NOT":"");
        }


         public override string getXmlFormField(ComponentTable table)
        {

            Project prj = Project.Current();
            string strLangKey = string.Format("COM_{0}_FORM_{1}_{2}",
            prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());

            string strLangDescKey = string.Format("COM_{0}_FORM_{1}_{2}_DESC",
                prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());


            StringBuilder sbText = new StringBuilder();

            // The required attribute is always emitted, as "true" or "false". A read-only field
            // gets the readonly class in the same class attribute.
            sbText.AppendFormat("\t\t<field name=\"{0}\" type=\"calendar\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n\t\t\tclass=\"inputbox{4}\" required=\"{3}\" filter=\"safehtml\"\n"
                , strFieldName
                , strLangKey
                , strLangDescKey
                , blnRequired ? "true" : "false"
                , blnReadOnly ? " readonly" : "");

            // The default attribute is written even when no default is set, after passing through
            // Helper.xmlEscape.
            sbText.AppendFormat("\t\t\tdefault=\"{0}\"\n",Helper.xmlEscape(strDefaultValue));
            if (blnReadOnly)
            {
                sbText.Append("\t\t\treadonly=\"true\"\n");
            }
            if (blnDisabled)
            {
                sbText.Append("\t\t\tdisabled=\"1\"\n");
            }

            sbText.Append("\t\t\t/>\n");

            return sbText.ToString();
        }
    }
}
