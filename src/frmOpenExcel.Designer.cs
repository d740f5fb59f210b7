namespace voucher
{
    partial class frmOpenExcel
    {
        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.btnOk = new FA.Form.Control.FAButton();
            this.faButton1 = new FA.Form.Control.FAButton();
            this.cmdOpen = new FA.Form.Control.FAButton();
            this.cboSheetName = new System.Windows.Forms.ComboBox();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtFileName = new FA.Form.Control.FATextBox();
            this.cboVersion_name = new System.Windows.Forms.ComboBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(436, 106);
            this.faGroupBox1.TabIndex = 5;
            this.faGroupBox1.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(5, 110);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 7;
            this.btnOk.Tag = "";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // faButton1
            // 
            this.faButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.faButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faButton1.Location = new System.Drawing.Point(99, 110);
            this.faButton1.Name = "faButton1";
            this.faButton1.Size = new System.Drawing.Size(88, 24);
            this.faButton1.TabIndex = 8;
            this.faButton1.Tag = "";
            this.faButton1.Text = "&Hủy";
            // 
            // cmdOpen
            // 
            this.cmdOpen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdOpen.Location = new System.Drawing.Point(355, 42);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(30, 21);
            this.cmdOpen.TabIndex = 2;
            this.cmdOpen.Text = "...";
            this.cmdOpen.UseVisualStyleBackColor = true;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cboSheetName
            // 
            this.cboSheetName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cboSheetName.FormattingEnabled = true;
            this.cboSheetName.Location = new System.Drawing.Point(90, 65);
            this.cboSheetName.Name = "cboSheetName";
            this.cboSheetName.Size = new System.Drawing.Size(180, 21);
            this.cboSheetName.TabIndex = 3;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(13, 69);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 262;
            this.faLabel3.Tag = null;
            this.faLabel3.Value = "Chọn sheet";
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(13, 46);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 260;
            this.faLabel2.Tag = null;
            this.faLabel2.Value = "Chọn file";
            // 
            // txtFileName
            // 
            this.txtFileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtFileName.Items = null;
            this.txtFileName.Location = new System.Drawing.Point(90, 42);
            this.txtFileName.MaxLength = 0;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.OldValue = null;
            this.txtFileName.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtFileName.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtFileName.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtFileName.Size = new System.Drawing.Size(263, 20);
            this.txtFileName.TabIndex = 1;
            this.txtFileName.Tag = null;
            // 
            // cboVersion_name
            // 
            this.cboVersion_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cboVersion_name.FormattingEnabled = true;
            this.cboVersion_name.Location = new System.Drawing.Point(90, 18);
            this.cboVersion_name.Name = "cboVersion_name";
            this.cboVersion_name.Size = new System.Drawing.Size(180, 21);
            this.cboVersion_name.TabIndex = 0;
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(13, 21);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 265;
            this.faLabel1.Tag = null;
            this.faLabel1.Value = "Phiên bản";
            // 
            // frmOpenExcel
            // 
            this.ClientSize = new System.Drawing.Size(453, 140);
            this.Controls.Add(this.faLabel1);
            this.Controls.Add(this.cboVersion_name);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.cboSheetName);
            this.Controls.Add(this.faLabel3);
            this.Controls.Add(this.faLabel2);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.faButton1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.faGroupBox1);
            this.Name = "frmOpenExcel";
            this.Text = "Open file";
            this.Load += new System.EventHandler(this.frmOpenExcel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private FA.Form.Control.FAButton btnOk;
        private System.Windows.Forms.ComboBox cboSheetName;
        private FA.Form.Control.FAButton cmdOpen;
        private FA.Form.Control.FAButton faButton1;
        private FA.Form.Control.FAGroupBox faGroupBox1;
        private FA.Form.Control.FALabel faLabel2;
        private FA.Form.Control.FALabel faLabel3;
        private System.Windows.Forms.ComboBox cboVersion_name;
        private FA.Form.Control.FALabel faLabel1;
        private FA.Form.Control.FATextBox txtFileName;
    }
}
