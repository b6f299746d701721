<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.controllerform');

/**
 * Edits one item of {TableName}; the list view is {listcontrollername}.
 */
class {Name}Controller{ControllerName} extends {ControllerParentClass}
{
	public function __construct($config = array())
	{
		$this->view_list = '{listcontrollername}';
		parent::__construct($config);
	}
}
