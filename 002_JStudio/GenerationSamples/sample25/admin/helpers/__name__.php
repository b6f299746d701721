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
 * Helper of the component: the submenu and what the generated field types need.
 */
class {Name}Helper
{
	/**
	 * Adds the submenu entries; the generator appends one for each view with a menu.
	 */
	public static function addSubmenu($vName = '')
	{
	}

	/**
	 * Moves the file uploaded for a form field into a folder of the site and stores its path in
	 * the data; an image can get a thumbnail, saved beside it with "_small.jpg" added.
	 */
	public static function uploadFileFromJForm($folder, $field, &$data, $types = '', $width = 0, $height = 0)
	{
		jimport('joomla.filesystem.file');
		$files = JFactory::getApplication()->input->files->get('jform', array(), 'array');
		if (empty($files[$field]['name']) || $files[$field]['error'])
		{
			return;
		}
		$file = $files[$field];
		if ($types != '' && !in_array($file['type'], explode(' ', $types)))
		{
			throw new Exception(JText::_('JLIB_MEDIA_ERROR_WARNFILETYPE'));
		}
		$path = trim($folder, '/') . '/' . JFile::makeSafe($file['name']);
		if (!JFile::upload($file['tmp_name'], JPATH_ROOT . '/' . $path))
		{
			throw new Exception(JText::_('JLIB_MEDIA_ERROR_UPLOAD_INPUT'));
		}
		if ($width > 0 && $height > 0)
		{
			$image = new JImage(JPATH_ROOT . '/' . $path);
			$image->resize($width, $height, false)->toFile(JPATH_ROOT . '/' . $path . '_small.jpg', IMAGETYPE_JPEG);
		}
		$data[$field] = $path;
	}

	/**
	 * The options ticked for a multiple options field, as the sum of their bits.
	 */
	public static function getMultipleOptionsValue($field)
	{
		$value = 0;
		foreach (JFactory::getApplication()->input->post->get('jform_' . $field . '_checks', array(), 'array') as $bit)
		{
			$value |= (int) $bit;
		}
		return $value;
	}

	/**
	 * Replaces the rows of a link table that belong to an item by one row for each key ticked.
	 */
	public static function saveForeignFields($id, $parentKey, $table, $foreignKey, $keys)
	{
		$db = JFactory::getDbo();
		$db->setQuery('DELETE FROM ' . $db->quoteName($table) . ' WHERE ' . $db->quoteName($parentKey) . ' = ' . (int) $id);
		$db->query();
		foreach ($keys as $key)
		{
			$db->setQuery('INSERT INTO ' . $db->quoteName($table) . ' (' . $db->quoteName($parentKey) . ', ' . $db->quoteName($foreignKey)
				. ') VALUES (' . (int) $id . ', ' . (int) $key . ')');
			$db->query();
		}
	}
}
