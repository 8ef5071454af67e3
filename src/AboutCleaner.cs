/*
 * Shows a fixed-size dialog naming the product and its version. The OK button is both the accept
 * and the cancel button, so Enter and Escape both close it with DialogResult.OK.
 */
using System.Windows.Forms;

namespace Cleaner.Handler
{
    /// <summary>
    /// About dialog: the product's name and version, and a button that closes it.
    /// </summary>
    internal sealed class AboutCleaner : Form
    {
        public AboutCleaner()
        {
            InitializeComponent();
            // This runs after InitializeComponent, because that is where labelProduct is created.
            this.labelProduct.Text = Application.ProductName + " " + Application.ProductVersion;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProduct = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProduct.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.TabIndex = 1;
            this.labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "&OK";
            // 
            // AboutCleaner
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutCleaner";
            this.ShowInTaskbar = false;
            this.Text = "About";
            this.ResumeLayout(false);

        }

        #endregion

        private Label labelProduct;
        private Button buttonOk;
    }
}
