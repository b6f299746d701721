/*
 * Describes a long text column: a MySQL TEXT column, a list cell that shows at most 100 characters
 * of the value, and an XML form field that is either an HTML editor or a plain textarea. The
 * Columns, Rows and UseHTMLEditor settings only affect the form field and, through UseHTMLEditor,
 * where the field sits in the edit view.
 */
using System;
using System.Text;
using JStudioBase.FieldTypes;
using JStudioBase;
namespace JStudio.FieldTypes
{
    partial class LongTextTableField:TableField
    {
        #region Member Variables
        /// <summary>
        /// Width and height written as the cols and rows attributes of the form field; no range is
        /// checked here.
        /// </summary>
        private int intColumns;
        private int intRows;
        /// <summary>
        /// Chooses between the editor and textarea form types, the filter applied to input, and the
        /// edit-view position.
        /// </summary>
        private bool blnUseHTMLEditor;
        #endregion

        #region Properties

        public int Columns
        {
            get { return intColumns; }
            set { intColumns = value; }
        }
	

        public int Rows
        {
            get { return intRows; }
            set { intRows = value; }
        }

        public bool UseHTMLEditor
        {
            get { return blnUseHTMLEditor; }
            set { blnUseHTMLEditor = value; }
        }

	        #endregion

        #region Public Methods
        public override string generateFieldSQL()
        {
            return string.Format("`{0}` TEXT {1} NULL",strFieldName, blnRequired?"NOT":"");
        }

        public override string getListColumnCellData(ComponentTable table)
        {
            
            StringBuilder sbText = new StringBuilder();

            sbText.Append("<?php\n");
            // The generated PHP cuts values longer than 100 characters with multibyte-aware
            // functions, so a 150-character text shows its first 100 characters followed by "...",
            // and then escapes the result for HTML output.
            sbText.AppendFormat("\t\t\t\t\t$text = $item->{0};\n", strFieldName);
            sbText.Append("\t\t\t\t\tif(mb_strlen($text) > 100)\n");
            sbText.Append("\t\t\t\t\t\t$text = mb_substr($text, 0, 100) . \"...\";\n");
            sbText.Append("\t\t\t\t\techo $this->escape($text); \n");
            sbText.Append("\t\t\t\t\t?>\n");

            return sbText.ToString();
        }

        public override string getXmlFormField(ComponentTable table)
        {
            
            Project prj=Project.Current();
            string strLangKey = string.Format("COM_{0}_FORM_{1}_{2}",
            prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());


            string strLangDescKey = string.Format("COM_{0}_FORM_{1}_{2}_DESC",
                prj.getComName().ToUpper(), table.ListController.ToUpper(), Helper.clearSpaces(this.strLabel).ToUpper());


            StringBuilder sbText = new StringBuilder();
            // An editor field gets filter none so its HTML markup is kept, while a textarea gets
            // safehtml.
            sbText.AppendFormat("\t\t<field name=\"{0}\" type=\"{3}\" label=\"{1}\"\n\t\t\tdescription=\"{2}\"\n\t\t\tfilter=\"{4}\"\n"
                , strFieldName
                , strLangKey
                , strLangDescKey,this.blnUseHTMLEditor?"editor":"textarea"
                ,this.blnUseHTMLEditor?"none":"safehtml");
            sbText.AppendFormat("\t\t\trows=\"{0}\" cols=\"{1}\"",this.intRows,this.intColumns);
            sbText.AppendFormat("\t\t\tdefault=\"{0}\"\n", Helper.xmlEscape(strDefaultValue));
            // Unlike the date fields, required is only written when it is true.
            if (blnRequired)
            {
                sbText.Append("\t\t\trequired=\"true\"\n");
            }
            if (blnReadOnly)
            {
                sbText.Append("\t\t\treadonly=\"true\" class=\"readonly\"\n");
            }
            if (blnDisabled)
            {
                sbText.Append("\t\t\tdisabled=\"1\"\n");
            }

            sbText.Append("\t\t\t/>\n");

            return sbText.ToString();
        }



        /// <summary>
        /// HTML editor fields are placed in the full-width Bottom position of the edit view. All other long
        /// text fields go in the Left position.
        /// </summary>
        public override eEditPosition getFieldPosition(ComponentTable table)
        {
            if (this.blnUseHTMLEditor)
                return eEditPosition.Bottom;
            return eEditPosition.Left;
        }

	#endregion
    }
}
