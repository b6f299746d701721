<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;

JHtml::_('behavior.tooltip');
JHtml::_('behavior.formvalidation');
?>
<script type="text/javascript">
	Joomla.submitbutton = function(task)
	{
		if (task == '{formcontrollername}.cancel' || document.formvalidator.isValid(document.id('{formcontrollername}-form')))
		{
			Joomla.submitform(task, document.getElementById('{formcontrollername}-form'));
		}
	}
</script>
<form action="<?php echo JRoute::_('index.php?option={com_name}&layout=edit&id=' . (int) $this->item->id); ?>" method="post" enctype="multipart/form-data" name="adminForm" id="{formcontrollername}-form" class="form-validate">
	<div class="width-100 fltlft">
		<fieldset class="adminform">
			<ul class="adminformlist">
{edititemsleft}
			</ul>
{edititemsbottom}
		</fieldset>
	</div>
	<input type="hidden" name="task" value="" />
	<?php echo JHtml::_('form.token'); ?>
</form>
