<?php
/**
 * @version     {version}
 * @package     {com_name}
 * @copyright   {copyright}
 * @license     {license}
 * @author      {author_name}
 */

defined('_JEXEC') or die;
?>
<?php //{if_backend} ?>
<div id="j-sidebar-container" class="span2"><?php echo $this->sidebar; ?></div>
<div id="j-main-container" class="span10">
	<h2><?php echo JText::_('{COM_NAME}_{VIEWNAME}_TITLE'); ?></h2>
</div>
<?php //{/if_backend} ?>
