<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.modeladmin');

/**
 * Form model of {TableName}.
 */
class {Name}Model{ModelName} extends {ModelParentClass}
{
	protected $text_prefix = '{COM_NAME}';

	public function getTable($type = '{TableName}', $prefix = '{Name}Table', $config = array())
	{
		return JTable::getInstance($type, $prefix, $config);
	}

	public function getForm($data = array(), $loadData = true)
	{
		$form = $this->loadForm('{com_name}.{formcontrollername}', '{formcontrollername}', array('control' => 'jform', 'load_data' => $loadData));
		return empty($form) ? false : $form;
	}

	protected function loadFormData()
	{
		$data = JFactory::getApplication()->getUserState('{com_name}.edit.{formcontrollername}.data', array());
		return empty($data) ? $this->getItem() : $data;
	}

	public function save($data)
	{
{beforesavecode}
		if (!parent::save($data))
		{
			return false;
		}
{aftersavecode}
		return true;
	}
}
