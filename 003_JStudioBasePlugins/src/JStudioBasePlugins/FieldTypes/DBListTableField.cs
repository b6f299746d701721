/*
 * Generates the SQL and PHP/XML text for a field that stores one key from another table and shows
 * that row's display column. The column is an unsigned INT, and a foreign key constraint is added
 * only when both tables use InnoDB. One alias from getAlias ties the LEFT JOIN, the selected
 * column, the search column and the list cell together, so they must stay in step. The filter
 * pieces must also line up with each other: getPopulateState stores the request value in state,
 * getListQueryFilter applies it, and getFilterControl renders the options that
 * getListModelFunctionCode loads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JStudioBase;
using JStudioBase.FieldTypes;

namespace JStudioBasePlugins.FieldTypes
{
    public class DBListTableField : TableField
    {
        /// <summary>
        /// Table is the physical target table name, KeyField its referenced column and DisplayField
        /// the column shown to users; Query is used only by the form field.
        /// </summary>
        protected String strTable;
        protected String strKeyField;
        protected String strDisplayField;
        protected String strQuery;

        public DBListTableField()
            : base()
        {
        }

        public String Table
        {
            get => strTable;
            set => strTable = value;
        }
        public String KeyField
        {
            get => strKeyField;
            set => strKeyField = value;
        }
        public String DisplayField
        {
            get => strDisplayField;
            set => strDisplayField = value;
        }

        public String Query
        {
            get => strQuery;
            set => strQuery = value;
        }

        /// <summary>
        /// Example: field "category", required, gives "`category` INT(11) UNSIGNED NOT NULL". When
        /// the field is not required, the placeholder is empty and the result is "`category`
        /// INT(11) UNSIGNED  NULL".
        /// </summary>
        public override String generateFieldSQL()
        {
            return String.Format(
                "`{0}` INT(11) UNSIGNED {1} NULL",
                strFieldName,
                blnRequired ? "NOT" : ""
            );
        }

        /// <summary>
        /// Adds nothing inside CREATE TABLE; the constraint is emitted separately by
        /// generateFieldExtraOutOfTableSql.
        /// </summary>
        public override String generateFieldExtraInTableSql()
        {
            return "";
        }

        /// <summary>
        /// Example: source "#__items" and field "category" give the constraint name
        /// "#__items_ibfk_category".
        /// </summary>
        public override String generateFieldExtraOutOfTableSql(String strSourceTable)
        {
            Project project = Project.Current();
            String constraintName = strSourceTable + "_ibfk_" + strFieldName;
            ComponentTable tableSource = project.getTableByName(strSourceTable);
            ComponentTable tableTarget = project.getTableByName(strTable);

            StringBuilder result = new StringBuilder();
            // Returns an empty string unless both tables are found in the current project and both
            // use InnoDB.
            if (
                tableSource != null &&
                tableTarget != null &&
                tableSource.Engine == ComponentTable.eStorageEngine.InnoDB &&
                tableTarget.Engine == ComponentTable.eStorageEngine.InnoDB
            )
            {
                result.AppendFormat(
                    "ALTER TABLE `{0}` ADD CONSTRAINT `{1}` FOREIGN KEY (`{2}`) ",
                    strSourceTable,
                    constraintName,
                    strFieldName
                );
                result.AppendFormat(
                    "REFERENCES `{0}` (`{1}`);",
                    strTable,
                    strKeyField
                );
            }
            return result.ToString();
        }

        /// <summary>
        /// Must equal the AS alias made in getSelectStatement, e.g. "category_name".
        /// </summary>
        public override String getSelectFieldStatement(String strSourceTable)
        {
            return String.Format(
                "{0}_{1}",
                strFieldName,
                strDisplayField
            );
        }

        /// <summary>
        /// Example: field "category", table "#__things", display "name" gives "category_things.name
        /// AS category_name".
        /// </summary>
        public override String getSelectStatement(String strSourceTable)
        {
            return String.Format(
                "{0}.{1} AS {2}_{1}",
                getAlias(),
                strDisplayField,
                strFieldName
            );
        }

        /// <summary>
        /// Searches on the joined display column, not on the stored key.
        /// </summary>
        public override String getSearchFieldStatement(String strSourceTable)
        {
            return String.Format(
                "{0}.{1}",
                getAlias(),
                strDisplayField
            );
        }

        /// <summary>
        /// Example: "$query-&gt;join('LEFT', '#__things AS category_things ON a.category =
        /// category_things.id');". Here "a" is the alias the generated list query must use for the
        /// source table.
        /// </summary>
        public override String getFromStatement(String strSourceTable)
        {
            return String.Format(
            "$query->join('LEFT', '{0} AS {3} ON a.{1} = {3}.{2}');",
                strTable,
                strFieldName,
                strKeyField,
                getAlias()
           );
        }

        /// <summary>
        /// Reads the alias column from getSelectStatement and escapes it for HTML output.
        /// </summary>
        public override String getListColumnCellData(ComponentTable table)
        {
            return String.Format(
                "<?php echo $this->escape($item->{0}_{1}); ?>",
                strFieldName,
                strDisplayField
            );
        }

        /// <summary>
        /// The form field carries the query as written in the designer, escaped for the attribute;
        /// key_field and value_field name the columns that query must return.
        /// </summary>
        public override String getXmlFormField(ComponentTable table)
        {
            Project project = Project.Current();

            // Example: component "shop", list controller "items", label "Category" gives
            // "COM_SHOP_FORM_ITEMS_CATEGORY".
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
                "\t\t<field name=\"{0}\" type=\"sqld\" label=\"{1}\"\n" +
                "\t\t\tdescription=\"{2}\"\n" +
                "\t\t\trequired=\"{3}\" filter=\"safehtml\" \n",
                strFieldName,
                strLangKey,
                strLangDescKey,
                blnRequired ? "true" : "false"
            );



            stringBuilder.AppendFormat(
                "\t\t\tquery=\"{0}\"\n",
                Helper.xmlEscape(strQuery)
            );

            stringBuilder.AppendFormat(
                "\t\t\tkey_field=\"{0}\" value_field=\"{1}\"\n",
                strKeyField,
                strDisplayField
            );

            // The default value is XML-escaped, like the query; the field name and language keys
            // are inserted as they are.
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
            // Example: "shop.items", lowercased from the component name and list controller.
            String strContext = project.getComName().ToLower() + "." + table.ListController.ToLower();
            stringBuilder.AppendFormat(
                "\t\t\tcontext=\"{0}\"\n", strContext
            );
            stringBuilder.Append(
                "\t\t\t/>\n"
            );
            return stringBuilder.ToString();
        }

        /// <summary>
        /// This text must be the same as select_text in getFilterControl, which builds its language
        /// key from it.
        /// </summary>
        public override List<String> getMultiLanguageStrings()
        {
            List<String> list = new List<String>();
            list.Add(String.Format(
                "- Select {0} -",
                strLabel
            ));
            return list;
        }

        /// <summary>
        /// Plain string equality, so a difference in letter case or prefix means no match.
        /// </summary>
        public override bool referencesTable(ComponentTable table)
        {
            return strTable == table.PhysicalName;
        }

        /// <summary>
        /// Strips the "#__" prefix. Example: field "category" and table "#__things" give
        /// "category_things".
        /// </summary>
        private String getAlias()
        {
            return strFieldName + "_" + strTable.Replace("#__", "");
        }

        /// <summary>
        /// Reads request variable filter_&lt;field&gt; into state filter.&lt;field&gt;, which is
        /// where getListQueryFilter and getFilterControl read it back.
        /// </summary>
        public override String getPopulateState(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat(
                "\t\t${0} = $app->getUserStateFromRequest($this->context.'.filter.{0}', 'filter_{0}', '', 'string');\n",
                strFieldName
            );
            builder.AppendFormat(
                "\t\t$this->setState('filter.{0}', ${0});\n",
                strFieldName
            );

            return builder.ToString();
        }

        public override String getListQueryFilter(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(
                "\t\t// Filter by {0}.\n",
                strLabel
            );
            builder.AppendFormat(
                "\t\t${0} = $this->getState('filter.{0}');\n",
                strFieldName
            );
            // Uses PHP truthiness, so an empty value or "0" adds no WHERE clause.
            builder.Append("\t\tif ( $");
            builder.Append(strFieldName);
            builder.Append(" ) {\n");
            builder.AppendFormat(
                "\t\t\t$query->where(\"a.{0} = '\". ( $db->escape( ${0} ) ) . \"'\" );\n",
                strFieldName
            );
            builder.Append("\t\t}\n\n");

            return builder.ToString();
        }

        public override String getFilterControl(ComponentTable table)
        {
            Project project = Project.Current();

            // Removes every non-word character. Example: label "Main Category" gives
            // "MainCategory", and its select text "- Select Main Category -" gives
            // "SelectMainCategory".
            String safe_label = new Regex(@"\W").Replace(strLabel, "");
            String select_text = String.Format("- Select {0} -", strLabel);
            String safe_select_text = new Regex(@"\W").Replace(select_text, "");
            String lang_str = String.Format(
                "COM_{0}_{1}_{2}_{3}",
                project.getComName().ToUpper(),
                table.FormController.ToUpper(),
                safe_label.ToUpper(),
                safe_select_text.ToUpper()
            );

            StringBuilder builder = new StringBuilder();

            // For Joomla25, writes a raw select that submits the form on change and loops over
            // $this->items<field>, which getViewInitializerCode assigns.
            if (project.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                builder.AppendFormat(
                    "\t\t<select name=\"filter_{0}\" class=\"inputbox\" onchange=\"this.form.submit()\">\n",
                    strFieldName
                );
                builder.AppendFormat(
                    "\t\t\t<option value=\"\"><?php echo JText::_('{0}');?></option>\n",
                    lang_str
                );
                builder.Append("\t\t\t<?php\n");
                builder.AppendFormat(
                    "\t\t\t$selectedValue = $this->state->get('filter.{0}');\n",
                    strFieldName
                );
                builder.AppendFormat(
                    "\t\t\tforeach($this->items{0} as $item)\n",
                    Helper.clearSpaces(strFieldName)
                );
                builder.Append("\t\t\t{\n");
                // Reads the key and display columns by their own names, matching the unaliased
                // select in the Joomla25 branch of getListModelFunctionCode.
                builder.AppendFormat(
                    "\t\t\t\techo \"<option value=\\\"\" . htmlspecialchars($item->{0}) . \"\\\" \" . ($selectedValue == $item->{0} ? \"selected\" : \"\") . \">\" . htmlspecialchars($item->{1}) . \"</option>\";\n",
                    strKeyField,
                    strDisplayField
                );
                builder.Append("\t\t\t}\n");
                builder.Append("\t\t\t?>\n");
                builder.Append("\t\t</select>\n");
            }
            else
            {
                // For other versions, registers a sidebar filter; select.options needs the value
                // and text aliases produced in the other branch of getListModelFunctionCode.
                builder.AppendFormat(
                    "\t\t$selectedValue = $this->state->get('filter.{0}');\n",
                    strFieldName
                );
                builder.Append("\t\tJHtmlSidebar::addFilter(\n");
                builder.AppendFormat(
                    "\t\t\tJText::_('{0}'),\n",
                    lang_str
                );
                builder.AppendFormat(
                    "\t\t\t'filter_{0}',\n",
                    strFieldName
                );
                builder.AppendFormat(
                    "\t\t\tJHtml::_('select.options', $model->getItems{0}(), 'value', 'text', $selectedValue)\n",
                    strFieldName
                );
                builder.Append("\t\t);\n");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Emits a model method getItems&lt;field&gt; that loads the filter options from the target
        /// table.
        /// </summary>
        public override String getListModelFunctionCode()
        {
            Project project = Project.Current();

            StringBuilder builder = new StringBuilder();

            builder.AppendFormat(
                "\n\tpublic function getItems{0}()\n",
                Helper.clearSpaces(strFieldName)
            );
            builder.Append("\t{\n");
            builder.Append("\t\t$db = JFactory::getDBO();\n");

            if (project.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                builder.AppendFormat(
                    "\t\t$query = $db->getQuery(true)->select(\"{0}, {1}\")->from(\"{2}\");\n",
                    strKeyField,
                    strDisplayField,
                    strTable
                );
                // Loads at most 250 rows, so a larger table shows only part of its rows as filter
                // options.
                builder.Append("\t\t$db->setQuery( $query, 0, 250 );\n");
                builder.Append("\t\treturn $db->loadObjectList( );\n");
            }
            else
            {
                builder.AppendFormat(
                    "\t\t$query = $db->getQuery(true)->select(\"{0} as value, {1} as text\")->from(\"{2}\");\n",
                    strKeyField,
                    strDisplayField,
                    strTable
                );
                builder.Append("\t\t$db->setQuery( $query, 0, 250 );\n");
                builder.Append("\t\t$list = $db->loadObjectList( );\n");
                builder.Append("\t\treturn $list;\n");

            }

            builder.Append("\t}\n");

            return builder.ToString();
        }

        /// <summary>
        /// Assigns the model's option list to the view property that the Joomla25 filter markup
        /// loops over.
        /// </summary>
        public override string getViewInitializerCode()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(
                "$this->items{0} = $model->getItems{0}();",
                Helper.clearSpaces(strFieldName)
            );
            return builder.ToString();
        }
    }
}
