/*
 * Edits a table definition through a working copy, editTable. OnLoad creates the copy new or
 * clones Table. The field buttons add, edit, delete and reorder its Fields and redraw the list
 * through fillFields, and each field is edited in a modal frmNewField that is given editTable. On
 * OK, check validates everything; the values are then written into Table, or into editTable for a
 * new table, the field list is handed over and the table is marked as not generated.
 */
namespace JStudio
{
    using JStudioBase;
    using JStudioBase.FieldTypes;
    using System;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Designs a table: its names, storage engine, controllers and ordered fields. Without a Table
    /// it makes a new one (Table after OK); with one it edits a copy, and only OK writes the copy
    /// back into the same Table object. Set Project and TableSuffix (the component name, for the
    /// default physical name "#__&lt;suffix&gt;_&lt;table&gt;") before showing it.
    /// </summary>
    internal class frmNewTable : Form
    {
        private TextBox txtTableName, txtPhysicalName, txtFormController, txtListController;
        private ComboBox cmbEngine;
        private ListView lvwFields;
        private ComponentTable editTable;
        /// <summary>
        /// True once a key is pressed in the physical name box, or when an existing table is
        /// loaded; after that, changes to the table name no longer rewrite the physical name.
        /// </summary>
        private bool blnPhysicalNameTyped;

        public frmNewTable()
        {
            InitializeComponent();
        }

        public ComponentTable Table { get; set; }
        public Project Project { get; set; }
        public string TableSuffix { get; set; }

