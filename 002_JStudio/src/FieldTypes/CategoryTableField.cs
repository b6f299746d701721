/*
 * Generates the SQL, PHP and XML snippets for a field that stores a category id in an INT(11)
 * column. List queries left-join the categories table under the alias <name>_categories and select
 * its title as <name>_name; the list cell, sort key and search then use that title instead of the
 * raw id. getPopulateState, getFilterControl and getListQueryFilter form one filter. The request
 * value filter_<name> is kept in state as filter.<name>, offered as a category drop-down, and
 * applied as an equality test on the id column.
 */
namespace JStudio.FieldTypes
{
    using JStudioBase;
    using JStudioBase.FieldTypes;
    using System;
    using System.Text;

    internal class CategoryTableField : TableField
    {
        /// <summary>
        /// For a field named catid the alias is catid_categories. getSelectStatement,
        /// getSearchFieldStatement and getFromStatement all depend on this one name.
        /// </summary>
        private string getAlias()
        {
            return (this.strFieldName + "_categories");
        }

        public override string generateFieldSQL()
        {
            // When the field is not required the format leaves an empty gap, giving `catid`
            // INT(11)  NULL; when required it gives `catid` INT(11) NOT NULL.
            return string.Format("`{0}` INT(11) {1} NULL", this.strFieldName, this.blnRequired ? "NOT" : "");
        }

        public override string generateFieldExtraInTableSql()
        {
            return "";
        }

        public override string getSelectFieldStatement(string strSourceTable)
        {
            // Returns the alias catid_name rather than a table column, which matches the AS name
            // produced by getSelectStatement.
            return string.Format("{0}_name", this.strFieldName);
        }

        public override string getSelectStatement(string strSourceTable)
        {
            return string.Format("{1}.title AS {0}_name", this.strFieldName, this.getAlias());
        }

        public override string getSearchFieldStatement(string strSourceTable)
        {
            return string.Format("{0}.title", this.getAlias());
        }

        public override string getFromStatement(string strSourceTable)
        {
            // The LEFT join keeps rows whose id has no matching category, with a null title. The
            // join condition expects the main table to be aliased a.
            return string.Format("$query->join('LEFT', '#__categories AS {1} ON a.{0} = {1}.id');", this.strFieldName, this.getAlias());
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            return string.Format("<?php echo $this->escape($item->{0}_name); ?>", this.strFieldName);
        }

        public override string getFilterControl(ComponentTable table)
        {
            Project project = Project.Current();
            StringBuilder builder = new StringBuilder();
            // For Joomla25 the filter is an HTML select that submits the form on change. For any
            // other version it is emitted as a JHtmlSidebar::addFilter call.
            if (project.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                builder.AppendFormat("\t\t<select name=\"filter_{0}\" class=\"inputbox\" onchange=\"this.form.submit()\">\n", this.strFieldName);
                builder.Append("\t\t\t<option value=\"\"><?php echo JText::_('JOPTION_SELECT_CATEGORY');?></option>\n");
                builder.AppendFormat("\t\t\t<?php echo JHtml::_('select.options', JHtml::_('category.options', 'com_{0}'), \"value\", \"text\", $this->state->get('filter.{1}'), true);?>\n", project.getComName().ToLower(), this.strFieldName);
                builder.Append("\t\t</select>\n");
                return builder.ToString();
            }
            builder.Append("\t\tJHtmlSidebar::addFilter(\n");
            builder.Append("\t\t\tJText::_('JOPTION_SELECT_CATEGORY'),\n");
            builder.AppendFormat("\t\t\t'filter_{0}',\n", this.strFieldName);
            builder.AppendFormat("\t\t\tJHtml::_('select.options', JHtml::_('category.options', 'com_{0}'), 'value', 'text', $this->state->get('filter.{1}'), true)\n", project.getComName().ToLower(), this.strFieldName);
            builder.Append("\t\t);\n");
            return builder.ToString();
        }

        public override string getPopulateState(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();
            // Reads filter_<name> from the request, falling back to the stored user state. It
            // saves the value as filter.<name>, the key that getFilterControl and
            // getListQueryFilter read.
            builder.AppendFormat("\t\t${0} = $app->getUserStateFromRequest($this->context.'.filter.{0}', 'filter_{0}', '', 'string');\n", this.strFieldName);
            builder.AppendFormat("\t\t$this->setState('filter.{0}', ${0});\n", this.strFieldName);
            return builder.ToString();
        }

        public override string getListQueryFilter(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("\t\t// Filter by a single or group of categories.\n");
            builder.AppendFormat("\t\t$categoryId = $this->getState('filter.{0}');\n", this.strFieldName);
            // The is_numeric check means an empty selection adds no condition, and the int cast
            // keeps the generated where clause numeric.
            builder.Append("\t\tif (is_numeric($categoryId)) {\n");
            builder.AppendFormat("\t\t\t$query->where('a.{0} = '.(int) $categoryId);\n", this.strFieldName);
            builder.Append("\t\t}\n\n");
            return builder.ToString();
        }

        public override string getXmlFormField(ComponentTable table)
        {
            Project project = Project.Current();
            // The label and description keys are built from the component name, list controller
            // and label with spaces removed, all upper-cased. The description key adds _DESC.
            string strLangKey = string.Format("COM_{0}_FORM_{1}_{2}", project.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());
            string strLangDescKey = string.Format("COM_{0}_FORM_{1}_{2}_DESC", project.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("\t\t<field name=\"{0}\" type=\"categorylist\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n\t\t\trequired=\"{3}\" filter=\"safehtml\" \n", this.strFieldName, strLangKey, strLangDescKey, this.blnRequired ? "true" : "false");
            builder.AppendFormat("\t\t\tdefault=\"{0}\"\n", Helper.xmlEscape(this.strDefaultValue));
            builder.AppendFormat("\t\t\textension=\"com_{0}\"\n", project.getComName().ToLower());
            if (this.blnReadOnly)
            {
                builder.Append("\t\t\treadonly=\"true\" class=\"readonly\"\n");
            }
            if (this.blnDisabled)
            {
                builder.Append("\t\t\tdisabled=\"1\"\n");
            }
            builder.Append("\t\t\t/>\n");
            return builder.ToString();
        }
    }
}
