<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

JFormHelper::loadFieldClass('sql');

/**
 * A list filled by the query of the field, with its key_field and value_field.
 */
class JFormFieldSqld extends JFormFieldSQL
{
	protected $type = 'Sqld';
}
