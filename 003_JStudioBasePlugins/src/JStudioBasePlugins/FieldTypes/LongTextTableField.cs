/*
 * Models a long-text column and generates its code. It produces a SQL column definition, a PHP
 * snippet that prints a shortened, escaped value in list views, and a form-field XML element. The
 * HTML-editor flag decides that element's type and filter, and also where the field sits in the
 * edit layout.
 */
using System;
using System.Text;

using JStudioBase;
using JStudioBase.FieldTypes;
using baseplugins;

namespace JStudioBasePlugins.FieldTypes
{
    public class LongTextTableField : TableField
    {
        /// <summary>
        /// Columns and rows are 0 until set; the designer's readFromXml fills in 80 and 10 when
        /// loading.
        /// </summary>
        private int intColumns;
        private int intRows;
        private bool blnUseHTMLEditor = false;

        public int Columns{ get { return intColumns; } set { intColumns = value; } }
        public int Rows { get { return intRows; } set { intRows = value; } }
        public bool UseHTMLEditor { get { return blnUseHTMLEditor; } set { blnUseHTMLEditor = value; } }

        public override string generateFieldSQL()
        {
            // For a required field named notes this gives "`notes` TEXT NOT NULL". Otherwise the
            // {1} slot is empty and the column allows NULL.
            return string.Format("`{0}` TEXT {1} NULL", strFieldName, blnRequired? "NOT": "");
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            StringBuilder builder = new StringBuilder();

            // The PHP cuts the value to its first 100 characters with multibyte-aware functions
            // and appends "..." before escaping, so a 250-character text shows 100 characters plus
            // the ellipsis.
            builder.Append("<?php\n");
            builder.AppendFormat("\t\t\t\t\t$text = $item->{0};\n", strFieldName);
            builder.Append("\t\t\t\t\tif(mb_strlen($text) > 100)\n");
            builder.Append("\t\t\t\t\t\t$text = mb_substr($text, 0, 100) . \"...\";\n");
            builder.Append("\t\t\t\t\techo $this->escape($text); \n");
            builder.Append("\t\t\t\t\t?>\n");
            return builder.ToString();
        }

        public override string getXmlFormField(ComponentTable table)
        {
            Project project = Project.Current();
            // The label and description keys are built from the component name, the table's list
            // controller and the label after Helper.clearSpaces, all upper-cased. The description
            // key adds _DESC.
            string strLabelCode = string.Format("COM_{0}_FORM_{1}_{2}", project.getComName().ToUpper(), table.ListController.ToUpper(),
                Helper.clearSpaces(strLabel).ToUpper());
            string strLabelDescCode = string.Format("COM_{0}_FORM_{1}_{2}_DESC", project.getComName().ToUpper(), table.ListController.ToUpper(),
                Helper.clearSpaces(strLabel).ToUpper());

            StringBuilder builder = new StringBuilder();

            // With the HTML editor the field is an editor with no filter; otherwise it is a
            // textarea filtered as safehtml.
            builder.AppendFormat("\t\t<field name=\"{0}\" type=\"{3}\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n\t\t\tfilter=\"{4}\"\n", 
                strFieldName, strLabelCode, strLabelDescCode, this.blnUseHTMLEditor ? "editor" : "textarea",
                this.blnUseHTMLEditor ? "none" : "safehtml");
            builder.AppendFormat("\t\t\trows=\"{0}\" cols=\"{1}\"", intRows, intColumns);

            // The default value is XML-escaped so quotes or angle brackets in it cannot break the
            // attribute.
            builder.AppendFormat("\t\t\tdefault=\"{0}\"\n", Helper.xmlEscape(strDefaultValue));
            if (blnRequired)
                builder.Append("\t\t\trequired=\"true\"\n");
            if (blnReadOnly)
                builder.Append("\t\t\treadonly=\"true\" class=\"readonly\"\n");
            if (blnDisabled)
                builder.Append("\t\t\tdisabled=\"1\"\n");
            builder.Append("\t\t\t/>\n");

            return builder.ToString();
        }

        public override TableField.eEditPosition getFieldPosition(ComponentTable table)
        {
            // Fields that use the HTML editor are placed in the full-width bottom position, and all
            // others in the left position.
            return blnUseHTMLEditor? TableField.eEditPosition.Bottom: TableField.eEditPosition.Left;
        }
    }
}
