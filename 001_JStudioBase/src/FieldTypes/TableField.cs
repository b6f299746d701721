using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JStudioBase.FieldTypeDesigners;

namespace JStudioBase.FieldTypes
{
    /// <summary>
    /// Describes the field of a table.
    /// A field can be in a column in the master table or a table linked to the master
    /// table by a relation
    /// </summary>
    public class TableField : ICloneable
    {
        /// <summary>
        /// Use this to display the class
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return strFieldName;
        }

        public string CreatedVersion
        {
            get {
                // An unset version reads as "1.0" and is stored, so later reads and saves keep
                // that value.
                if( strCreatedVersion == ""  || strCreatedVersion == null )
                    strCreatedVersion = "1.0";
                return strCreatedVersion; 
            } 
            set { strCreatedVersion = value; }
        }
        public string ModifiedVersion
        {
            get {
                // Same rule as CreatedVersion: an empty or null value becomes "1.0" on first read.
                if( strModifiedVersion == ""  || strModifiedVersion == null )
                    strModifiedVersion = "1.0";
                return strModifiedVersion; 
            } 
            set { strModifiedVersion = value; }
        }

        /// <summary>
        /// If we need to create extra fields in the table, to support this field functionality
        /// For example a "upload document" field can need another field in the table to store the document path
        /// this method should return de sql to generate all the fields that are needed for the field
        /// It will be called when generating the sql code for all the fields. The sql will be include in a create
        /// table statement
        /// </summary>
        /// <returns></returns>
        public virtual string generateFieldSQL() { return ""; }

        /// <summary>
		/// Some field types may generate extra fields inside the table, for example a field type "upload document"
		/// requires an extra field to store the path. This method should return the sql to generate that fields.
		/// It land in the middle of a create table statatement
		/// </summary>
		/// <returns></returns>
        public virtual string generateFieldExtraInTableSql() { return ""; }

        /// <summary>
		/// Some field types may generate extra fields outside the table, for example a field type "user" should create a pivot table
		/// to link one element to several. This method should return the sql (other create tables) to generate that fields.
		/// It is executed outside creatye table statements
		/// </summary>
		/// <returns></returns>
        public virtual string generateFieldExtraOutOfTableSql(string strTable) { return ""; }

        /// <summary>
        /// This method should return the sql statatement to be inserted in a Select (for the list controller model) if the
        /// list controller model class needs to be modified to have a field in the query. Usually used when using relations.
        /// </summary>
        /// <returns></returns>
        public virtual string getSelectStatement(string strTable) 
        {
            // "a.*" pulls every column of the aliased main table, so a shown field needs no column
            // of its own; a hidden one adds nothing.
            if (blnShowInList)
                return "a.*";
            else
                return "";
        }

        /// <summary>
        /// This method should return the sql statatement to be inserted in a Select (for the list controller model) if the
        /// list controller model class needs to be modified to have a field in the query. Usually used when using relations.
        /// </summary>
        /// <param name="strSourceTable">A string that identify the component table that generate this field. Usually used to disambiguate when more
		/// than one table has a field with the same name;</param>
        /// <returns></returns>
        public virtual string getSelectFieldStatement(string strSourceTable) { return String.Format("a.{0}", strFieldName); }

        public virtual string getSearchFieldStatement(string strSourceTable) { return String.Format("a.{0}", strFieldName); }

        /// <summary>
        /// This method should return the sql statatement to be inserted in a Select (for the list controller model) if the
        /// list controller model class needs to be modified to have a field in the query. Usually used when using relations
        /// </summary>
        /// <returns></returns>
        public virtual string getFromStatement(string strTable)
        {
            // The main table is always aliased "a", which the "a." prefixes in the select and
            // search statements depend on.
            return String.Format("$query->from('`{0}` AS a');", strTable);
        }

        /// <summary>
		/// This method should return the string with the html to create a heading for this field in the list
		/// controller view
		/// </summary>
		/// <returns></returns>
        public virtual string getListColumnHeading( ComponentTable table, string strColumnTitle )
        {
            StringBuilder strBuff = new StringBuilder();

            strBuff.Append( "\t\t\t\t<th class='left'>\n" );
            // The sort key is the select expression, so a field that overrides
            // getSelectFieldStatement sorts by that same expression.
            strBuff.AppendFormat( "\t\t\t\t\t<?php echo JHtml::_('grid.sort',  '{0}', '{1}', $listDirn, $listOrder); ?>\n",
                strColumnTitle, getSelectFieldStatement( table.PhysicalName) );
            strBuff.Append( "\t\t\t\t</th>\n" );

            return strBuff.ToString();
        }

