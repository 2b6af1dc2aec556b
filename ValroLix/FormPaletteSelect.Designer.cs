namespace ValroLix
{
    partial class FormPaletteSelect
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
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ListBox_Palette = new ValroLix.PE_ListBox_Palette();
            this.SuspendLayout();
            // 
            // buttonLoad
            // 
            this.buttonLoad.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonLoad.Location = new System.Drawing.Point(83, 227);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 1;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(177, 227);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ListBox_Palette
            // 
            this.ListBox_Palette.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ListBox_Palette.FormattingEnabled = true;
            this.ListBox_Palette.Location = new System.Drawing.Point(12, 23);
            this.ListBox_Palette.Name = "ListBox_Palette";
            this.ListBox_Palette.Size = new System.Drawing.Size(310, 186);
            this.ListBox_Palette.TabIndex = 3;
            this.ListBox_Palette.DoubleClick += new System.EventHandler(this.ListBox_Palette_DoubleClick);
            // 
            // FormPaletteSelect
            // 
            this.AcceptButton = this.buttonLoad;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(334, 262);
            this.ControlBox = false;
            this.Controls.Add(this.ListBox_Palette);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormPaletteSelect";
            this.Text = "Select Palette";
            this.Load += new System.EventHandler(this.FormPaletteSelect_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonCancel;
        private PE_ListBox_Palette ListBox_Palette;
    }
}
