/*
 * Generates a manual ordering column, an INT(11) that defaults to 0, together with the list markup
 * for reordering rows. Output depends on the project's version. For Joomla25, getListColumnHeading
 * and getListColumnCell build a sort heading with a save-order button, per-row up and down arrows
 * and an order box. For any other version those two return empty strings, and getRowIdHeader and
 * getRowIdCell build Joomla30 drag-handle markup. The field never gets an edit link.
 */
namespace JStudio.FieldTypes
{
    using JStudioBase;
    using JStudioBase.FieldTypes;
    using System;
    using System.Text;

    internal class OrderingTableField : TableField
    {
        public override bool canHaveEditLink(ComponentTable table)
        {
            return false;
        }

        public override string generateFieldSQL()
        {
            // NOT NULL with DEFAULT 0 means a row inserted without an ordering value gets 0 rather
            // than failing.
            return string.Format("`{0}` INT(11)  NOT NULL DEFAULT 0", this.strFieldName);
        }

        public override string getListColumnCell(ComponentTable table, bool blnEditLink)
        {
            Project project = Project.Current();
            StringBuilder builder = new StringBuilder();
            // Only Joomla25 gets a cell here; for any other version the empty builder yields an
            // empty string, and getRowIdCell supplies the Joomla30 markup.
            if (project.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                builder.Append("\t\t\t\t<td class=\"order\">\n");
                builder.Append("\t\t\t\t\t<?php if ($canChange) : ?>\n");
                builder.Append("\t\t\t\t\t\t<?php if ($saveOrder) :?>\n");
                // In ascending order the up arrow calls <controller>.orderup and the down arrow
                // calls orderdown. In descending order the two tasks are swapped. The arrows are
                // printed only when $saveOrder is true.
                builder.Append("\t\t\t\t\t\t\t<?php if ($listDirn == 'asc') : ?>\n");
                builder.AppendFormat("\t\t\t\t\t\t\t\t<span><?php echo $this->pagination->orderUpIcon($i, true, '{0}.orderup', 'JLIB_HTML_MOVE_UP', $ordering); ?></span>\n", table.ListController);
                builder.AppendFormat("\t\t\t\t\t\t\t\t<span><?php echo $this->pagination->orderDownIcon($i, $this->pagination->total, true, '{0}.orderdown', 'JLIB_HTML_MOVE_DOWN', $ordering); ?></span>\n", table.ListController);
                builder.Append("\t\t\t\t\t\t\t<?php elseif ($listDirn == 'desc') : ?>\n");
                builder.AppendFormat("\t\t\t\t\t\t\t\t<span><?php echo $this->pagination->orderUpIcon($i, true, '{0}.orderdown', 'JLIB_HTML_MOVE_UP', $ordering); ?></span>\n", table.ListController);
                builder.AppendFormat("\t\t\t\t\t\t\t\t<span><?php echo $this->pagination->orderDownIcon($i, $this->pagination->total, true, '{0}.orderup', 'JLIB_HTML_MOVE_DOWN', $ordering); ?></span>\n", table.ListController);
                builder.Append("\t\t\t\t\t\t\t<?php endif; ?>\n");
                builder.Append("\t\t\t\t\t\t<?php endif; ?>\n");
                // When ordering cannot be saved the order box is rendered disabled. Users without
                // $canChange see only the plain ordering number.
                builder.Append("\t\t\t\t\t\t<?php $disabled = $saveOrder ?  '' : 'disabled=\"disabled\"'; ?>\n");
                builder.Append("\t\t\t\t\t\t<input type=\"text\" name=\"order[]\" size=\"5\" value=\"<?php echo $item->ordering;?>\" <?php echo $disabled ?> class=\"text-area-order\" />\n");
                builder.Append("\t\t\t\t\t<?php else : ?>\n");
                builder.Append("\t\t\t\t\t\t<?php echo $item->ordering; ?>\n");
                builder.Append("\t\t\t\t\t<?php endif; ?>\n");
                builder.Append("\t\t\t\t</td>\n");
            }
            return builder.ToString();
        }

