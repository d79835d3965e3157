namespace ReduceDupDir
{
    partial class FormDeleteList
    {
        /// <summary>
        ///  必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        ///  デザイナー サポートに必要なメソッドです。このメソッドの内容を
        ///  コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxDeleteFiles = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxLanguage = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(12, 12);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 1;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(429, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(102, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close(Save)";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // textBoxDeleteFiles
            // 
            this.textBoxDeleteFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeleteFiles.Location = new System.Drawing.Point(12, 41);
            this.textBoxDeleteFiles.Multiline = true;
            this.textBoxDeleteFiles.Name = "textBoxDeleteFiles";
            this.textBoxDeleteFiles.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxDeleteFiles.Size = new System.Drawing.Size(600, 388);
            this.textBoxDeleteFiles.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(537, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // checkBoxLanguage
            // 
            this.checkBoxLanguage.AutoSize = true;
            this.checkBoxLanguage.Enabled = false;
            this.checkBoxLanguage.Location = new System.Drawing.Point(351, 16);
            this.checkBoxLanguage.Name = "checkBoxLanguage";
            this.checkBoxLanguage.Size = new System.Drawing.Size(72, 16);
            this.checkBoxLanguage.TabIndex = 5;
            this.checkBoxLanguage.Text = "言語変更";
            this.checkBoxLanguage.UseVisualStyleBackColor = true;
            this.checkBoxLanguage.CheckedChanged += new System.EventHandler(this.CheckBoxLanguage_CheckedChanged);
            // 
            // FormDeleteList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.checkBoxLanguage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxDeleteFiles);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonClear);
            this.Name = "FormDeleteList";
            this.Text = "Delete File Name List";
            this.Load += new System.EventHandler(this.FormDeleteList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxDeleteFiles;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxLanguage;
    }
}
