namespace SelroVo
{
    partial class FormWelcome
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelSteps = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSteps
            // 
            this.labelSteps.Location = new System.Drawing.Point(12, 12);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.Size = new System.Drawing.Size(410, 170);
            this.labelSteps.TabIndex = 0;
            this.labelSteps.Text = "Welcome to the Pixel Editor.\n\nFirst steps:\n\n"
                + "1. Tools > Manage Previews: make a preview and give it props, each a matrix of pixels with its position and size.\n\n"
                + "2. File > Open: open a sequence (.lms or .las) and choose its preview.\n\n"
                + "3. Click a prop in the left preview, add its row with Sequence > Prop Views > Add, "
                + "double-click the row to add an effect, and press Play.";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(347, 190);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 225);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelSteps);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWelcome";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Welcome";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelSteps;
        private System.Windows.Forms.Button buttonClose;
    }
}
