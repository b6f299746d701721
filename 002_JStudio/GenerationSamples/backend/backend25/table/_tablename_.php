<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

jimport('joomla.application.component.table');

/**
 * Table {table_name}.
 */
class {Name}Table{TableName} extends {ModelParentClass}
{
	public function __construct(&$db)
	{
		parent::__construct('{table_name}', 'id', $db);
	}
}