        /// <summary>
        /// This method should return the html to print a cell for each row for this field in the list generated
        /// from list controller view
        /// </summary>
        /// <param name="table">Owning table</param>
        /// <returns></returns>
        public virtual string getListColumnCellData(ComponentTable table) { return String.Format("<?php echo $this->escape($item->{0}); ?>", strFieldName); }

        /// <summary>
        /// This method should return the html to print a cell for each row for this field in the list generated
        /// from list controller view. Use the getListColumnCell to obtain the cell cothen and then wrap it
        /// in a link to create a link to edit the record
        /// </summary>
        /// <param name="table">Table wher this field is defined. Table edit link use this to specify wich form edit will be called</param>
        /// <returns></returns>
		public virtual string getListColumnCell( ComponentTable table, bool blnEditLink )
        {
            Project p = Project.Current();
            string strCellContent = getListColumnCellData(table);

            StringBuilder strBuff = new StringBuilder();

			strBuff.Append( "\t\t\t\t<td>\n" );
			if( blnEditLink )
			{
                strBuff.Append( "\t\t\t\t<?php if (isset($item->checked_out) && $item->checked_out) : ?>\n" );
                // The checked out icon uses the list controller as task prefix, while the edit
                // link below uses the form controller.
                strBuff.AppendFormat( "\t\t\t\t\t<?php echo JHtml::_('jgrid.checkedout', $i, $item->editor, $item->checked_out_time, '{0}.', $canCheckin); ?>\n", table.ListController.ToLower() );
                strBuff.Append( "\t\t\t\t<?php endif; ?>\n" );
                strBuff.Append( "\t\t\t\t<?php if ($canEdit) : ?>\n" );
                // Example: component "Shop" with form controller "Item" gives
                // option=com_shop&task=item.edit&id=.
                strBuff.AppendFormat( "\t\t\t\t\t<a href=\"<?php echo JRoute::_('index.php?option=com_{0}&task={1}.edit&id='.(int) $item->id); ?>\">\n", p.getComName().ToLower(), table.FormController.ToLower() );
                strBuff.Append( "\t\t\t\t\t" );
                // The cell content is written in both branches, so users without edit rights still
                // see the value, just unlinked.
                strBuff.Append( strCellContent );
                strBuff.Append( "</a>\n" );
                strBuff.Append( "\t\t\t\t<?php else : ?>\n" );
                strBuff.Append( "\t\t\t\t\t" );
                strBuff.Append( strCellContent );
                strBuff.Append( "\n" );
                strBuff.Append( "\t\t\t\t<?php endif; ?>\n" );
            }
			else
			{
				strBuff.Append( "\t\t\t\t" );
				strBuff.Append( strCellContent );
				strBuff.Append( "\n" );
			}

			strBuff.Append( "\t\t\t\t</td>\n" );

            return strBuff.ToString();
        }

        /// <summary>
        /// In lists views it can be a filter at top of the column in the list. This method should return the html to
        /// display the filter control, if any, or an empty string
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
		public virtual string getFilterControl( ComponentTable table )
		{
			return "";
		}

        public virtual string getRowIdHeader(ComponentTable table )
        {
            return "";
        }

        public virtual string getRowIdCell(ComponentTable table )
        {
            return "";
        }

        /// <summary>
        /// This method return an array of strings with the strings used by the field control
        /// </summary>
        /// <returns>Array of strings</returns>
        public virtual List<String> getMultiLanguageStrings() { return null; }

        /// <summary>
        /// Some fields require some code in the view constructor for initializations. For example the user control
        /// or the upload control. This method should return the string to be inserted in the view class.
        /// </summary>
        /// <returns></returns>
        public virtual string getViewInitializerCode() { return ""; }

        public virtual string renderInitializer( ComponentTable table ) { return ""; }

        public virtual string getPopulateState(ComponentTable table )
        {
            return "";
        }

        public virtual string getListQueryFilter( ComponentTable table )
        {
            return "";
        }

        /// <summary>
        /// This method must return the XML declaration for the field, to be include into the XML file
        /// for the form that uses it
        /// </summary>
        /// <returns></returns>
        public virtual string getXmlFormField( ComponentTable table )
        {
            return "";
        }

