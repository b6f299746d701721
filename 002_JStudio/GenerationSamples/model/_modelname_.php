<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.model');

/**
 * Model {ModelName}.
 */
class {Name}Model{ModelName} extends {ModelParentClass}
{
}
