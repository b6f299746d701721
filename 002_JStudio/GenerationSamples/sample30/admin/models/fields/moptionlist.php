<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

/**
 * One checkbox per option; the value is the sum of the bits of the options ticked.
 */
class JFormFieldMoptionlist extends JFormField
{
	protected $type = 'Moptionlist';

	protected function getInput()
	{
		$html = '';
		$bit = 1;
		foreach ($this->element->children() as $option)
		{
			$checked = ((int) $this->value & $bit) ? ' checked="checked"' : '';
			$html .= '<label class="checkbox"><input type="checkbox" name="jform_' . $this->fieldname . '_checks[]" value="' . $bit . '"'
				. $checked . ' /> ' . JText::_(trim((string) $option)) . '</label>';
			$bit *= 2;
		}
		return $html;
	}
}
