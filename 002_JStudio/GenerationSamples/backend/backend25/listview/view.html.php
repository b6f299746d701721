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
 * List view of {TableName}.
 */
class {Name}View{ViewName} extends {ViewParentClass}
{
	protected $items;
	protected $pagination;
	protected $state;

	public function display($tpl = null)
	{
		$this->state = $this->get('State');
		$this->items = $this->get('Items');
		$this->pagination = $this->get('Pagination');
		$model = $this->getModel();
		{view_initializer_code}

		if (count($errors = $this->get('Errors')))
		{
			JError::raiseError(500, implode("\n", $errors));
			return false;
		}

		{Name}Helper::addSubmenu('{viewname}');
		$this->addToolbar();
		parent::display($tpl);
	}

	protected function addToolbar()
	{
		JToolBarHelper::title(JText::_('{COM_NAME}_{VIEWNAME}_TITLE'));
		JToolBarHelper::addNew('{formcontrollername}.add');
		JToolBarHelper::editList('{formcontrollername}.edit');
		JToolBarHelper::deleteList('', '{listcontrollername}.delete');
	}

	/**
	 * The columns the list can be sorted by.
	 */
	protected function getSortFields()
	{
		return array(
{orderfields}
		);
	}
}