        public override string getListColumnHeading(ComponentTable table, string strColumnTitle)
        {
            Project project = Project.Current();
            StringBuilder builder = new StringBuilder();
            if (project.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                builder.Append("\t\t\t\t<th width=\"10%\">\n");
                // The sort key is the value getSelectFieldStatement returns for the table's
                // physical name.
                builder.AppendFormat("\t\t\t\t\t<?php echo JHtml::_('grid.sort',  'JGRID_HEADING_ORDERING', '{0}', $listDirn, $listOrder); ?>\n", this.getSelectFieldStatement(table.PhysicalName));
                builder.Append("\t\t\t\t\t<?php if ($canOrder && $saveOrder) :?>\n");
                // The save-order task uses the lower-cased list controller; for example, a
                // controller named Items gives items.saveorder.
                builder.AppendFormat("\t\t\t\t\t\t<?php echo JHtml::_('grid.order',  $this->items, 'filesave.png', '{0}.saveorder'); ?>\n", table.ListController.ToLower());
                builder.Append("\t\t\t\t\t<?php endif; ?>\n");
                builder.Append("\t\t\t\t</th>\n");
            }
            return builder.ToString();
        }

        public override string getRowIdCell(ComponentTable table)
        {
            Project project = Project.Current();
            StringBuilder builder = new StringBuilder();
            // For Joomla30 the cell holds a sortable handle that is active only when $canChange is
            // true. The handle is marked inactive with a JORDERINGDISABLED tooltip when $saveOrder
            // is false. A hidden order[] box carries the current value.
            if (project.JoomlaVersion == JoomlaVersion.Joomla30)
            {
                builder.Append("\t\t\t\t\t<td class=\"order nowrap center hidden-phone\">\n");
                builder.Append("\t\t\t\t\t\t<?php if ($canChange) :\n");
                builder.Append("\t\t\t\t\t\t\t$disableClassName = '';\n");
                builder.Append("\t\t\t\t\t\t$disabledLabel\t  = '';\n");
                builder.Append("\t\t\t\t\t\tif (!$saveOrder) :\n");
                builder.Append("\t\t\t\t\t\t\t$disabledLabel    = JText::_('JORDERINGDISABLED');\n");
                builder.Append("\t\t\t\t\t\t\t$disableClassName = 'inactive tip-top';\n");
                builder.Append("\t\t\t\t\t\tendif; ?>\n");
                builder.Append("\t\t\t\t\t\t<span class=\"sortable-handler hasTooltip <?php echo $disableClassName?>\" title=\"<?php echo $disabledLabel?>\">\n");
                builder.Append("\t\t\t\t\t\t<i class=\"icon-menu\"></i>\n");
                builder.Append("\t\t\t\t\t\t</span>\n");
                builder.Append("\t\t\t\t\t\t<input type=\"text\" style=\"display:none\" name=\"order[]\" size=\"5\"\n");
                builder.Append("\t\t\t\t\t\tvalue=\"<?php echo $item->ordering;?>\" class=\"width-20 text-area-order \" />\n");
                builder.Append("\t\t\t\t\t\t<?php else : ?>\n");
                builder.Append("\t\t\t\t\t\t<span class=\"sortable-handler inactive\" >\n");
                builder.Append("\t\t\t\t\t\t<i class=\"icon-menu\"></i>\n");
                builder.Append("\t\t\t\t\t\t</span>\n");
                builder.Append("\t\t\t\t\t\t<?php endif; ?>\n");
                builder.Append("\t\t\t\t\t</td>\n");
            }
            return builder.ToString();
        }

        public override string getRowIdHeader(ComponentTable table)
        {
            Project project = Project.Current();
            StringBuilder builder = new StringBuilder();
            if (project.JoomlaVersion == JoomlaVersion.Joomla30)
            {
                builder.Append("\t\t\t\t\t<th width=\"1%\" class=\"nowrap center hidden-phone\">\n");
                // The header sorts by the fixed key a.ordering, with asc as the default direction
                // and an icon in place of text.
                builder.Append("\t\t\t\t\t\t<?php echo JHtml::_('grid.sort', '<i class=\"icon-menu-2\"></i>', 'a.ordering', $listDirn, $listOrder, null, 'asc', 'JGRID_HEADING_ORDERING'); ?>\n");
                builder.Append("\t\t\t\t\t</th>\n");
            }
            return builder.ToString();
        }

        public override TableField.eListPosition getListPosition(ComponentTable table)
        {
            Project project = Project.Current();
            // The ordering column sits on the left for Joomla25 and in the centre for every other
            // version.
            if (project.JoomlaVersion == JoomlaVersion.Joomla25)
            {
                return TableField.eListPosition.Left;
            }
            return TableField.eListPosition.Center;
        }
    }
}
