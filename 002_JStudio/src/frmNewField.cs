/*
 * Edits one table field in a dialog whose right-hand area changes with the chosen field type. On
 * load, every designer from FieldFactory gets the project tables, the table being edited and a
 * name-only list of table and field definitions, and is added to the type combo. Choosing a type
 * deactivates the previous designer and activates the new one. On OK the shared settings are
 * checked, the designer creates a fresh TableField, the common values are copied onto it and the
 * designer then reads its own controls into it. thisPointer is set both in the constructor and on
 * load, so it refers to the most recently constructed or loaded editor.
 */
namespace JStudio
{
    using JStudio.FieldTypeDesigners;
    using JStudioBase;
    using JStudioBase.DBDef;
    using JStudioBase.FieldTypeDesigners;
    using JStudioBase.FieldTypes;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// The field editor. It lists every field type designer (built-in and plugin), activates the
    /// chosen one, which shows its own group of controls (designers reach them by name or through
    /// thisPointer), and on OK builds a new field of that type: Field. The field being edited is
    /// never changed, so Cancel leaves it as it was. Set Project, Table (the table being edited)
    /// and, to edit, Field before showing it.
    /// </summary>
    internal class frmNewField : EditFieldForm
    {
        /// <summary>The open field editor, for the built-in designers.</summary>
        internal static frmNewField thisPointer;

        /// <summary>
        /// These are internal, so other code in the assembly can reach them directly; add also
        /// gives each control a Name equal to its field name, so it can be found by key in a
        /// Controls collection.
        /// </summary>
        internal CheckBox chkShowInForm, chkShowInList, chkUseInSearch, chkUseFilterControl, chkRequired, chkReadOnly, chkDisable;
        internal CheckBox chkHTMLEditor, chkImage, chkNumberUnsigned;
        internal NumericUpDown nudLongTextColumns, nudLongTextRows, nudWidth, nudHeight, nudNumberLength, nudNumberPrecision;
        /// <summary>
        /// Each group box is a hidden child of the form at the same rectangle (x 330, y 8, 300
        /// wide, 250 high), so the groups overlap and only a visible one is seen.
        /// </summary>
        internal GroupBox grbLongText, grbMedia, grbListDB, grbOptionList, grpMultipleOptionsList, grbFile, grpCustomFieldType, grbNumber;
        internal ComboBox cmbNumberType, cmbListTable, cmbListKeyField, cmbListDisplayField;
        internal TextBox txtQuery, txtOptions, txtDirectory, txtAllowedFileTypes;
        internal ListView lstOptions;
        private ComboBox cmbFieldType;
        private TextBox txtFieldName, txtLabel, txtDefault, txtDescription, txtOptionValue, txtOptionDisplay;
        private Label lblHint;
        /// <summary>
        /// The designer selected in cmbFieldType, or null until a type is chosen; OnLoad and
        /// btnOK_Click check for null.
        /// </summary>
        private FieldTypeDesigner designer;

        public frmNewField()
        {
            thisPointer = this;
            InitializeComponent();
        }

        public Project Project { get; set; }
        public ComponentTable Table { get; set; }
        public TableField Field { get; set; }

        /// <summary>
        /// Sets name, position and width, adds the control to parent and returns it typed as T, so
        /// each call can be assigned straight to a field.
        /// </summary>
        private T add<T>(Control parent, T control, string strName, int x, int y, int width) where T : Control
        {
            control.Name = strName;
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }

        private void label(Control parent, string strText, int x, int y)
        {
            // Shifted down 3 pixels so the label text lines up with an input placed at the same y.
            parent.Controls.Add(new Label { Text = strText, Location = new Point(x, y + 3), AutoSize = true });
        }

        private GroupBox group(string strName, string strText)
        {
            return add(this, new GroupBox { Text = strText, Height = 250, Visible = false }, strName, 330, 8, 300);
        }

        private NumericUpDown number(Control parent, string strName, string strLabel, int y, int max, int value)
        {
            label(parent, strLabel, 10, y);
            // The initializer sets Maximum before Value, so a default above 100, such as a
            // thumbnail size of 128 with a maximum of 4000, is accepted instead of being rejected
            // by the control's default maximum of 100.
            return add(parent, new NumericUpDown { Maximum = max, Value = value }, strName, 150, y, 80);
        }

