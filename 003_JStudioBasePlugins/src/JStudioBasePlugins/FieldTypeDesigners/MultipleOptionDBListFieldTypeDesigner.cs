/*
 * Edits a multiple-option list field whose options come from a database table, using controls of a
 * shared designer form that it finds through FindControl. activateDesigner fills the table combo
 * from the list given to setTablesDef and subscribes the change handlers. Picking a table fills
 * both field combos with that table's fields, and picking a key or display field rewrites the
 * query box. readFieldData copies the form into a MultipleOptionDBListTableField and showFieldData
 * copies it back. saveToXml and readFromXml store the same four values as XML attributes.
 * deactivateDesigner hides the group and unsubscribes the handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBase;
using JStudioBase.DBDef;
using JStudioBasePlugins.FieldTypes;
using System.Xml;
using baseplugins;

namespace JStudioBasePlugins.FieldTypeDesigners
{
    public class MultipleOptionDBListFieldTypeDesigner : BuiltInFieldTypeDesigner, PluginFieldTypeDesigner
    {
        public MultipleOptionDBListFieldTypeDesigner() : base()
        {
        }

        /// <summary>
        /// Table definitions offered in cmbListTable. They are assigned by setTablesDef or the
        /// Tables property and iterated by fillTablesCombo.
        /// </summary>
        private List<TableDef> listPhysicalTables;
        internal List<TableDef> Tables
        {
            get { return listPhysicalTables; }
            set { listPhysicalTables = value; }
        }

        public override TableField createFieldData()
        {
            MultipleOptionDBListTableField fieldData = new MultipleOptionDBListTableField();
            // The new field keeps a reference back to the designer that created it.
            fieldData.Designer = this;
            return fieldData;
        }

        public override string getFieldDataTypeName()
        {
            return "MultipleOptionDBListTableField";
        }

        public override bool canHandleThisType(TableField field)
        {
            // Compares the full runtime type name, so only the exact type matches and a subclass
            // of MultipleOptionDBListTableField is not handled.
            return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.MultipleOptionDBListTableField";
        }

        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_MULTIPLE_OPTION_LIST_DB;
        }

        public override void activateDesigner()
        {
            // For this type the filter-control option is forced off and locked, while use in
            // search is switched on and left editable.
            CheckBox chkUseFilterControl = (CheckBox)this.FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                chkUseFilterControl.Checked = false;
                chkUseFilterControl.Enabled = false;
            }

            CheckBox chkUseInSearch = (CheckBox)this.FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                chkUseInSearch.Checked = true;
                chkUseInSearch.Enabled = true;
            }

            Control grbListDB = FindControl("grbListDB");
            if (grbListDB != null)
                grbListDB.Visible = true;

            // The handlers subscribed here are removed again in deactivateDesigner.
            fillTablesCombo();
        }

        /// <summary>
        /// Hiding the group and unsubscribing happen only when grbListDB is found. Each
        /// activateDesigner call adds every handler once more, so an activation without a matching
        /// deactivation makes each change run its handler twice.
        /// </summary>
        public override void deactivateDesigner()
        {
            Control grbListDB = FindControl("grbListDB");
            if (grbListDB != null)
            {
                grbListDB.Visible = false;
                ((ComboBox)FindControl("cmbListTable")).SelectedIndexChanged -= new EventHandler(cmbTableList_SelectedIndexChanged);
                ((ComboBox)FindControl("cmbListKeyField")).SelectedIndexChanged -= new EventHandler(cmbFieldList_SelectedIndexChanged);
                ((ComboBox)FindControl("cmbListDisplayField")).SelectedIndexChanged -= new EventHandler(cmbFieldList_SelectedIndexChanged);
            }
        }

        public override void readFieldData(TableField field)
        {
            ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");
            ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
            ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
            TextBox txtQuery = (TextBox)this.FindControl("txtQuery");

            // The checks run before the field is touched, so a missing key, display field or query
            // throws and leaves the field unchanged; the table name is not checked. Text is read
            // rather than SelectedItem, so a name typed into a combo is accepted as it stands.
            if (cmbListKeyField.Text.Trim() == "") throw (new Exception((ResourceStrings.TYPE_KEY_FIELD)));
            if (cmbListDisplayField.Text.Trim() == "") throw (new Exception((ResourceStrings.TYPE_DISPLAY_FIELD)));
            if (txtQuery.Text.Trim() == "") throw (new Exception((ResourceStrings.QUERY_IS_NOT_VALID)));

            MultipleOptionDBListTableField pfield = (MultipleOptionDBListTableField)field;
            pfield.KeyField = cmbListKeyField.Text;
            pfield.DisplayField = cmbListDisplayField.Text;
            pfield.Query = txtQuery.Text;
            pfield.Table = cmbListTable.Text;
        }

        public override void showFieldData(TableField field)
        {
            MultipleOptionDBListTableField pfield = (MultipleOptionDBListTableField)field;

            ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");
            ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
            ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
            TextBox txtQuery = (TextBox)this.FindControl("txtQuery");

            cmbListTable.Text = pfield.Table;
            cmbListKeyField.Text = pfield.KeyField;
            cmbListDisplayField.Text = pfield.DisplayField;
            txtQuery.Text = pfield.Query;
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field)
        {
            MultipleOptionDBListTableField pfield = (MultipleOptionDBListTableField)field;
            // These attribute names must match the ones readFromXml looks up.
            Helper.addAttribute(xmlDocument, xmlNode, "Table", pfield.Table);
            Helper.addAttribute(xmlDocument, xmlNode, "Key", pfield.KeyField);
            Helper.addAttribute(xmlDocument, xmlNode, "Display", pfield.DisplayField);
            Helper.addAttribute(xmlDocument, xmlNode, "Query", pfield.Query);
        }

        public override void readFromXml(XmlNode xmlNode, TableField field)
        {
            MultipleOptionDBListTableField pfield = (MultipleOptionDBListTableField)field;
            // A missing attribute reads as an empty string, so a node without it still loads.
            pfield.Table = Helper.getXmlNodeStringAttribute(xmlNode, "Table", "");
            pfield.KeyField = Helper.getXmlNodeStringAttribute(xmlNode, "Key", "");
            pfield.DisplayField = Helper.getXmlNodeStringAttribute(xmlNode, "Display", "");
            pfield.Query = Helper.getXmlNodeStringAttribute(xmlNode, "Query", "");
        }

        public override void setTablesDef(List<TableDef> listTablesDef)
        {
            listPhysicalTables = listTablesDef;
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_MULTIPLE_OPTION_LIST_DB;
        }

        #region Events

        private void fillTablesCombo()
        {
            try
            {
                ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");
                ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
                ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");

                // Clearing first keeps repeated activations from listing the tables twice.
                cmbListTable.Items.Clear();
                // The items are the TableDef objects themselves, which
                // cmbTableList_SelectedIndexChanged casts back from SelectedItem. setTablesDef has
                // to run before activateDesigner: if the list is null, this loop throws before the
                // handlers below are subscribed, and the catch hides it.
                foreach (TableDef tblDef in listPhysicalTables) cmbListTable.Items.Add(tblDef);

                cmbListTable.SelectedIndexChanged += new EventHandler(cmbTableList_SelectedIndexChanged);
                cmbListKeyField.SelectedIndexChanged += new EventHandler(cmbFieldList_SelectedIndexChanged);
                cmbListDisplayField.SelectedIndexChanged += new EventHandler(cmbFieldList_SelectedIndexChanged);
            }
            catch (Exception)
            {
            }
        }

        private void cmbTableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");

                // With nothing selected, the field combos keep their current items.
                if (cmbListTable.SelectedItem != null)
                {
                    TableDef tbl_def = (TableDef)cmbListTable.SelectedItem;

                    ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
                    ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");

                    // Both combos are cleared and then get the same FieldDef objects, so switching
                    // tables replaces the field choices rather than appending to them.
                    cmbListKeyField.Items.Clear();
                    cmbListDisplayField.Items.Clear();

                    foreach (FieldDef fld_def in tbl_def.Fields)
                    {
                        cmbListDisplayField.Items.Add(fld_def);
                        cmbListKeyField.Items.Add(fld_def);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shared by the key and display combos. Whichever one changes, the query is rebuilt from
        /// the texts of all three combos and overwrites anything typed into txtQuery.
        /// </summary>
        private void cmbFieldList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmbListTable = (ComboBox)FindControl("cmbListTable");
            ComboBox cmbListKeyField = (ComboBox)FindControl("cmbListKeyField");
            ComboBox cmbListDisplayField = (ComboBox)FindControl("cmbListDisplayField");
            TextBox txtQuery = (TextBox)FindControl("txtQuery");

            // Example: table items, key id and display name give SELECT id, name FROM items.
            string query = "SELECT " + cmbListKeyField.Text + ", " + cmbListDisplayField.Text + " FROM " + cmbListTable.Text;
            txtQuery.Text = query;
        }

        #endregion


    }
}
