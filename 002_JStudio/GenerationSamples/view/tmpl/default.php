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
<h2><?php echo JText::_('{COM_NAME}_{VIEWNAME}_TITLE'); ?></h2>
<?php //{/if_backend} ?>
