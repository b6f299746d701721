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
 * Edit view of {TableName}.
 */
class {Name}View{ViewName} extends {ViewParentClass}
{
	protected $state;
	protected $item;
	protected $form;

	public function display($tpl = null)
	{
		$this->state = $this->get('State');
		$this->item = $this->get('Item');
		$this->form = $this->get('Form');

		if (count($errors = $this->get('Errors')))
		{
			JError::raiseError(500, implode("\n", $errors));
			return false;
		}

		JFactory::getApplication()->input->set('hidemainmenu', true);
		JToolBarHelper::title(JText::_('{COM_NAME}_{VIEWNAME}_TITLE'));
		JToolBarHelper::apply('{formcontrollername}.apply');
		JToolBarHelper::save('{formcontrollername}.save');
		JToolBarHelper::cancel('{formcontrollername}.cancel');
		parent::display($tpl);
	}
}
