namespace JStudio
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmNewModule : Form
    {
        private IContainer components;

        public frmNewModule()
        {
            this.InitializeComponent();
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
            base.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(461, 251);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "frmNewModule";
            this.Text = "New Module";
            base.ResumeLayout(false);
        }
    }
}