        /// <summary>
        /// Enum.GetValues lists the engines sorted by value, and OnLoad uses the engine's integer
        /// value as the combo index, so the two match when the values run 0, 1, 2 and so on. The
        /// generated physical name is #__, the lowercased TableSuffix, an underscore, then the
        /// lowercased result of Generator.makeSafeFileName on the table name. A double-click on the
        /// list edits a field, and deleting a field clears the selection.
        /// </summary>
        private void InitializeComponent()
        {
            Controls.Add(new Label { Text = "Table &name:", Location = new Point(10, 15), AutoSize = true });
            txtTableName = new TextBox { Location = new Point(120, 12), Width = 200 };
            Controls.Add(new Label { Text = "&Physical name:", Location = new Point(10, 43), AutoSize = true });
            txtPhysicalName = new TextBox { Location = new Point(120, 40), Width = 200 };
            Controls.Add(new Label { Text = "&Engine:", Location = new Point(10, 71), AutoSize = true });
            cmbEngine = new ComboBox { Location = new Point(120, 68), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (ComponentTable.eStorageEngine engine in Enum.GetValues(typeof(ComponentTable.eStorageEngine)))
            {
                cmbEngine.Items.Add(new ComponentTable.StorageEngine(engine));
            }
            Controls.Add(new Label { Text = "&Form controller:", Location = new Point(340, 15), AutoSize = true });
            txtFormController = new TextBox { Location = new Point(450, 12), Width = 160 };
            Controls.Add(new Label { Text = "&List controller:", Location = new Point(340, 43), AutoSize = true });
            txtListController = new TextBox { Location = new Point(450, 40), Width = 160 };
            txtTableName.TextChanged += delegate
            {
                if (!blnPhysicalNameTyped)
                {
                    txtPhysicalName.Text = string.Format("#__{0}_{1}", TableSuffix.ToLower(), Generator.makeSafeFileName(txtTableName.Text).ToLower());
                }
            };
            txtPhysicalName.KeyPress += delegate { blnPhysicalNameTyped = true; };

            lvwFields = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Location = new Point(10, 100), Size = new Size(510, 250) };
            lvwFields.Columns.Add("Name", 130);
            lvwFields.Columns.Add("Label", 130);
            lvwFields.Columns.Add("Type", 110);
            lvwFields.Columns.Add(ResourceStrings.SHOW_IN_FORM, 65);
            lvwFields.Columns.Add(ResourceStrings.SHOW_IN_LIST, 65);
            lvwFields.DoubleClick += new EventHandler(btnEditField_Click);
            Controls.AddRange(new Control[] { txtTableName, txtPhysicalName, cmbEngine, txtFormController, txtListController, lvwFields });
            addButton("&Add field...", 100, new EventHandler(btnAddField_Click));
            addButton("&Edit field...", 130, new EventHandler(btnEditField_Click));
            addButton("&Delete field", 160, delegate { if (selectedIndex() >= 0) { editTable.Fields.RemoveAt(selectedIndex()); fillFields(-1); } });
            addButton("Move &up", 200, delegate { moveField(-1); });
            addButton("Move do&wn", 230, delegate { moveField(1); });

            Button btnOK = new Button { Text = "OK", Location = new Point(454, 365) };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(535, 365), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(622, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void addButton(string strText, int y, EventHandler click)
        {
            Button btn = new Button { Text = strText, Location = new Point(530, y), Width = 80 };
            btn.Click += click;
            Controls.Add(btn);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Table == null ? ResourceStrings.NEW_TABLE : ResourceStrings.EDIT_TABLE;
            // An existing table is cloned so that field edits do not touch Table before OK.
            editTable = Table == null ? new ComponentTable() : (ComponentTable) Table.Clone();
            // Setting the name raises TextChanged, which lowercases TableSuffix, so TableSuffix
            // must be set before the form loads.
            txtTableName.Text = editTable.TableName;
            if (Table != null)
            {
                // The name set above has already generated a physical name; for an existing table
                // the flag is set and the stored name replaces the generated one.
                blnPhysicalNameTyped = true;
                txtPhysicalName.Text = editTable.PhysicalName;
            }
            cmbEngine.SelectedIndex = (int) editTable.Engine;
            txtFormController.Text = editTable.FormController;
            txtListController.Text = editTable.ListController;
            fillFields(-1);
        }

        private int selectedIndex()
        {
            // -1 when nothing is selected; MultiSelect is off, so there is at most one selected
            // index.
            return lvwFields.SelectedIndices.Count > 0 ? lvwFields.SelectedIndices[0] : -1;
        }

        /// <summary>
        /// Rebuilds every row from editTable.Fields and selects iSelect only if it is in range, so
        /// -1 leaves the list with nothing selected.
        /// </summary>
        private void fillFields(int iSelect)
        {
            lvwFields.Items.Clear();
            foreach (TableField field in editTable.Fields)
            {
                lvwFields.Items.Add(new ListViewItem(new string[] { field.FieldName, field.Label, field.Designer.ToString(),
                    field.ShowInForm ? ResourceStrings.YES : ResourceStrings.NO, field.ShowInList ? ResourceStrings.YES : ResourceStrings.NO }));
            }
            if (iSelect >= 0 && iSelect < lvwFields.Items.Count)
            {
                lvwFields.Items[iSelect].Selected = true;
            }
        }

        private void moveField(int iOffset)
        {
            int i = selectedIndex();
            // The field moves only when its target index stays in range; for example, moving the
            // first field up (0 + -1) does nothing.
            if (i >= 0 && i + iOffset >= 0 && i + iOffset < editTable.Fields.Count)
            {
                TableField field = editTable.Fields[i];
                editTable.Fields.RemoveAt(i);
                // After RemoveAt, inserting at i + iOffset places the field exactly one position
                // up or down.
                editTable.Fields.Insert(i + iOffset, field);
                fillFields(i + iOffset);
            }
        }

        /// <summary>
        /// The field dialog sees the table as it stands in this dialog, so names can be checked
        /// against the other fields.
        /// </summary>
        private TableField editField(TableField field)
        {
            // The names are copied first because frmNewField builds its table definitions from
            // editTable's PhysicalName.
            editTable.TableName = txtTableName.Text.Trim();
            editTable.PhysicalName = txtPhysicalName.Text.Trim();
            using (frmNewField frm = new frmNewField())
            {
                frm.Project = Project;
                frm.Table = editTable;
                frm.Field = field;
                // Returns null on Cancel, so callers leave the list unchanged.
                return frm.ShowDialog(this) == DialogResult.OK ? frm.Field : null;
            }
        }

        private void btnAddField_Click(object sender, EventArgs e)
        {
            TableField field = editField(null);
            if (field != null)
            {
                editTable.Fields.Add(field);
                fillFields(editTable.Fields.Count - 1);
            }
        }

        private void btnEditField_Click(object sender, EventArgs e)
        {
            int i = selectedIndex();
            // With no selection, no dialog opens.
            TableField field = i >= 0 ? editField(editTable.Fields[i]) : null;
            if (field != null)
            {
                // The editor returns a new object, which replaces the old field at the same
                // position.
                editTable.Fields[i] = field;
                fillFields(i);
            }
        }

        /// <summary>
        /// The message for the first setting that is missing or wrong, or null.
        /// </summary>
        private string check()
        {
            Regex word = new Regex(@"^\w+$");
            // A locked existing table is refused before any other check.
            if (Table != null && Table.Locked)
                return ResourceStrings.TABLE_IS_LOCKED;
            if (txtTableName.Text.Trim() == "")
                return ResourceStrings.TYPE_A_NAME_FOR_THE_TABLE;
            // An optional #__ followed by one or more word characters, e.g. #__shop_items or
            // items; a dash or a space fails.
            if (!new Regex(@"^(#__)?\w+$").IsMatch(txtPhysicalName.Text.Trim()))
                return ResourceStrings.TYPE_A_VALID_PHYSICAL_NAME;
            if (cmbEngine.SelectedIndex < 0)
                return ResourceStrings.YOU_MUST_SELECT_AN_STORAGE_ENGINE;
            if (!word.IsMatch(txtFormController.Text.Trim()))
                return ResourceStrings.TYPE_FORM_CONTROLLER;
            if (!word.IsMatch(txtListController.Text.Trim()))
                return ResourceStrings.TYPE_LIST_CONTROLLER;
            // The comparison ignores case, so Item and item count as the same controller.
            if (txtFormController.Text.Trim().ToLower() == txtListController.Text.Trim().ToLower())
                return ResourceStrings.ERROR_FORM_CONTROLLER_AND_LIST_CONTROLLER_CANT_BE_THE_SAME;
            if (editTable.Fields.Count == 0)
                return ResourceStrings.THERE_ARE_NO_FIELDS;
            bool blnIdentifier = false;
            // Every pair of fields is compared, and the first case-insensitive name match returns
            // at once. An identifier field is one whose designer reports IdentifierTableField, and
            // at least one is required.
            foreach (TableField field in editTable.Fields)
            {
                blnIdentifier = blnIdentifier || field.Designer.getFieldDataTypeName() == "IdentifierTableField";
                foreach (TableField other in editTable.Fields)
                {
                    if (other != field && other.FieldName.ToLower() == field.FieldName.ToLower())
                        return ResourceStrings.DUPLICATE_FIELD_NAME;
                }
            }
            return blnIdentifier ? null : ResourceStrings.THERE_IS_NO_IDENTIFIER_FIELD;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strError = check();
            if (strError != null)
            {
                MessageBox.Show(strError, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An existing table is updated in place, so other references to it see the changes;
            // for a new table the working copy itself becomes Table.
            ComponentTable table = Table ?? editTable;
            table.TableName = txtTableName.Text.Trim();
            table.PhysicalName = txtPhysicalName.Text.Trim();
            table.Engine = ((ComponentTable.StorageEngine) cmbEngine.SelectedItem).Engine;
            table.FormController = txtFormController.Text.Trim();
            table.ListController = txtListController.Text.Trim();
            // The working copy's list object is assigned itself, not a copy.
            table.Fields = editTable.Fields;
            // A changed table needs its code generated again.
            table.Generated = false;
            Table = table;
            DialogResult = DialogResult.OK;
        }
    }
}
