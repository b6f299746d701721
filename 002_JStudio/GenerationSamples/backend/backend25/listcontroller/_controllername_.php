<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.controlleradmin');

/**
 * Acts on the items of the list {listcontrollername}.
 */
class {Name}Controller{ControllerName} extends {ControllerParentClass}
{
	public function getModel($name = '{TableName}', $prefix = '{Name}Model', $config = array('ignore_request' => true))
	{
		return parent::getModel($name, $prefix, $config);
	}
}
