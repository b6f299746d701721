<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.controller');

/**
 * Controller {ControllerName}.
 */
class {Name}Controller{ControllerName} extends {ControllerParentClass}
{
}
