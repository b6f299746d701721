/*
 * Generates code for a field whose value is picked from a fixed list of value/display pairs held
 * in Items. The column is INT(11) when every value is a non-negative integer that fits in Int32,
 * and VARCHAR otherwise. Each option's display text becomes a language key of the form
 * COM_<component>_<form controller>_<label>_<display>. The filter, the list initializer and the
 * form field all build this key the same way, so they share one translation. renderInitializer
 * declares the PHP value-to-key array that the list cell code indexes by the stored value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JStudioBase;

namespace JStudioBasePlugins.FieldTypes
{
    public class OptionListTableField : JStudioBase.FieldTypes.TableField
    {
        public OptionListTableField() : base()
        {
            listItems = new List<OptionItem>();
        }

        public class OptionItem
        {
            public OptionItem()
            {
                strValue = "";
                strDisplay = "";
            }

            public OptionItem(string strValue, string strDisplay)
            {
                this.strValue = strValue;
                this.strDisplay = strDisplay;
            }

            private string strValue;
            public string Value
            {
                get { return strValue; }
                set { strValue = value; }
            }

            private string strDisplay;
            public string Display
            {
                get { return strDisplay; }
                set { strDisplay = value; }
            }

        }

        /// <summary>
        /// Created in the constructor and exposed without a setter, so the options are edited in
        /// place through Items.
        /// </summary>
        protected List<OptionItem> listItems;
        public List<OptionItem> Items
        {
            get { return listItems; }
        }

        /// <summary>
        /// Picks the column type and the DEFAULT clause together, because a default is written only
        /// in a form that fits the chosen type.
        /// </summary>
        private string getAdecuateType(out string strDefaultStatement)
        {

            Regex reInt = new Regex( "^\\s*\\d+$");
            bool blnNumeric = true;
            int MaxLength = 128;
            int intParsedValue;
            foreach (OptionItem objOption in listItems)
            {
                intParsedValue = 0;
                // A value counts as numeric only if it is digits, with optional leading spaces,
                // and parses into Int32. "-1" fails the pattern and "99999999999" overflows, so
                // either one makes the whole column VARCHAR. With no options at all the column is
                // INT(11).
                if ( !reInt.IsMatch(objOption.Value) || !Int32.TryParse( objOption.Value, out intParsedValue) ) 
                    blnNumeric = false;
                // MaxLength starts at 128 and only grows, up to the longest value.
                if (objOption.Value.Length > MaxLength) MaxLength = objOption.Value.Length;
            }
            
            strDefaultStatement = "";
            if (blnNumeric == false)
            {
                if (strDefaultValue != "") strDefaultStatement = "DEFAULT '" + strDefaultValue.Replace("'", "\\'") + "'";
                // The VARCHAR is twice MaxLength. Short values such as red give VARCHAR(256), and
                // a 200-character value gives VARCHAR(400). An empty default adds no clause.
                return string.Format("VARCHAR({0})", MaxLength*2);
            }
            else
            {
                // A default that does not parse as an integer is dropped, leaving no DEFAULT
                // clause.
                if (Int32.TryParse(strDefaultValue, out intParsedValue)) strDefaultStatement = "DEFAULT " + intParsedValue.ToString();
                return "INT(11)";
            }

            
        }

        public override string generateFieldSQL()
        {
            string strDefault;
            string strType = getAdecuateType(out strDefault);

            // Example: options 1 and 2 with default 1 and not required give a nullable INT(11)
            // column with DEFAULT 1.
            return string.Format("`{0}` {1} {2} NULL {3}", strFieldName, strType, blnRequired ? "NOT" : "", strDefault);
        }

        public override List<string> getMultiLanguageStrings()
        {
            List<string> res = new List<string>();
            // The prompt comes first, then each option's display text in list order.
            res.Add(string.Format("- Select {0} -", strLabel));
            foreach (OptionItem option in listItems)
                res.Add(option.Display);
            return res;
        }

        public override string getFilterControl(ComponentTable table)
        {
            Project prj = Project.Current();
            string safe_label = new Regex("\\W").Replace(strLabel, "");
            string select_text = string.Format("- Select {0} -", strLabel);
            string safe_select_text = new Regex("\\W").Replace(select_text, "");
            string lang_str = string.Format("COM_{0}_{1}_{2}_{3}", prj.getComName().ToUpper(),
                table.FormController.ToUpper(), safe_label.ToUpper(), safe_select_text.ToUpper());

            StringBuilder sb = new StringBuilder();
            if (prj.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                sb.AppendFormat("\t\t<select name=\"filter_{0}\" class=\"inputbox\" onchange=\"this.form.submit()\">\n", strFieldName);
                sb.AppendFormat("\t\t\t<option value=\"\"><?php echo JText::_('{0}');?></option>\n", lang_str);
                sb.AppendFormat("\t\t\t<?php\n");
                // The current filter value is read once, and the PHP compares it with each
                // option's value to mark the selected one.
                sb.AppendFormat("\t\t\t$selectedValue = $this->state->get('filter.{0}');\n", strFieldName);
                foreach (OptionItem option in listItems)
                {
                    string lang_str2 = string.Format("COM_{0}_{1}_{2}_{3}", prj.getComName().ToUpper(),
                        table.FormController.ToUpper(), makeSafeFileName(strLabel).ToUpper(), makeSafeFileName(option.Display).ToUpper());
                    
                    // Single quotes in the value are escaped because it is compared inside a
                    // single-quoted PHP string.
                    sb.AppendFormat("\t\t\techo \"<option value=\\\"{0}\\\" \" . ($selectedValue == '{2}' ? \"selected\" : \"\") . \">\" . JText::_('{1}') . \"</option>\";\n", option.Value, lang_str2, option.Value.Replace("'", "\\'"));
                }
                sb.AppendFormat("\t\t\t?>\n");
                sb.Append("\t\t</select>\n");
            }
            else
            {
                sb.AppendFormat("\t\t$selectedValue = $this->state->get('filter.{0}');\n", strFieldName);
                sb.Append("\t\tJHtmlSidebar::addFilter(\n");
                sb.AppendFormat("\t\t\tJText::_('{0}'),\n", lang_str);
                sb.AppendFormat("\t\t\t'filter_{0}',\n", strFieldName);

                // fl_started puts the PHP concatenation operator before every option after the
                // first, so all options form one string argument.
                bool fl_started = false;

                foreach (OptionItem option in listItems)
                {
                    string lang_str2 = string.Format("COM_{0}_{1}_{2}_{3}", prj.getComName().ToUpper(),
                        table.FormController.ToUpper(), makeSafeFileName(strLabel).ToUpper(), makeSafeFileName(option.Display).ToUpper());

                    if (fl_started) sb.Append("\t\t\t. ");
                    else { sb.Append("\t\t\t"); fl_started = true; }

                    sb.AppendFormat("\"<option value=\\\"{0}\\\" \" . ($selectedValue == '{2}' ? \"selected\" : \"\") . \">\" . JText::_('{1}') . \"</option>\"\n", option.Value, lang_str2, option.Value.Replace("'", "\\'"));
                }
                sb.Append("\t\t);\n");
            }

            return sb.ToString();
        }

        public override string getPopulateState(ComponentTable table)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("\t\t${0} = $app->getUserStateFromRequest($this->context.'.filter.{0}', 'filter_{0}', '', 'string');\n",
                strFieldName);
            sb.AppendFormat("\t\t$this->setState('filter.{0}', ${0});\n", strFieldName);

            return sb.ToString();
        }

        public override string getListQueryFilter(ComponentTable table)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("\t\t// Filter by {0}.\n", strLabel);
            sb.AppendFormat("\t\t${0} = $this->getState('filter.{0}');\n", strFieldName);
            // Only an empty or missing value disables the filter, so an option whose value is "0"
            // still filters.
            sb.Append("\t\tif ( $");
            sb.Append(strFieldName);
            sb.Append(" != '' ) {\n");
            sb.AppendFormat("\t\t\t$query->where(\"a.{0} = '\". ( $db->escape( ${0} ) ) . \"'\" );\n",strFieldName);
            sb.Append("\t\t}\n\n");

            return sb.ToString();
        }

        /// <summary>
        /// Removes every character matched by \W. Example: Order Status! becomes OrderStatus.
        /// </summary>
        public static string makeSafeFileName(string str)
        {
            return new Regex("\\W").Replace(str, "");
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            // Looks up the stored value in the array that renderInitializer declares, then
            // translates the key found there.
            return string.Format("<?php echo $this->escape( JText::_($field_{0}_values[  $item->{0} ]) ); ?>", strFieldName);
        }

        public override string renderInitializer(ComponentTable table)
        {
            Project prj = Project.Current();
            StringBuilder sb = new StringBuilder();

            // Produces entries such as '1' => 'COM_SHOP_ITEMS_STATUS_OPEN', with single quotes in
            // the value escaped.
            sb.AppendFormat("$field_{0}_values = array(\n", makeSafeFileName(strFieldName));
            foreach (OptionItem option in listItems)
            {
                string lang_str2 = string.Format("COM_{0}_{1}_{2}_{3}", prj.getComName().ToUpper(),
                    table.FormController.ToUpper(), makeSafeFileName(strLabel).ToUpper(), makeSafeFileName(option.Display).ToUpper());

                sb.AppendFormat("\t\t'{0}' => '{1}',", option.Value.Replace("'", "\\'"), lang_str2);
            }
            sb.Append(");\n");

            return sb.ToString();
        }

        public override string getXmlFormField(ComponentTable table)
        {
            Project prj = Project.Current();
            string strLabel = string.Format("COM_{0}_FORM_{1}_{2}", prj.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            string strDescr = string.Format("COM_{0}_FORM_{1}_{2}_DESC", prj.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            StringBuilder sbConstraints = new StringBuilder();

            sbConstraints.AppendFormat("\t\t<field name=\"{0}\" type=\"list\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n", strFieldName, strLabel, strDescr);
            // The default and the option values go through Helper.xmlEscape because they are
            // written into XML attributes.
            sbConstraints.AppendFormat("\t\t\tdefault=\"{0}\"\n", Helper.xmlEscape( strDefaultValue ));
            if (blnReadOnly)
                sbConstraints.Append("\t\t\treadonly=\"true\" class=\"readonly\"\n");
            if (blnDisabled)
                sbConstraints.Append("\t\t\tdisabled=\"1\"\n");
            if (blnRequired)
                sbConstraints.Append("\t\t\trequired=\"true\"\n");
            sbConstraints.Append("\t\t\t>\n");

            foreach (OptionItem option in listItems)
            {
                // this.strLabel is the field's own label, since the local strLabel holds the label
                // key. The field's label key uses the list controller, while these option keys use
                // the form controller, matching the keys built in getFilterControl and
                // renderInitializer.
                string lang_str = string.Format("COM_{0}_{1}_{2}_{3}", prj.getComName().ToUpper(),
                    table.FormController.ToUpper(), makeSafeFileName(this.strLabel).ToUpper(), makeSafeFileName(option.Display).ToUpper());
                sbConstraints.AppendFormat("\t\t\t<option value=\"{0}\">{1}</option>\n", Helper.xmlEscape( option.Value ), lang_str);
            }
            sbConstraints.Append("\t\t</field>\n");

            return sbConstraints.ToString();
        }
    }
}
