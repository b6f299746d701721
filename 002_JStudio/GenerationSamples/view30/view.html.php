<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.view');

/**
 * View {ViewName}.
 */
class {Name}View{ViewName} extends {ViewParentClass}
{
	public function display($tpl = null)
	{
//{if_backend}
		{Name}Helper::addSubmenu('{viewname}');
		JToolBarHelper::title(JText::_('{COM_NAME}_{VIEWNAME}_TITLE'));
		$this->sidebar = JHtmlSidebar::render();
//{/if_backend}
		parent::display($tpl);
	}
}
