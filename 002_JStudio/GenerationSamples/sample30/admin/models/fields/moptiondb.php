<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

/**
 * One checkbox per row of a table; the rows ticked for the item are kept in a link table.
 */
class JFormFieldMoptiondb extends JFormField
{
	protected $type = 'Moptiondb';

	protected function getInput()
	{
		$db = JFactory::getDbo();
		$key = (string) $this->element['key_field'];
		$db->setQuery('SELECT ' . $db->quoteName($key) . ' AS k, ' . $db->quoteName((string) $this->element['display_field'])
			. ' AS d FROM ' . $db->quoteName((string) $this->element['table']));
		$rows = $db->loadObjectList();
		$db->setQuery('SELECT ' . $db->quoteName((string) $this->element['foreign_key']) . ' FROM ' . $db->quoteName((string) $this->element['rel_table'])
			. ' WHERE ' . $db->quoteName((string) $this->element['parent_key']) . ' = ' . (int) $this->form->getValue('id'));
		$selected = $db->loadColumn();
		$html = '';
		foreach ((array) $rows as $row)
		{
			$checked = in_array($row->k, (array) $selected) ? ' checked="checked"' : '';
			$html .= '<label class="checkbox"><input type="checkbox" name="jform_' . $this->fieldname . '_checks[]" value="'
				. (int) $row->k . '"' . $checked . ' /> ' . htmlspecialchars($row->d, ENT_COMPAT, 'UTF-8') . '</label>';
		}
		return $html;
	}
}