        /// <summary>
        /// Builds the whole layout in code: shared fields on the left, the type groups over the
        /// right-hand area, OK and Cancel at the bottom. The option Add button ignores a value that
        /// is empty after trimming, stores the value as the item text and the display text as its
        /// first subitem, then clears both boxes. OK has no DialogResult, so the dialog closes only
        /// when btnOK_Click sets one.
        /// </summary>
        private void InitializeComponent()
        {
            label(this, "Field &type:", 10, 12);
            cmbFieldType = add(this, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmbFieldType", 100, 12, 220);
            cmbFieldType.SelectedIndexChanged += new EventHandler(cmbFieldType_SelectedIndexChanged);
            label(this, "Field &name:", 10, 40);
            txtFieldName = add(this, new TextBox(), "txtFieldName", 100, 40, 220);
            label(this, "&Label:", 10, 68);
            txtLabel = add(this, new TextBox(), "txtLabel", 100, 68, 220);
            label(this, "De&fault value:", 10, 96);
            txtDefault = add(this, new TextBox(), "txtDefault", 100, 96, 220);
            label(this, "&Description:", 10, 124);
            txtDescription = add(this, new TextBox { Multiline = true, Height = 40 }, "txtDescription", 100, 124, 220);
            chkShowInForm = add(this, new CheckBox { Text = "Show in form", Checked = true }, "chkShowInForm", 10, 172, 150);
            chkShowInList = add(this, new CheckBox { Text = "Show in list", Checked = true }, "chkShowInList", 170, 172, 150);
            chkUseInSearch = add(this, new CheckBox { Text = "Use in search" }, "chkUseInSearch", 10, 196, 150);
            chkUseFilterControl = add(this, new CheckBox { Text = "Use filter control" }, "chkUseFilterControl", 170, 196, 150);
            chkRequired = add(this, new CheckBox { Text = "Required" }, "chkRequired", 10, 220, 150);
            chkReadOnly = add(this, new CheckBox { Text = "Read only" }, "chkReadOnly", 170, 220, 150);
            chkDisable = add(this, new CheckBox { Text = "Disabled" }, "chkDisable", 10, 244, 150);
            lblHint = add(this, new Label { Height = 60, ForeColor = SystemColors.GrayText }, "lblHint", 10, 270, 620);

            grbLongText = group("grbLongText", "Long text");
            nudLongTextColumns = number(grbLongText, "nudLongTextColumns", "Columns:", 24, 1000, 80);
            nudLongTextRows = number(grbLongText, "nudLongTextRows", "Rows:", 52, 1000, 10);
            chkHTMLEditor = add(grbLongText, new CheckBox { Text = "Use the HTML editor" }, "chkHTMLEditor", 10, 80, 200);

            grbMedia = group("grbMedia", "Media");
            add(grbMedia, new Label { Text = "An image chosen in Joomla's media manager.", Height = 40 }, "lblMedia", 10, 24, 280);

            grbListDB = group("grbListDB", "List from a table");
            label(grbListDB, "Table:", 10, 24);
            cmbListTable = add(grbListDB, new ComboBox(), "cmbListTable", 110, 24, 180);
            label(grbListDB, "Key field:", 10, 52);
            cmbListKeyField = add(grbListDB, new ComboBox(), "cmbListKeyField", 110, 52, 180);
            label(grbListDB, "Display field:", 10, 80);
            cmbListDisplayField = add(grbListDB, new ComboBox(), "cmbListDisplayField", 110, 80, 180);
            label(grbListDB, "Query:", 10, 108);
            txtQuery = add(grbListDB, new TextBox { Multiline = true, Height = 60 }, "txtQuery", 110, 108, 180);

            grbOptionList = group("grbOptionList", "Options");
            lstOptions = add(grbOptionList, new ListView { View = View.Details, FullRowSelect = true, Height = 150 }, "lstOptions", 10, 20, 280);
            lstOptions.Columns.Add(ResourceStrings.TYPE_VALUE, 110);
            lstOptions.Columns.Add(ResourceStrings.TYPE_DISPLAY, 150);
            txtOptionValue = add(grbOptionList, new TextBox(), "txtOptionValue", 10, 178, 90);
            txtOptionDisplay = add(grbOptionList, new TextBox(), "txtOptionDisplay", 105, 178, 185);
            Button btnAddOption = add(grbOptionList, new Button { Text = "Add" }, "btnAddOption", 130, 208, 75);
            Button btnRemoveOption = add(grbOptionList, new Button { Text = "Remove" }, "btnRemoveOption", 215, 208, 75);
            btnAddOption.Click += delegate
            {
                if (txtOptionValue.Text.Trim() != "")
                {
                    lstOptions.Items.Add(txtOptionValue.Text.Trim()).SubItems.Add(txtOptionDisplay.Text.Trim());
                    txtOptionValue.Text = txtOptionDisplay.Text = "";
                }
            };
            btnRemoveOption.Click += delegate
            {
                foreach (ListViewItem item in lstOptions.SelectedItems) lstOptions.Items.Remove(item);
            };

            grpMultipleOptionsList = group("grpMultipleOptionsList", "Options (one per line)");
            txtOptions = add(grpMultipleOptionsList, new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Height = 215 }, "txtOptions", 10, 22, 280);

            grbFile = group("grbFile", "File");
            label(grbFile, "Directory:", 10, 24);
            txtDirectory = add(grbFile, new TextBox(), "txtDirectory", 150, 24, 140);
            label(grbFile, "Allowed types:", 10, 52);
            txtAllowedFileTypes = add(grbFile, new TextBox(), "txtAllowedFileTypes", 150, 52, 140);
            chkImage = add(grbFile, new CheckBox { Text = "Image (with a thumbnail)" }, "chkImage", 10, 80, 250);
            nudWidth = number(grbFile, "nudWidth", "Thumbnail width:", 108, 4000, 128);
            nudHeight = number(grbFile, "nudHeight", "Thumbnail height:", 136, 4000, 128);

            grpCustomFieldType = group("grpCustomFieldType", "");

            grbNumber = group("grbNumber", "Number");
            label(grbNumber, "Type:", 10, 24);
            cmbNumberType = add(grbNumber, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmbNumberType", 150, 24, 140);
            nudNumberLength = number(grbNumber, "nudNumberLength", "Length:", 52, 255, 11);
            nudNumberPrecision = number(grbNumber, "nudNumberPrecision", "Precision:", 80, 30, 2);
            chkNumberUnsigned = add(grbNumber, new CheckBox { Text = "Unsigned" }, "chkNumberUnsigned", 10, 108, 150);

            Button btnOK = add(this, new Button { Text = "OK" }, "btnOK", 470, 340, 75);
            Button btnCancel = add(this, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel }, "btnCancel", 555, 340, 75);
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(642, 375);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The designers are prepared once the form is open, since they reach its controls through
        /// the open forms; with a field to edit, its designer is chosen and shows its data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set again so thisPointer refers to this instance even if another editor was
            // constructed after it.
            thisPointer = this;
            Text = Field == null ? ResourceStrings.NEW_FIELD : ResourceStrings.EDIT_FIELD;
            // A copy of the project's tables, with Table appended when the list does not contain
            // it, as with the working copy that frmNewTable passes in.
            List<ComponentTable> tables = new List<ComponentTable>(Project.Tables);
            if (!tables.Contains(Table))
            {
                tables.Add(Table);
            }
            // Definitions carry names only: each table's PhysicalName and its fields' FieldName
            // values.
            List<TableDef> tablesDef = new List<TableDef>();
            foreach (ComponentTable table in tables)
            {
                TableDef tableDef = new TableDef { Name = table.PhysicalName };
                foreach (TableField field in table.Fields)
                {
                    tableDef.Fields.Add(new FieldDef { Name = field.FieldName });
                }
                tablesDef.Add(tableDef);
            }
            foreach (FieldTypeDesigner fieldDesigner in FieldFactory.getDesigners())
            {
                // setComponentTables receives Project.Tables itself, while the definitions passed
                // to setTablesDef include the appended table.
                fieldDesigner.setComponentTables(Project.Tables);
                fieldDesigner.setCurrentTable(Table);
                fieldDesigner.setTablesDef(tablesDef);
                cmbFieldType.Items.Add(fieldDesigner);
                // When several designers can handle the field, the last match stays selected.
                // Setting SelectedItem raises SelectedIndexChanged, which activates the designer
                // before the field's values are copied in below.
                if (Field != null && fieldDesigner.canHandleThisType(Field))
                {
                    cmbFieldType.SelectedItem = fieldDesigner;
                }
            }
            if (Field != null)
            {
                txtFieldName.Text = Field.FieldName;
                txtLabel.Text = Field.Label;
                txtDefault.Text = Field.DefaultValue;
                txtDescription.Text = Field.Description;
                chkShowInForm.Checked = Field.ShowInForm;
                chkShowInList.Checked = Field.ShowInList;
                chkUseInSearch.Checked = Field.UseInSearch;
                chkUseFilterControl.Checked = Field.UseFilterControl;
                chkRequired.Checked = Field.Required;
                chkReadOnly.Checked = Field.ReadOnly;
                chkDisable.Checked = Field.Disabled;
                // designer is set here only if a matching designer was found above, so only then
                // are the type-specific controls filled.
                if (designer != null)
                {
                    designer.showFieldData(Field);
                }
            }
        }

