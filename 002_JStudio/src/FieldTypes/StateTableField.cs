/*
 * Handles a published-state column: a TINYINT(1) column, a sortable list heading, a publish toggle
 * in each list row, a published-state filter, and a list-type form field with published and
 * unpublished options. The filter pieces work as a chain in the generated component: the filter
 * control submits filter_published, getPopulateState stores it under the state key filter.state,
 * and getListQueryFilter reads that key back to restrict the query. The heading and filter markup
 * differ between Joomla25 and other Joomla versions of the project.
 */
using System;
using System.Text;
using JStudioBase.FieldTypes;
using JStudioBase;

namespace JStudio.FieldTypes
{
    class StateTableField:TableField
    {
        public override string generateFieldSQL()
        {
            int i = 1;
            // TryParse leaves i at 0 on failure, so it is reset; a default of "0" yields DEFAULT
            // 0, while an empty or non-numeric default such as "yes" yields DEFAULT 1.
            if (!int.TryParse(this.strDefaultValue, out i))
                i = 1;
            return string.Format("`{0}` TINYINT(1)  NOT NULL DEFAULT {1}", strFieldName,i);
        }




        public override string getListColumnHeading(ComponentTable table,string strColumnTitle)
        {
            Project prj=Project.Current();
            StringBuilder sbText = new StringBuilder();
            if(prj.JoomlaVersion ==JoomlaVersion.Joomla25 )
            {
            sbText.Append("\t\t\t\t<th width=\"5%\">\n");
            // The sort key comes from getSelectFieldStatement applied to the table's physical
            // name; $listDirn and $listOrder must be defined in the generated template.
            sbText.AppendFormat("\t\t\t\t\t<?php echo JHtml::_('grid.sort',  'JPUBLISHED', '{0}', $listDirn, $listOrder); ?>\n",getSelectFieldStatement(table.PhysicalName));
            sbText.Append("\t\t\t\t</th>\n");
            }
            else
            {
                sbText.Append("\t\t\t\t<th width=\"1%\" style=\"min-width:55px\" class=\"nowrap center\">\n");
                sbText.AppendFormat("\t\t\t\t\t<?php echo JHtml::_('grid.sort',  'JPUBLISHED', '{0}', $listDirn, $listOrder); ?>\n",getSelectFieldStatement(table.PhysicalName));
                sbText.Append("\t\t\t\t</th>\n");


            }
            return sbText.ToString();
        }

        public override string getListColumnCell(ComponentTable table, bool blnEditLink)
        {
            Project prj = Project.Current();
            string strColumnData = this.getListColumnCellData(table);
            StringBuilder sbText = new StringBuilder();
            sbText.Append("\t\t\t\t<td class=\"center\">\n");
            // jgrid.published renders a toggle whose task prefix is the lower-cased list
            // controller followed by a dot; the generated template must define $i, $item and
            // $canChange.
            sbText.AppendFormat("\t\t\t\t\t<?php echo JHtml::_('jgrid.published', $item->{0}, $i"
                                    +", '{1}.', $canChange, 'cb'); ?>\n"
                                    , strFieldName,table.ListController.ToLower());
            
                sbText.Append("\t\t\t\t</td>\n");

            

            return sbText.ToString();
        }

        public override string getFilterControl(ComponentTable table)
        {
            Project prj=Project.Current();
            StringBuilder sbText = new StringBuilder();
            if(prj.JoomlaVersion ==JoomlaVersion.Joomla25 )
            {
            sbText.Append("\t\t<select name=\"filter_published\" class=\"inputbox\" onchange=\"this.form.submit()\">\n");
            sbText.Append("\t\t\t<option value=\"\"><?php echo JText::_('JOPTION_SELECT_PUBLISHED');?></option>\n");


            sbText.Append("\t\t\t<?php echo JHtml::_('select.options', JHtml::_('jgrid.publishedOptions'), \"value\", \"text\", $this->state->get('filter.state'), true);?>\n");
            sbText.Append("\t\t</select>\n");
            }
            else
            {
                // For versions other than Joomla25 the output is PHP code that registers the
                // filter with the sidebar, rather than HTML markup, so it must be placed inside a
                // PHP block.
                sbText.Append("\t\tJHtmlSidebar::addFilter(\n");
                sbText.Append("\t\t\tJText::_('JOPTION_SELECT_PUBLISHED'),\n");
                sbText.Append("\t\t\t'filter_published',\n");
                sbText.Append("\t\t\tJHtml::_('select.options', JHtml::_('jgrid.publishedOptions'), 'value', 'text', $this->state->get('filter.state'), true)\n");
                sbText.Append("\t\t);\n");

            }
            return sbText.ToString();
        }

        public override string getPopulateState(ComponentTable table)
        {
            StringBuilder sbText = new StringBuilder();
            // Reading with the context prefix keeps the chosen value in the user state across
            // requests; the empty string is the default when nothing was submitted.
            sbText.Append("\t\t$published = $app->getUserStateFromRequest($this->context.'.filter.state', 'filter_published', '', 'string');\n");
            sbText.Append("\t\t$this->setState('filter.state', $published);\n");

            return sbText.ToString();
        }

        public override string getListQueryFilter(ComponentTable table)
        {

            StringBuilder sbText = new StringBuilder();
            sbText.Append("\t\t// Filter by published state\n");
            sbText.Append("\t\t$published = $this->getState('filter.state');\n");
            // A numeric state such as "1" filters to that value; an empty string shows only
            // published and unpublished rows (0 and 1); any other value adds no condition.
            sbText.Append("\t\tif (is_numeric($published)) {\n");
            sbText.AppendFormat("\t\t\t$query->where('a.{0} = '.(int) $published);\n",this.strFieldName);
            sbText.Append("\t\t} else if ($published === '') {\n");
            sbText.AppendFormat("\t\t\t$query->where('(a.{0} IN (0, 1))');\n", this.strFieldName);
            sbText.Append("\t\t}\n\n");






            return sbText.ToString();
        }


        public override string getXmlFormField(ComponentTable table)
        {
            
            Project prj =Project.Current();
            string strLangKey = string.Format("COM_{0}_FORM_{1}_{2}",
            prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());

            string strLangDescKey = string.Format("COM_{0}_FORM_{1}_{2}_DESC",
                prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());

            StringBuilder sbText = new StringBuilder();
            sbText.AppendFormat("\t\t<field name=\"{0}\" type=\"list\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n"
                , strFieldName
                , strLangKey
                , strLangDescKey);

            sbText.AppendFormat("\t\t\tdefault=\"{0}\"\n", Helper.xmlEscape(strDefaultValue));
            if (blnReadOnly)
            {
                sbText.Append("\t\t\treadonly=\"true\" class=\"readonly\"\n");
            }
            if (blnDisabled)
            {
                sbText.Append("\t\t\tdisabled=\"1\"\n");
            }
            if (blnRequired)
            {
                sbText.Append("\t\t\trequired=\"true\"\n");
            }
            // The element is closed with > rather than /> because the option children follow, and
            // </field> ends it.
            sbText.Append("\t\t\t>\n");

            // Option 1 is published and 0 unpublished, matching the IN (0, 1) set used by the list
            // filter.
            sbText.AppendFormat("\t\t\t<option value=\"1\">JPUBLISHED</option>\n");
            sbText.AppendFormat("\t\t\t<option value=\"0\">JUNPUBLISHED</option>\n");
            
            sbText.Append("\t\t</field>\n");



            return sbText.ToString();
        }
    }
}
