<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

JFormHelper::loadFieldClass('list');

/**
 * A list of the published categories of the field's extension: the id as value, the title as text.
 */
class JFormFieldCategorylist extends JFormFieldList
{
	protected $type = 'Categorylist';

	protected function getOptions()
	{
		$db = JFactory::getDbo();
		$query = $db->getQuery(true);
		$query->select('id AS value, title AS text');
		$query->from('#__categories');
		$query->where('extension = ' . $db->quote((string) $this->element['extension']));
		$query->where('published = 1');
		$query->order('lft');
		$db->setQuery($query);
		return (array) $db->loadObjectList();
	}
}
