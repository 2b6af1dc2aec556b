namespace SelroVo
{
    partial class FormEffectSettings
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
            this.labelEffect = new System.Windows.Forms.Label();
            this.comboBoxEffect = new System.Windows.Forms.ComboBox();
            this.panelParms = new System.Windows.Forms.Panel();
            this.labelPreview = new System.Windows.Forms.Label();
            this.comboBoxPreview = new System.Windows.Forms.ComboBox();
            this.labelProp = new System.Windows.Forms.Label();
            this.comboBoxProp = new System.Windows.Forms.ComboBox();
            this.glControl = new OpenTK.GLControl();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelEffect
            // 
            this.labelEffect.AutoSize = true;
            this.labelEffect.Location = new System.Drawing.Point(12, 15);
            this.labelEffect.Name = "labelEffect";
            this.labelEffect.Size = new System.Drawing.Size(35, 13);
            this.labelEffect.TabIndex = 0;
            this.labelEffect.Text = "Effect";
            // 
            // comboBoxEffect
            // 
            this.comboBoxEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEffect.Location = new System.Drawing.Point(60, 12);
            this.comboBoxEffect.Name = "comboBoxEffect";
            this.comboBoxEffect.Size = new System.Drawing.Size(252, 21);
            this.comboBoxEffect.TabIndex = 1;
            this.comboBoxEffect.SelectedIndexChanged += new System.EventHandler(this.comboBoxEffect_SelectedIndexChanged);
            // 
            // panelParms
            // 
            this.panelParms.AutoScroll = true;
            this.panelParms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParms.Location = new System.Drawing.Point(12, 42);
            this.panelParms.Name = "panelParms";
            this.panelParms.Size = new System.Drawing.Size(400, 330);
            this.panelParms.TabIndex = 2;
            // 
            // labelPreview
            // 
            this.labelPreview.AutoSize = true;
            this.labelPreview.Location = new System.Drawing.Point(424, 15);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(45, 13);
            this.labelPreview.TabIndex = 3;
            this.labelPreview.Text = "Preview";
            // 
            // comboBoxPreview
            // 
            this.comboBoxPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreview.Location = new System.Drawing.Point(476, 12);
            this.comboBoxPreview.Name = "comboBoxPreview";
            this.comboBoxPreview.Size = new System.Drawing.Size(232, 21);
            this.comboBoxPreview.TabIndex = 4;
            this.comboBoxPreview.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreview_SelectedIndexChanged);
            // 
            // labelProp
            // 
            this.labelProp.AutoSize = true;
            this.labelProp.Location = new System.Drawing.Point(424, 45);
            this.labelProp.Name = "labelProp";
            this.labelProp.Size = new System.Drawing.Size(29, 13);
            this.labelProp.TabIndex = 5;
            this.labelProp.Text = "Prop";
            // 
            // comboBoxProp
            // 
            this.comboBoxProp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProp.Location = new System.Drawing.Point(476, 42);
            this.comboBoxProp.Name = "comboBoxProp";
            this.comboBoxProp.Size = new System.Drawing.Size(232, 21);
            this.comboBoxProp.TabIndex = 6;
            this.comboBoxProp.SelectedIndexChanged += new System.EventHandler(this.comboBoxProp_SelectedIndexChanged);
            // 
            // glControl
            // 
            this.glControl.BackColor = System.Drawing.Color.Black;
            this.glControl.Location = new System.Drawing.Point(424, 72);
            this.glControl.Name = "glControl";
            this.glControl.Size = new System.Drawing.Size(284, 220);
            this.glControl.TabIndex = 7;
            this.glControl.VSync = false;
            this.glControl.Load += new System.EventHandler(this.glControl_Load);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(424, 300);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(284, 72);
            this.labelInfo.TabIndex = 8;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(552, 384);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(633, 384);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormEffectSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 419);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.glControl);
            this.Controls.Add(this.comboBoxProp);
            this.Controls.Add(this.labelProp);
            this.Controls.Add(this.comboBoxPreview);
            this.Controls.Add(this.labelPreview);
            this.Controls.Add(this.panelParms);
            this.Controls.Add(this.comboBoxEffect);
            this.Controls.Add(this.labelEffect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEffectSettings";
            this.SaveLocationID = "FormEffectSettings";
            this.Text = "Effect Generator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEffectSettings_FormClosed);
            this.VisibleChanged += new System.EventHandler(this.FormEffectSettings_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelEffect;
        private System.Windows.Forms.ComboBox comboBoxEffect;
        private System.Windows.Forms.Panel panelParms;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.ComboBox comboBoxPreview;
        private System.Windows.Forms.Label labelProp;
        private System.Windows.Forms.ComboBox comboBoxProp;
        private OpenTK.GLControl glControl;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
