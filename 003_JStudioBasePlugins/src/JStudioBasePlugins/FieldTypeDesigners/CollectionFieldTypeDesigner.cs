/*
 * Designs fields that link a record to child items held in another table. Activation locks the
 * shared option checkboxes, then builds a table combo and a parent-field combo inside
 * grpCustomFieldType. Picking a table refills the field combo through
 * cmbTable_SelectedIndexChanged. readFieldData and showFieldData move the chosen table and the
 * parent field's name between those combos and a CollectionTableField, and saveToXml and
 * readFromXml persist them as the Table and ParentField attributes. The combos exist only between
 * activateDesigner and deactivateDesigner, so reading or showing data outside that window finds no
 * controls and does nothing.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using baseplugins;

using JStudioBase;
using JStudioBase.FieldTypeDesigners;
using JStudioBase.FieldTypes;
using JStudioBasePlugins.FieldTypes;

namespace JStudioBasePlugins.FieldTypeDesigners
{
    public class CollectionFieldTypeDesigner : CommonFieldTypeDesigner, PluginFieldTypeDesigner
    {
        public override string ToString()
        {
            return ResourceStrings.FIELD_TYPE_COLLECTION;
        }

        public override TableField createFieldData()
        {
            CollectionTableField field = new CollectionTableField();
            field.Designer = this;
            return field;
        }

        public override string getFieldDataTypeName()
        {
            return "CollectionTableField";
        }

        public override bool canHandleThisType(TableField field)
        {
            // Compares the exact type name, so subclasses of CollectionTableField are not claimed.
            // containsReferenceField, by contrast, also accepts subclasses.
            return field.GetType().ToString() == "JStudioBasePlugins.FieldTypes.CollectionTableField";
        }

        public override void activateDesigner()
        {
            // Every shared option is unchecked and disabled except Show in list, which is forced
            // on and disabled. The dialog therefore leaves a collection field listed but unable to
            // be filtered, searched, shown in the form, required, read-only or disabled.
            CheckBox chkUseFilterControl = (CheckBox)FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                chkUseFilterControl.Checked = false;
                chkUseFilterControl.Enabled = false;
            }
            CheckBox chkUseInSearch = (CheckBox)FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                chkUseInSearch.Checked = false;
                chkUseInSearch.Enabled = false;
            }
            CheckBox chkShowInForm = (CheckBox)FindControl("chkShowInForm");
            if (chkShowInForm != null)
            {
                chkShowInForm.Checked = false;
                chkShowInForm.Enabled = false;
            }
            CheckBox chkShowInList = (CheckBox)FindControl("chkShowInList");
            if (chkShowInList != null)
            {
                chkShowInList.Checked = true;
                chkShowInList.Enabled = false;
            }
            CheckBox chkRequired = (CheckBox)FindControl("chkRequired");
            if (chkRequired != null)
            {
                chkRequired.Checked = false;
                chkRequired.Enabled = false;
            }
            CheckBox chkReadOnly = (CheckBox)FindControl("chkReadOnly");
            if (chkReadOnly != null)
            {
                chkReadOnly.Checked = false;
                chkReadOnly.Enabled = false;
            }
            CheckBox chkDisable = (CheckBox)FindControl("chkDisable");
            if (chkDisable != null)
            {
                chkDisable.Checked = false;
                chkDisable.Enabled = false;
            }


            // The child controls are built here on every activation and disposed again in
            // deactivateDesigner; skipping that would leave duplicate controls with the same names
            // in the group.
            Control grpCustomFieldType = FindControl("grpCustomFieldType");
            if (grpCustomFieldType != null)
            {
                Label lblCollectionTable = new Label();
                lblCollectionTable.Name = "lblCollectionTable";
                lblCollectionTable.Left = 20;
                lblCollectionTable.Top = 20;
                lblCollectionTable.Width = 60;
                lblCollectionTable.Text = ResourceStrings.COLLECTION_TABLE;

                grpCustomFieldType.Controls.Add(lblCollectionTable);

                ComboBox cmbTables = new ComboBox();
                cmbTables.Name = "cmbTables";
                cmbTables.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbTables.Left = 100;
                cmbTables.Top = 20;
                cmbTables.Width = 150;

                // Only tables holding at least one DBListTableField-type field are offered,
                // because the parent field must be chosen from such fields. A table without one
                // never appears, and an empty listTables leaves the combo empty.
                foreach (ComponentTable listTable in this.listTables)
                    if (containsReferenceField(listTable))
                        cmbTables.Items.Add(listTable);

                // cmbFields starts empty and is filled only when a table gets selected, either by
                // the user or by showFieldData.
                cmbTables.SelectedIndexChanged += new EventHandler(cmbTable_SelectedIndexChanged);

                grpCustomFieldType.Controls.Add(cmbTables);

                Label lblReferenceToParentField = new Label();
                lblReferenceToParentField.Name = "lblReferenceToParentField";
                lblReferenceToParentField.Left = 20;
                lblReferenceToParentField.Top = 45;
                lblReferenceToParentField.Width = 70;
                lblReferenceToParentField.Text = ResourceStrings.REFERENCE_TO_PARENT_FIELD;
                lblReferenceToParentField.Height = 50;

                grpCustomFieldType.Controls.Add(lblReferenceToParentField);

                ComboBox cmbFields = new ComboBox();
                cmbFields.Name = "cmbFields";
                cmbFields.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbFields.Left = 100;
                cmbFields.Top = 45;
                cmbFields.Width = 150;

                grpCustomFieldType.Controls.Add(cmbFields);

                // The group is made visible only when it was found; deactivateDesigner hides it
                // again.
                grpCustomFieldType.Visible = true;
            }
        }

        public override void deactivateDesigner()
        {
            // Restores the settings other field types expect: all options enabled, Show in form
            // and Show in list ticked, and the rest unticked.
            CheckBox chkUseFilterControl = (CheckBox)FindControl("chkUseFilterControl");
            if (chkUseFilterControl != null)
            {
                chkUseFilterControl.Checked = false;
                chkUseFilterControl.Enabled = true;
            }
            CheckBox chkUseInSearch = (CheckBox)FindControl("chkUseInSearch");
            if (chkUseInSearch != null)
            {
                chkUseInSearch.Checked = false;
                chkUseInSearch.Enabled = true;
            }
            CheckBox chkShowInForm = (CheckBox)FindControl("chkShowInForm");
            if (chkShowInForm != null)
            {
                chkShowInForm.Checked = true;
                chkShowInForm.Enabled = true;
            }
            CheckBox chkShowInList = (CheckBox)FindControl("chkShowInList");
            if (chkShowInList != null)
            {
                chkShowInList.Checked = true;
                chkShowInList.Enabled = true;
            }
            CheckBox chkRequired = (CheckBox)FindControl("chkRequired");
            if (chkRequired != null)
            {
                chkRequired.Checked = false;
                chkRequired.Enabled = true;
            }
            CheckBox chkReadOnly = (CheckBox)FindControl("chkReadOnly");
            if (chkReadOnly != null)
            {
                chkReadOnly.Checked = false;
                chkReadOnly.Enabled = true;
            }
            CheckBox chkDisable = (CheckBox)FindControl("chkDisable");
            if (chkDisable != null)
            {
                chkDisable.Checked = false;
                chkDisable.Enabled = true;
            }

            GroupBox grpCustomFieldType = (GroupBox)FindControl("grpCustomFieldType");
            if (grpCustomFieldType != null)
            {
                // The controls built in activateDesigner are disposed, which also releases the
                // table combo's handler.
                while (grpCustomFieldType.Controls.Count > 0)
                    grpCustomFieldType.Controls[0].Dispose();
                // Disposing each child removes it from the collection, which is what lets the loop
                // above end; Clear then finds nothing left.
                grpCustomFieldType.Controls.Clear();
                grpCustomFieldType.Visible = false;
            }
        }

        public override void readFieldData(TableField field)
        {
            // Both combos exist only while the designer is active. If either is missing, nothing
            // is read and the field keeps its values.
            ComboBox cmbTable = (ComboBox)FindControl("cmbTables");
            ComboBox cmbFields = (ComboBox)FindControl("cmbFields");

            if (cmbTable != null && cmbFields != null)
            {
                // Both checks throw with a localised message before anything is written, so a
                // missing table or parent field leaves the field unchanged.
                ComponentTable table = (ComponentTable)cmbTable.SelectedItem;
                if (table == null)
                    throw new Exception(ResourceStrings.SELECT_TABLE_FOR_COLLECTION_ITEMS);
                
                DBListTableField parentField = (DBListTableField)cmbFields.SelectedItem;
                if (parentField == null)
                    throw new Exception(ResourceStrings.SELECT_THE_PARENT_FIELD);
                
                CollectionTableField collectionField = (CollectionTableField)field;

                collectionField.ItemsType = table;
                // The table is kept as an object but the parent field only by name, which is what
                // showFieldData matches against and saveToXml writes.
                collectionField.ParentKeyField = parentField.FieldName;
            }
        }

        public override void showFieldData(TableField field)
        {
            ComboBox cmbTable = (ComboBox)FindControl("cmbTables");
            ComboBox cmbFields = (ComboBox)FindControl("cmbFields");

            if (cmbTable != null && cmbFields != null)
            {
                // Setting SelectedItem raises SelectedIndexChanged when the selection changes,
                // which refills cmbFields from the table's reference fields before the loop below
                // searches them. If that table was already selected, no refill happens and the
                // existing list is searched.
                cmbTable.SelectedItem = ((CollectionTableField)field).ItemsType;
                // Picks the field by name. With duplicate names the last match wins; with no match
                // the field combo keeps its current selection.
                foreach (object item in cmbFields.Items)
                {
                    TableField tableField = (TableField)item;
                    if (tableField.FieldName == ((CollectionTableField)field).ParentKeyField)
                        cmbFields.SelectedItem = tableField;
                }
            }
        }

        public override void saveToXml(XmlDocument xmlDocument, XmlNode xmlNode, TableField field)
        {
            CollectionTableField collectionField = (CollectionTableField) field;
            ComponentTable itemsTable = collectionField.ItemsType;
            // A field with no table yet is saved with an empty Table attribute rather than
            // failing.
            Helper.addAttribute(xmlDocument, xmlNode, "Table", itemsTable != null ? itemsTable.TableName : "");
            Helper.addAttribute(xmlDocument, xmlNode, "ParentField", collectionField.ParentKeyField);
        }

        public override void readFromXml(XmlNode xmlNode, TableField field)
        {
            CollectionTableField collectionField = (CollectionTableField)field;
            // Only a non-empty name is stored, and only as ItemsTypeName, so an empty attribute
            // leaves any earlier table setting untouched. The name is not turned into a table
            // object here.
            string itemsTable = Helper.getXmlNodeStringAttribute(xmlNode, "Table", "");
            if (itemsTable != "")
                collectionField.ItemsTypeName = itemsTable;
            collectionField.ParentKeyField = Helper.getXmlNodeStringAttribute(xmlNode, "ParentField", "");
        }

        public override string getTypeHint()
        {
            return ResourceStrings.TYPE_HINT_LINK_TO_CHILD_ITEMS;
        }

        private bool containsReferenceField(ComponentTable table)
        {
            // IsAssignableFrom lets fields of DBListTableField subclasses count too. The loop
            // returns on the first match and yields false for a table with no fields.
            foreach (TableField field in table.Fields)
                if (typeof(DBListTableField).IsAssignableFrom(field.GetType()))
                    return true;
            return false;
        }

        /// <summary>
        /// Refills the parent-field combo with the newly selected table's reference fields, using
        /// the same test as containsReferenceField.
        /// </summary>
        private void cmbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception is swallowed, so a failure partway leaves the field combo holding only
            // the fields added so far.
            try
            {

                ComboBox cmbTables = (ComboBox)FindControl("cmbTables");
                ComboBox cmbFields = (ComboBox)FindControl("cmbFields");

                if (cmbTables != null && cmbFields != null)
                {
                    ComponentTable table = (ComponentTable)cmbTables.SelectedItem;

                    if (table != null)
                    {
                        // Clearing first keeps fields from the previously selected table out of
                        // the list. A null selection skips this step, leaving the old list in
                        // place.
                        cmbFields.Items.Clear();

                        foreach (TableField field in table.Fields)
                            if (typeof(DBListTableField).IsAssignableFrom(field.GetType()))
                                cmbFields.Items.Add(field);
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