        public enum eEditPosition
        {
            Left = 0,
            Bottom
        }

        public virtual eEditPosition getFieldPosition( ComponentTable table ) { return eEditPosition.Left; }

        public enum eListPosition
        {
            Left = 0,
            Center,
            Right
        }

        public virtual eListPosition getListPosition(ComponentTable table ) { return eListPosition.Center; }

        public virtual string getBeforeSaveCode(ComponentTable table) { return ""; }

        public virtual string getAfterSaveCode(ComponentTable table) { return ""; }

        /// <summary>
        /// Not all the fields can serve as an edit link to the component to edit it. For example the description
        /// cannot. So this methdo can be overrided by a subclass to avoid link. See the note and paragraph types.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public virtual bool canHaveEditLink(ComponentTable table) { return true; }

        public virtual bool referencesTable(ComponentTable table) { return false; }

        public virtual string getUninstallScript(ComponentTable table) { return ""; }

        public virtual object Clone()
        {
            // Always builds a plain TableField, so subclasses with their own state must override
            // Clone; version fields are not copied and read back as "1.0".
            TableField clone = new TableField();
            clone.FieldName = this.strFieldName;
            clone.Label = this.strLabel;
            clone.Description = this.strDescription;
            clone.Required = this.blnRequired;
            clone.ReadOnly = this.blnReadOnly;
            clone.Disabled = this.blnDisabled;
            clone.DefaultValue = this.strDefaultValue;
            clone.ShowInForm = this.blnShowInForm;
            clone.ShowInList = this.blnShowInList;
            clone.UseInSearch = this.blnUseInSearch;
            clone.blnUseFilterControl = this.blnUseFilterControl;
            // The designer is shared with the original, not copied.
            clone.designer = this.designer;
			return clone;
        }

        /// <summary>
        /// Pieces of a view or form built by some field types; the base field adds nothing.
        /// </summary>
        public virtual string generateFieldSQLinView(ComponentTable table) { return ""; }
        public virtual string getEditLinksView(ComponentTable table) { return ""; }
        public virtual string getFormField(ComponentTable table) { return ""; }
        public virtual string getFullForm(ComponentTable table) { return ""; }

        /// <summary>
        /// The field name in camel case: underscores are dropped and the letter after each one is
        /// upper-cased, so "full_text" gives "fullText".
        /// </summary>
        public string getCamelCaseName()
        {
            return System.Text.RegularExpressions.Regex.Replace(strFieldName, "_+([a-zA-Z]?)", m => m.Groups[1].Value.ToUpper());
        }

        /// <summary>
        /// An special function. If the field manages lists of related table, this can declare the code for
        /// get the list from the data model, and can  declare in this way
        /// </summary>
        /// <returns></returns>
        public virtual string getListModelFunctionCode() { return ""; }

        protected string strFieldName;
        protected string strLabel;
        protected string strDescription;
        protected bool blnRequired;
        protected bool blnReadOnly;
        protected bool blnDisabled;
        protected string strDefaultValue;
        protected FieldTypeDesigner designer;
        protected bool blnShowInList;
        protected bool blnShowInForm;
        protected bool blnUseInSearch;
        protected bool blnUseFilterControl;

        protected string strCreatedVersion;
        protected string strModifiedVersion;

        public string FieldName { get { return strFieldName; } set { strFieldName = value; } }
        public string Label { get { return strLabel; } set { strLabel = value; } }
        public string Description { get { return strDescription; } set { strDescription = value; } }
        public string DefaultValue { get { return strDefaultValue; } set { strDefaultValue = value; } }
        public bool Required { get { return blnRequired; } set { blnRequired = value; } }
        public bool ReadOnly { get { return blnReadOnly; } set { blnReadOnly = value; } }
        public bool Disabled { get { return blnDisabled; } set { blnDisabled = value; } }
        public FieldTypeDesigner Designer { get { return designer; } set { designer = value; } }
        public bool ShowInList { get { return blnShowInList; } set { blnShowInList = value; } }
        public bool ShowInForm { get { return blnShowInForm; } set { blnShowInForm = value; } }
        public bool UseInSearch { get { return blnUseInSearch; } set { blnUseInSearch = value; } }
        public bool UseFilterControl { get { return blnUseFilterControl; } set { blnUseFilterControl = value; } }
    }
}
