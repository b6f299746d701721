/*
 * Extends the option list field so that several options can be picked at once and stored in one
 * integer column. That column becomes BIGINT once there are more than 31 options. The list filter,
 * list column and populate-state pieces return empty strings. The form field nests one option per
 * item, and the before-save code replaces the posted value with the result of the component
 * helper's getMultipleOptionsValue.
 */
using System;
using System.Text;
using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudioBasePlugins.FieldTypes
{
    public class MultipleOptionListTableField : OptionListTableField
    {
        public override String generateFieldSQL()
        {
            // Example: 31 items give INT and 32 give BIGINT.
            String type = (listItems.Count > 31) ? "BIGINT" : "INT";

            return String.Format(
                "`{0}` {1} {2} NULL",
                strFieldName,
                type,
                blnRequired ? "NOT" : ""
            );
        }

        public override String getPopulateState(ComponentTable table)
        {
            return "";
        }

        public override String getFilterControl(ComponentTable table)
        {
            return "";
        }

        public override String getListQueryFilter(ComponentTable table)
        {
            return "";
        }

        public override String getListColumnCellData(ComponentTable table)
        {
            return "";
        }

        public override String getXmlFormField(ComponentTable table)
        {
            Project project = Project.Current();

            String strLangKey = String.Format(
                "COM_{0}_FORM_{1}_{2}",
                project.getComName().ToUpper(),
                table.ListController.ToUpper(),
                Helper.clearSpaces(strLabel).ToUpper()
            );

            String strLangDescKey = String.Format(
                "COM_{0}_FORM_{1}_{2}_DESC",
                project.getComName().ToUpper(),
                table.ListController.ToUpper(),
                Helper.clearSpaces(strLabel).ToUpper()
            );

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat(
                "\t\t<field name=\"{0}\" type=\"moptionlist\" label=\"{1}\"\n" +
                "\t\t\tdescription=\"{2}\"\n",
                strFieldName,
                strLangKey,
                strLangDescKey
            );
            stringBuilder.AppendFormat(
                "\t\t\tdefault=\"{0}\"\n",
                Helper.xmlEscape(strDefaultValue)
            );
            if (blnReadOnly)
            {
                stringBuilder.Append(
                    "\t\t\treadonly=\"true\" class=\"readonly\"\n"
                );
            }
            if (blnDisabled)
            {
                stringBuilder.Append(
                    "\t\t\tdisabled=\"1\"\n"
                );
            }
            // Unlike the other field types, this element is not self-closing, because it holds
            // child option elements and is closed with </field>.
            stringBuilder.Append("\t\t\t>\n");
            foreach (OptionListTableField.OptionItem optionItem in listItems)
            {
                // Each option label is a language key built from the sanitised label and the
                // option's display text. It uses the form controller, not the list controller used
                // by the field's own keys.
                String lang_str = String.Format(
                    "COM_{0}_{1}_{2}_{3}",
                    project.getComName().ToUpper(),
                    table.FormController.ToUpper(),
                    OptionListTableField.makeSafeFileName(strLabel).ToUpper(),
                    OptionListTableField.makeSafeFileName(optionItem.Display).ToUpper()
                );
                stringBuilder.AppendFormat(
                    "\t\t\t<option value=\"{0}\">{1}</option>\n",
                    Helper.xmlEscape(optionItem.Value),
                    lang_str
                );
            }
            stringBuilder.Append("\t\t</field>\n");
            return stringBuilder.ToString();
        }

        public override String getBeforeSaveCode(ComponentTable table)
        {
            Project project = Project.Current();
            StringBuilder stringBuilder = new StringBuilder();
            // Overwrites $data[<field>] before saving, so the stored value is whatever
            // getMultipleOptionsValue returns for that field name.
            stringBuilder.AppendFormat(
                "\t\t$data[\"{0}\"] = {1}Helper::getMultipleOptionsValue(\"{0}\");\n",
                strFieldName,
                project.getComName()
            );
            return stringBuilder.ToString();
        }
    }
}
