<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

if (!JFactory::getUser()->authorise('core.manage', '{com_name}'))
{
	return JError::raiseWarning(403, JText::_('JERROR_ALERTNOAUTHOR'));
}

jimport('joomla.application.component.controller');
JLoader::register('{Name}Helper', dirname(__FILE__) . '/helpers/{name}.php');

$controller = JControllerLegacy::getInstance('{Name}');
$controller->execute(JFactory::getApplication()->input->get('task'));
$controller->redirect();
