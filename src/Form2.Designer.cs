namespace echoload
{
    partial class Form2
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listPro = new System.Windows.Forms.ListBox();
            this.textConfig = new System.Windows.Forms.TextBox();
            this.BtnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择产品 :";
            // 
            // listPro
            // 
            this.listPro.FormattingEnabled = true;
            this.listPro.ItemHeight = 12;
            this.listPro.Location = new System.Drawing.Point(13, 35);
            this.listPro.Name = "listPro";
            this.listPro.Size = new System.Drawing.Size(134, 364);
            this.listPro.TabIndex = 1;
            this.listPro.SelectedIndexChanged += new System.EventHandler(this.listPro_SelectedIndexChanged);
            // 
            // textConfig
            // 
            this.textConfig.Location = new System.Drawing.Point(160, 12);
            this.textConfig.Multiline = true;
            this.textConfig.Name = "textConfig";
            this.textConfig.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textConfig.Size = new System.Drawing.Size(520, 387);
            this.textConfig.TabIndex = 2;
            this.textConfig.WordWrap = false;
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(601, 410);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(79, 29);
            this.BtnSave.TabIndex = 3;
            this.BtnSave.Text = "保存";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 450);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listPro);
            this.Controls.Add(this.textConfig);
            this.Controls.Add(this.BtnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "配置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listPro;
        private System.Windows.Forms.TextBox textConfig;
        private System.Windows.Forms.Button BtnSave;
    }
}
