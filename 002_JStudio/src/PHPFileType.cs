namespace JStudio
{
    using JStudioBase;
    using System;

    internal class PHPFileType : FileType
    {
        public PHPFileType()
        {
            this.strName = ResourceStrings.PHP_FILE;
            this.strExtension = "php";
        }

        public override string InitText(Project project)
        {
            return string.Format("<?php\r\n/**\r\n* @version     {0}\r\n* @package     {1}\r\n* @copyright   {2}\r\n* @license     {3}\r\n* @author      {4}\r\n*/", project.Version, project.ProjectName, project.Copyright, project.License, project.AuthorName);
        }
    }
}
