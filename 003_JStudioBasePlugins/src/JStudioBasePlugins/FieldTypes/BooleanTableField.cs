/*
 * Generates what a boolean column needs in a Joomla component: the MySQL column definition, a
 * yes/no radio field for the edit form, a list filter with its state handling and query condition,
 * and the Yes/No text in list cells. The output depends on the project's Joomla version in two
 * places. The form field's CSS class differs. The filter is an HTML select for 2.5 and a
 * JHtmlSidebar::addFilter call otherwise. The filter uses the values 1 and 2 for No and Yes, and
 * getListQueryFilter subtracts one so they compare with the stored bit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JStudioBase;

namespace JStudioBasePlugins.FieldTypes
{
    public class BooleanTableField : JStudioBase.FieldTypes.TableField
    {
        public BooleanTableField() : base()
        {
        }

        public override string generateFieldSQL()
        {
            // Only a default of exactly "1" yields DEFAULT 1; any other value, empty included,
            // yields DEFAULT 0. When the field is not required the NOT is left out, so the column
            // is nullable.
            return string.Format("`{0}` BIT( 1 ) {1} NULL DEFAULT {2}", strFieldName, blnRequired ? "NOT" : "", strDefaultValue == "1" ? "1" : "0");
        }

        public override string getXmlFormField(ComponentTable table)
        {
            Project prj = Project.Current();
            // The label and description keys combine the component name, the list controller and
            // the label after Helper.clearSpaces, all upper-cased; the description key adds _DESC.
            string strLabel = string.Format("COM_{0}_FORM_{1}_{2}", prj.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            string strDescr = string.Format("COM_{0}_FORM_{1}_{2}_DESC", prj.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            StringBuilder sbConstraints = new StringBuilder();

            string class_modifier = "";
            if (blnReadOnly)
            {
                class_modifier = " readonly";
            }

            // Joomla 2.5 gets the inputbox class and later versions get btn-group. The readonly
            // modifier is appended to either class.
            if (prj.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                sbConstraints.AppendFormat("\t\t<field name=\"{0}\" type=\"radio\" label=\"{1}\" description=\"{2}\" class=\"inputbox {4}\" size=\"1\" default=\"{3}\"",
                    strFieldName,
                    strLabel,
                    strDescr,
                    strDefaultValue=="1" ? "1" : "0",
                    class_modifier);
            }
            else
            {
                sbConstraints.AppendFormat("\t\t<field name=\"{0}\" type=\"radio\" label=\"{1}\" description=\"{2}\" class=\"btn-group {4}\" size=\"1\" default=\"{3}\"",
                    strFieldName,
                    strLabel,
                    strDescr,
                    strDefaultValue == "1" ? "1" : "0",
                    class_modifier);
            }

            // These attributes are added after the formatted attributes and before the closing '>'
            // that opens the option list.
            if (blnReadOnly)
                sbConstraints.Append("\n\t\treadonly=\"true\"");
            if (blnDisabled)
            {
                sbConstraints.Append("\t\tdisabled=\"1\"\n");
            }

            sbConstraints.Append(">\n");
            // The option values 0 and 1 match the stored bit values and the default written into
            // the tag above.
            sbConstraints.Append("\t\t\t<option value=\"0\">JNO</option>\n");
            sbConstraints.Append("\t\t\t<option value=\"1\">JYES</option>\n");
            sbConstraints.Append("\t\t</field>\n");
            
            return sbConstraints.ToString();
        }

        public override List<string> getMultiLanguageStrings()
        {
            List<string> res = new List<string>();
            // getFilterControl turns this same text into the translation key of the filter's empty
            // option.
            res.Add(string.Format("- Select {0} Status -", strLabel));
            return res;
        }

        public override string getFilterControl(ComponentTable table)
        {
            Project prj = Project.Current();
            // Every \W character is stripped from the label and the prompt before they become
            // parts of the key. Example: label In Stock gives INSTOCK, and the prompt - Select In
            // Stock Status - gives SELECTINSTOCKSTATUS.
            string safe_label = new Regex("\\W").Replace(strLabel, "");
            string select_text = string.Format("- Select {0} Status -", strLabel);
            string safe_select_text = new Regex("\\W").Replace(select_text, "");
            string lang_str = string.Format("COM_{0}_{1}_{2}_{3}", prj.getComName().ToUpper(),
                table.FormController.ToUpper(), safe_label.ToUpper(), safe_select_text.ToUpper());

            StringBuilder sb = new StringBuilder();

            if (prj.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                sb.AppendFormat("\t\t<select name=\"filter_{0}\" class=\"inputbox\" onchange=\"this.form.submit()\">\n", strFieldName);
                sb.AppendFormat("\t\t\t<option value=\"\"><?php echo JText::_('{0}');?></option>\n",lang_str);
                // Here value 1 stands for No and value 2 for Yes, and each option is marked
                // selected when the filter state equals its value.
                sb.AppendFormat("\t\t<?php echo \"<option value=\\\"1\\\" \" . ($this->state->get('filter.{0}') == 1 ? \"selected\" : \"\") . \">\" . JText::_('JNO') . \"</option>\";\n", strFieldName);
                sb.AppendFormat("\t\t echo \"<option value=\\\"2\\\" \" . ($this->state->get('filter.{0}') == 2 ? \"selected\" : \"\") . \">\" . JText::_('JYES') . \"</option>\";?>\n", strFieldName);
                sb.Append("\t\t</select>\n");
            }
            else
            {
                sb.Append("\t\tJHtmlSidebar::addFilter(\n");
                sb.AppendFormat("\t\t\tJText::_('{0}'),\n", lang_str);
                sb.AppendFormat("\t\t\t'filter_{0}',\n", strFieldName);
                sb.AppendFormat("\t\t\t\"<option value=\\\"1\\\" \" . ($this->state->get('filter.{0}') == 1 ? \"selected\" : \"\") . \">\" . JText::_('JNO') . \"</option>\" . \n", strFieldName);
                sb.AppendFormat("\t\t\t\"<option value=\\\"2\\\" \" . ($this->state->get('filter.{0}') == 2 ? \"selected\" : \"\") . \">\" . JText::_('JYES') . \"</option>\"\n", strFieldName);
                sb.Append("\t\t);\n");
            }
            
            return sb.ToString();
        }

        public override string getPopulateState(ComponentTable table)
        {
            StringBuilder sb = new StringBuilder();

            // The filter value is read from the request into the user state under the list
            // context, then copied into the model state that getListQueryFilter reads.
            sb.AppendFormat("\t\t${0} = $app->getUserStateFromRequest($this->context.'.filter.{0}', 'filter_{0}', '', 'string');\n",
                strFieldName);
            sb.AppendFormat("\t\t$this->setState('filter.{0}', ${0});\n", strFieldName);

            return sb.ToString();
        }

        public override string getListQueryFilter(ComponentTable table)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("\t\t// Filter by {0}.\n", strLabel);
            sb.AppendFormat("\t\t${0} = $this->getState('filter.{0}');\n",strFieldName);
            // is_numeric rejects the empty no-filter value, so no condition is added. A value of 1
            // becomes a.field = 0 (No) and 2 becomes a.field = 1 (Yes).
            sb.Append("\t\tif (is_numeric( $");
            sb.Append(strFieldName);
            sb.Append(" )) {\n");
            sb.AppendFormat("\t\t\t$query->where('a.{0} = '. ( (int) ${0} - 1 ));\n",strFieldName);
            sb.Append("\t\t}\n\n");

            return sb.ToString();
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?php\n");
            // In the PHP, any truthy stored value prints Yes and anything else prints No.
            sb.AppendFormat("\t\t\t\t\techo $item->{0} ? JText::_('JYES') : JText::_('JNO');\n", strFieldName);
            sb.Append("\t\t\t\t?>\n");
            return sb.ToString();
        }
    }
}
