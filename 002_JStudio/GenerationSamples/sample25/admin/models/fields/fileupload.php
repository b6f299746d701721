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
 * A file input that also shows the file stored, or its thumbnail for an image.
 */
class JFormFieldFileupload extends JFormField
{
	protected $type = 'Fileupload';

	protected function getInput()
	{
		$html = '<input type="file" name="' . $this->name . '" id="' . $this->id . '" />';
		if ($this->value != '')
		{
			$url = JUri::root() . htmlspecialchars($this->value, ENT_COMPAT, 'UTF-8');
			$html .= ((string) $this->element['image'] == 'true') ? '<br /><img src="' . $url . '_small.jpg" />' : '<br /><a href="' . $url . '">' . $url . '</a>';
		}
		return $html;
	}
}