        /// <summary>
        /// The old designer hides its controls, the shared options are enabled again (designers
        /// only disable them), and the new designer shows its own.
        /// </summary>
        private void cmbFieldType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (designer != null)
            {
                designer.deactivateDesigner();
            }
            foreach (CheckBox chk in new CheckBox[] { chkShowInForm, chkShowInList, chkUseInSearch, chkUseFilterControl, chkRequired, chkReadOnly, chkDisable })
            {
                chk.Enabled = true;
            }
            // The cast holds because OnLoad adds only FieldTypeDesigner objects to the combo.
            designer = (FieldTypeDesigner) cmbFieldType.SelectedItem;
            designer.activateDesigner();
            lblHint.Text = designer.getTypeHint();
            // During OnLoad the selection happens while the name box is still blank, so a default
            // name goes in and is then overwritten by Field's name.
            if (txtFieldName.Text.Trim() == "")
            {
                txtFieldName.Text = designer.getDefaultFieldName();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strName = txtFieldName.Text.Trim();
            string strError = null;
            // Checks run in order and only the first failure is shown: no type, a name that is not
            // one or more word characters (e.g. "first name" fails on the space), a label that is
            // empty after Helper.clearSpaces, and then a duplicate name.
            if (designer == null)
                strError = ResourceStrings.SELECT_FIELD_TYPE;
            else if (!new Regex(@"^\w+$").IsMatch(strName))
                strError = ResourceStrings.TYPE_FIELD_NAME;
            else if (Helper.clearSpaces(txtLabel.Text) == "")
                strError = ResourceStrings.TYPE_FIELD_LABEL;
            else
            {
                foreach (TableField field in Table.Fields)
                {
                    // The comparison ignores case and runs over every field in Table; the field
                    // being edited is skipped by reference, so it may keep its own name.
                    if (field != Field && field.FieldName.ToLower() == strName.ToLower())
                        strError = ResourceStrings.DUPLICATE_FIELD_NAME;
                }
            }
            if (strError != null)
            {
                MessageBox.Show(strError, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TableField newField = designer.createFieldData();
            // Name and label are stored trimmed, while the default value and description keep
            // their text exactly as typed.
            newField.FieldName = strName;
            newField.Label = txtLabel.Text.Trim();
            newField.DefaultValue = txtDefault.Text;
            newField.Description = txtDescription.Text;
            newField.ShowInForm = chkShowInForm.Checked;
            newField.ShowInList = chkShowInList.Checked;
            newField.UseInSearch = chkUseInSearch.Checked;
            newField.UseFilterControl = chkUseFilterControl.Checked;
            newField.Required = chkRequired.Checked;
            newField.ReadOnly = chkReadOnly.Checked;
            newField.Disabled = chkDisable.Checked;
            try
            {
                // The designer reads its own data last; it refuses input by throwing a message.
                designer.readFieldData(newField);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Field is replaced only after every check and readFieldData have passed; setting
            // DialogResult closes the modal dialog.
            Field = newField;
            DialogResult = DialogResult.OK;
        }
    }
}
