/*
 * Lets the designer pick a foreign-key list: a source table, the key column and the display
 * column, plus the lookup query for a DBListTableField. activateDesigner shows the group box and
 * fills the table combo from listPhysicalTables, which setTablesDef or Tables must have set first.
 * Picking a table refills both column combos, and picking a column rewrites the query text.
 * readFieldData and showFieldData copy values between the controls and the field. saveToXml and
 * readFromXml store the same four values as XML attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using baseplugins;
using JStudioBase;
using JStudioBase.DBDef;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;

namespace JStudioBasePlugins.FieldTypeDesigners
{
    /// <summary>
    /// Finds every control by name through FindControl, so the host form must supply controls named
    /// cmbListTable, cmbListKeyField, cmbListDisplayField, txtQuery and grbListDB.
    /// </summary>
    public class DBListFieldTypeDesigner : BuiltInFieldTypeDesigner,PluginFieldTypeDesigner
    {
        /// <summary>
        /// Holds the list reference it was given, not a copy; fillTablesCombo reads it each time
        /// the designer is activated.
        /// </summary>
        private List<TableDef> listPhysicalTables;

        public DBListFieldTypeDesigner()
        : base()
        {
            listPhysicalTables = new List<TableDef>();
        }

        /// <summary>
        /// Links the new field back to this designer so the field can reach the designer that made
        /// it.
        /// </summary>
        public override TableField createFieldData()
        {
            DBListTableField tableField = new DBListTableField();
            tableField.Designer = this;
            return tableField;
        }

        public override String getFieldDataTypeName()
        {
            return "DBListTableField";
        }

        public override String ToString()
        {
            return ResourceStrings.FIELD_TYPE_LIST_DB;
        }

        /// <summary>
        /// Turns on and ticks the filter and search check boxes for this type, but only if those
        /// controls exist.
        /// </summary>
        public override void activateDesigner()
        {
            CheckBox chkUseFilterControl = (CheckBox)FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                chkUseFilterControl.Checked = true;
                chkUseFilterControl.Enabled = true;
            }
            CheckBox chkUseInSearch = (CheckBox)FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                chkUseInSearch.Checked = true;
                chkUseInSearch.Enabled = true;
            }
            Control control = FindControl("grbListDB");
            if (control != null)
            {
                control.Visible = true;
            }
            // The SelectedIndexChanged handlers added here are removed again in deactivateDesigner.
            fillTablesCombo();
        }

        /// <summary>
        /// Hides the group box and detaches the three combo handlers, but only when grbListDB is
        /// found.
        /// </summary>
        override public void deactivateDesigner()
        {
            Control control = FindControl("grbListDB");
            if (control != null)
            {
                control.Visible = false;
                ((ComboBox)FindControl("cmbListTable")).SelectedIndexChanged -= cmbTableList_SelectedIndexChanged;
                ((ComboBox)FindControl("cmbListKeyField")).SelectedIndexChanged -= cmbFieldList_SelectedIndexChanged;
                ((ComboBox)FindControl("cmbListDisplayField")).SelectedIndexChanged -= cmbFieldList_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// The key field, display field and query must each be non-blank after trimming, or it
        /// throws with its own resource message. The field is written only after all three checks
        /// pass, so a failed read leaves it unchanged.
        /// </summary>
        public override void readFieldData(TableField field)
        {
            ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");
            ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
            ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
            TextBox txtQuery = (TextBox)FindControl("txtQuery");
            if (cmbListKeyField.Text.Trim() == "")
            {
                throw new Exception(ResourceStrings.TYPE_KEY_FIELD);
            }
            if (cmbListDisplayField.Text.Trim() == "")
            {
                throw new Exception(ResourceStrings.TYPE_DISPLAY_FIELD);
            }
            if (txtQuery.Text.Trim() == "")
            {
                throw new Exception(ResourceStrings.QUERY_IS_NOT_VALID);
            }
            DBListTableField dbField = (DBListTableField)field;
            dbField.KeyField = cmbListKeyField.Text;
            dbField.DisplayField = cmbListDisplayField.Text;
            dbField.Query = txtQuery.Text;
            dbField.Table = cmbListTable.Text;
        }

        /// <summary>
        /// Sets the combos' Text directly, so saved names show even when the combo lists do not
        /// hold matching items.
        /// </summary>
        public override void showFieldData(TableField field)
        {
            DBListTableField dbField = (DBListTableField)field;
            ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");
            ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
            ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
            TextBox txtQuery = (TextBox)FindControl("txtQuery");
            cmbListTable.Text = dbField.Table;
            cmbListKeyField.Text = dbField.KeyField;
            cmbListDisplayField.Text = dbField.DisplayField;
            txtQuery.Text = dbField.Query;
        }

        /// <summary>
        /// Compares the runtime type name exactly, so a subclass of DBListTableField does not
        /// match.
        /// </summary>
        public override Boolean canHandleThisType(TableField field)
        {
            return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.DBListTableField";
        }

        /// <summary>
        /// Attribute names Table, Key, Display and Query must match the ones readFromXml reads.
        /// </summary>
        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field)
        {
            DBListTableField dbField = (DBListTableField)field;
            Helper.addAttribute(xmlDocument, xmlNode, "Table", dbField.Table);
            Helper.addAttribute(xmlDocument, xmlNode, "Key", dbField.KeyField);
            Helper.addAttribute(xmlDocument, xmlNode, "Display", dbField.DisplayField);
            Helper.addAttribute(xmlDocument, xmlNode, "Query", dbField.Query);
        }

        /// <summary>
        /// A missing attribute reads back as an empty string, not null.
        /// </summary>
        public override void readFromXml(XmlNode xmlNode, TableField field)
        {
            DBListTableField dbField = (DBListTableField)field;
            dbField.Table = Helper.getXmlNodeStringAttribute(xmlNode, "Table", "");
            dbField.KeyField = Helper.getXmlNodeStringAttribute(xmlNode, "Key", "");
            dbField.DisplayField = Helper.getXmlNodeStringAttribute(xmlNode, "Display", "");
            dbField.Query = Helper.getXmlNodeStringAttribute(xmlNode, "Query", "");
        }

        /// <summary>
        /// Replaces the table list; it takes effect at the next activateDesigner.
        /// </summary>
        public override void setTablesDef(List<TableDef> listTablesDef)
        {
            listPhysicalTables = listTablesDef;
        }

        internal List<TableDef> Tables
        {
            get => listPhysicalTables;
            set => listPhysicalTables = value;
        }

        public override String getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_FOREIGN_KEY;
        }

        /// <summary>
        /// Lists TableDef objects, so each combo entry shows the TableDef's ToString text. The
        /// handlers are added here and removed in deactivateDesigner. Any exception, such as a
        /// missing control, is caught and ignored, so activation still goes on.
        /// </summary>
        private void fillTablesCombo()
        {
            try
            {
                ComboBox cmbTables = (ComboBox)FindControl("cmbListTable");
                ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
                ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
                cmbTables.Items.Clear();
                foreach (TableDef tableDef in listPhysicalTables)
                {
                    cmbTables.Items.Add(tableDef);
                }
                cmbTables.SelectedIndexChanged += cmbTableList_SelectedIndexChanged;
                cmbListKeyField.SelectedIndexChanged += cmbFieldList_SelectedIndexChanged;
                cmbListDisplayField.SelectedIndexChanged += cmbFieldList_SelectedIndexChanged;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Clears both column combos and refills them with the same FieldDef objects from the
        /// chosen table, so any earlier key or display choice is lost. Exceptions are caught and
        /// ignored.
        /// </summary>
        private void cmbTableList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                ComboBox cmbTables = (ComboBox)FindControl("cmbListTable");
                if ((cmbTables.SelectedItem) != null)
                {
                    TableDef tableDef = (TableDef)cmbTables.SelectedItem;
                    ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
                    ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
                    cmbListKeyField.Items.Clear();
                    cmbListDisplayField.Items.Clear();
                    foreach (FieldDef fieldDef in tableDef.Fields)
                    {
                        cmbListDisplayField.Items.Add(fieldDef);
                        cmbListKeyField.Items.Add(fieldDef);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs when either column combo changes and replaces any hand-edited query in txtQuery.
        /// </summary>
        private void cmbFieldList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox cmbTables = (ComboBox)FindControl("cmbListTable");
            ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
            ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
            TextBox txtQuery = (TextBox)FindControl("txtQuery");
            // Example: key "id", display "name", table "#__cats" gives "SELECT id, name FROM
            // #__cats".
            String strQuery = "SELECT " + cmbListKeyField.Text + ", " + cmbListDisplayField.Text + " FROM " + cmbTables.Text;
            txtQuery.Text = strQuery;
        }
    }
}
