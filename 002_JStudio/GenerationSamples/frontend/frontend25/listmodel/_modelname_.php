<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.modellist');

/**
 * List model of {TableName}: its query, search, filters and ordering.
 */
class {Name}Model{ModelName} extends {ModelParentClass}
{
	public function __construct($config = array())
	{
		{listmodelconstructor}
		parent::__construct($config);
	}

	protected function populateState($ordering = null, $direction = null)
	{
		$app = JFactory::getApplication();
		$search = $app->getUserStateFromRequest($this->context . '.filter.search', 'filter_search');
		$this->setState('filter.search', $search);
{populatestatecode}
		parent::populateState('{default_order_field}', 'asc');
	}

	protected function getListQuery()
	{
{getListQueryCode}
	}

{functionscode}
}
