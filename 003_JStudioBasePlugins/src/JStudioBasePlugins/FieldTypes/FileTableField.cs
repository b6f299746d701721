/*
 * Generates code for a file-upload field: a VARCHAR(1024) column holding the stored path, a
 * fileupload form field, a list cell showing a small image, and a PHP call that uploads the file
 * before saving. The directory, allowed types and thumbnail size feed only getBeforeSaveCode. The
 * image flag also adds image="true" to the form field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using JStudioBase.FieldTypeDesigners;
using JStudioBase;

namespace JStudioBasePlugins.FieldTypes
{
    public class FileTableField : JStudioBase.FieldTypes.TableField
    {
        private string strDirectory;
        public string Directory
        {
            get { return strDirectory; }
            set { strDirectory = value; }
        }

        /// <summary>
        /// Created empty and exposed without a setter, so callers fill the list in place.
        /// getBeforeSaveCode joins its entries with spaces.
        /// </summary>
        private List<string> listAllowedTypes = new List<string>();
        public List<string> AllowedTypes
        {
            get { return listAllowedTypes; }
        }

        private bool blnImage;
        public bool Image
        {
            get { return blnImage; }
            set { blnImage = value; }
        }

        private int intThumbnailWidth;
        public int ThumbnailWidth
        {
            get { return intThumbnailWidth; }
            set { intThumbnailWidth = value; }
        }

        private int intThumbnailHeight;
        public int ThumbnailHeight
        {
            get { return intThumbnailHeight; }
            set { intThumbnailHeight = value; }
        }

        public override string generateFieldSQL()
        {
            // The default value goes between quotes, its own quotes escaped.
            return string.Format("`{0}` VARCHAR( 1024 ) {1} NULL DEFAULT '{2}'", strFieldName, blnRequired ? "NOT" : "", strDefaultValue.Replace("'", "\\'"));
        }

        public override string getXmlFormField(ComponentTable table)
        {
            Project prj = Project.Current();
            string strLabel = string.Format("COM_{0}_FORM_{1}_{2}", prj.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            string strDescr = string.Format("COM_{0}_FORM_{1}_{2}_DESC", prj.getComName().ToUpper(), table.ListController.ToUpper(), JStudioBase.Helper.clearSpaces(this.strLabel).ToUpper());
            StringBuilder sbConstraints = new StringBuilder();

            sbConstraints.AppendFormat("\t\t<field name=\"{0}\" type=\"fileupload\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n", strFieldName, strLabel, strDescr);
            if (blnReadOnly)
                sbConstraints.Append("\t\t\treadonly=\"true\" class=\"readonly\"\n");
            if (blnDisabled)
                sbConstraints.Append("\t\t\tdisabled=\"1\"\n");
            if (blnImage) sbConstraints.Append("\t\t\timage=\"true\"\n");
            sbConstraints.Append("\t\t\t/>\n");

            return sbConstraints.ToString();
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            // The cell shows the stored path, taken relative to JUri::root(), with _small.jpg
            // appended. Example: a stored images/a becomes the image source root plus
            // images/a_small.jpg.
            return string.Format("<?php echo \"<img src=\\\"\".  JUri::root() . $this->escape($item->{0}) . \"_small.jpg\\\"/>\"; ?>", strFieldName);
        }

        public override string getBeforeSaveCode(ComponentTable table)
        {
            Project prj = Project.Current();

            string strAllowedTypes = "";
            foreach (string encoding_type in listAllowedTypes)
            {
                if (strAllowedTypes != "") strAllowedTypes += " ";
                strAllowedTypes += encoding_type;
            }

            StringBuilder sb = new StringBuilder();
            // The directory is the first PHP argument and the field name the second. Example:
            // component shop, field photo, directory images and types jpg and png give
            // shopHelper::uploadFileFromJForm('images', 'photo', $data, "jpg png").
            sb.AppendFormat("\t\t{0}Helper::uploadFileFromJForm('{2}', '{1}', $data, \"{3}\"", prj.getComName(), strFieldName, strDirectory, strAllowedTypes);
            // Thumbnail sizes are passed only for images whose width and height are both positive;
            // width 100 with height 0 passes neither.
            if (blnImage && intThumbnailWidth > 0 && intThumbnailHeight > 0)
            {
                sb.AppendFormat(", {0}, {1}", intThumbnailWidth, intThumbnailHeight);
            }
            sb.Append(");\n");


            return sb.ToString();
        }
    }
}
