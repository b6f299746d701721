/*
 * A dialog that asks for a model name and whether the model is back-end or front-end. The name is
 * checked against ^\w+$ in two places. On validation the check shows or clears an error icon; on
 * OK a failing name shows a message box and leaves the dialog open. Only a passing OK copies the
 * trimmed name and the radio choice into ModelName and BackEnd and sets DialogResult to OK. Cancel
 * closes the dialog without changing them.
 */
namespace JStudio
{
    using JStudioBase;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class frmNewModel : Form
    {
        private bool blnBackEnd;
        private Button btnCancel;
        private Button btnOK;
        private IContainer components;
        private ErrorProvider errorProvider;
        private GroupBox groupBox1;
        private Label label1;
        private RadioButton radBackend;
        private RadioButton radFrontEnd;
        private string strModelName;
        private TextBox txtModelName;

        public frmNewModel()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Regex regex = new Regex(@"^\w+$");
            if (!regex.IsMatch(this.txtModelName.Text))
            {
                // The text comes from the virtual NameMessage, so a derived dialog can change the
                // wording while keeping the same check.
                MessageBox.Show(this.NameMessage, ResourceStrings.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                this.strModelName = this.txtModelName.Text.Trim();
                this.blnBackEnd = this.radBackend.Checked;
                // Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
                base.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.txtModelName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.radFrontEnd = new RadioButton();
            this.radBackend = new RadioButton();
            this.errorProvider = new ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Model &Name:";
            this.txtModelName.Location = new Point(90, 14);
            this.txtModelName.Name = "txtModelName";
            this.txtModelName.Size = new Size(161, 20);
            this.txtModelName.TabIndex = 1;
            this.txtModelName.Validating += new CancelEventHandler(this.txtModelName_Validating);
            this.btnOK.Location = new Point(170, 42);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(170, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 27);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.radFrontEnd);
            this.groupBox1.Controls.Add(this.radBackend);
            this.groupBox1.Location = new Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(106, 84);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.radFrontEnd.AutoSize = true;
            this.radFrontEnd.Location = new Point(16, 50);
            this.radFrontEnd.Name = "radFrontEnd";
            this.radFrontEnd.Size = new Size(70, 17);
            this.radFrontEnd.TabIndex = 5;
            this.radFrontEnd.Text = "Front-end";
            this.radFrontEnd.UseVisualStyleBackColor = true;
            this.radBackend.AutoSize = true;
            this.radBackend.Checked = true;
            this.radBackend.Location = new Point(16, 19);
            this.radBackend.Name = "radBackend";
            this.radBackend.Size = new Size(71, 17);
            this.radBackend.TabIndex = 4;
            this.radBackend.TabStop = true;
            this.radBackend.Text = "Back-end";
            this.radBackend.UseVisualStyleBackColor = true;
            this.errorProvider.ContainerControl = this;
            base.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            this.ClientSize = new Size(266, 143);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.txtModelName);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MinimizeBox = false;
            base.Name = "frmNewModel";
            base.ShowInTaskbar = false;
            this.Text = "New Model";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.errorProvider).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void txtModelName_Validating(object sender, CancelEventArgs e)
        {
            Regex regex = new Regex(@"^\w+$");
            if (!regex.IsMatch(this.txtModelName.Text))
            {
                // Validating only marks the box and does not set e.Cancel, so focus can still
                // leave while the name is invalid.
                this.errorProvider.SetError(this.txtModelName, this.NameMessage);
            }
            else
            {
                this.errorProvider.SetError(this.txtModelName, "");
            }
        }

        /// <summary>
        /// The message shown when the typed name is not valid.
        /// </summary>
        protected virtual string NameMessage
        {
            get
            {
                return ResourceStrings.TYPE_NAME_OF_MODEL;
            }
        }

        public bool BackEnd
        {
            get
            {
                return this.blnBackEnd;
            }
            set
            {
                this.blnBackEnd = value;
            }
        }

        public string ModelName
        {
            get
            {
                return this.strModelName;
            }
            set
            {
                this.strModelName = value;
            }
        }
    }
}
