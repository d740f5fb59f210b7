#pragma warning disable 1591

namespace voucher
{
    using System;

    public partial class frmDataFilterPD1 : FA.Form.Control.FAForm
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.txtSo_ct = new FA.Form.Control.FATextBoxPadL();
            this.btnOk = new FA.Form.Control.FAButton();
            this.lblNgay_ct1_loc = new FA.Form.Control.FALabel();
            this.lblSo_dh_loc = new FA.Form.Control.FALabel();
            this.txtNgay_Ct2 = new FA.Form.Control.FADateTime();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtMa_kh = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            ((System.ComponentModel.ISupportInitialize)this.txtNgay_Ct1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtSo_ct).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblNgay_ct1_loc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblSo_dh_loc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtNgay_Ct2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtMa_dvcs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.faLabel24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblTen_dvcs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtMa_kh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.faLabel1).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(428, 118);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.AttachInGrid = false;
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = (C1.Win.C1Input.FormatTypeEnum)18;
            this.txtNgay_Ct1.Location = new System.Drawing.Point(122, 34);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 2;
            this.txtNgay_Ct1.Tag = null;
            this.txtNgay_Ct1.VisibleButtons = (C1.Win.C1Input.DropDownControlButtonFlags)2;
            // 
            // txtSo_ct
            // 
            this.txtSo_ct.AttachInGrid = false;
            this.txtSo_ct.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSo_ct.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct.Items = null;
            this.txtSo_ct.Location = new System.Drawing.Point(122, 58);
            this.txtSo_ct.MaxLength = 0;
            this.txtSo_ct.Name = "txtSo_ct";
            this.txtSo_ct.OldValue = null;
            this.txtSo_ct.PostValidation.Validation = (C1.Win.C1Input.PostValidationTypeEnum)1;
            this.txtSo_ct.PreValidation.Inherit = (C1.Win.C1Input.PreValidationInheritFlags)224;
            this.txtSo_ct.PreValidation.Validation = (C1.Win.C1Input.PreValidationTypeEnum)1;
            this.txtSo_ct.Size = new System.Drawing.Size(85, 20);
            this.txtSo_ct.TabIndex = 4;
            this.txtSo_ct.Tag = null;
            this.txtSo_ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_ct.TrimStart = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(8, 122);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 6;
            this.btnOk.Tag = "#L=116#";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblNgay_ct1_loc
            // 
            this.lblNgay_ct1_loc.AutoSize = true;
            this.lblNgay_ct1_loc.Location = new System.Drawing.Point(13, 36);
            this.lblNgay_ct1_loc.Name = "lblNgay_ct1_loc";
            this.lblNgay_ct1_loc.Size = new System.Drawing.Size(83, 13);
            this.lblNgay_ct1_loc.TabIndex = 59;
            this.lblNgay_ct1_loc.Tag = null;
            this.lblNgay_ct1_loc.Value = "Từ ngày";
            // 
            // lblSo_dh_loc
            // 
            this.lblSo_dh_loc.AutoSize = true;
            this.lblSo_dh_loc.Location = new System.Drawing.Point(13, 59);
            this.lblSo_dh_loc.Name = "lblSo_dh_loc";
            this.lblSo_dh_loc.Size = new System.Drawing.Size(68, 13);
            this.lblSo_dh_loc.TabIndex = 60;
            this.lblSo_dh_loc.Tag = null;
            this.lblSo_dh_loc.Value = "Số CT";
            // 
            // txtNgay_Ct2
            // 
            this.txtNgay_Ct2.AttachInGrid = false;
            this.txtNgay_Ct2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct2.EmptyAsNull = true;
            this.txtNgay_Ct2.FormatType = (C1.Win.C1Input.FormatTypeEnum)18;
            this.txtNgay_Ct2.Location = new System.Drawing.Point(213, 34);
            this.txtNgay_Ct2.Name = "txtNgay_Ct2";
            this.txtNgay_Ct2.OldValue = null;
            this.txtNgay_Ct2.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct2.TabIndex = 3;
            this.txtNgay_Ct2.Tag = null;
            this.txtNgay_Ct2.VisibleButtons = (C1.Win.C1Input.DropDownControlButtonFlags)2;
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(122, 10);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = (C1.Win.C1Input.PostValidationTypeEnum)1;
            this.txtMa_dvcs.PreValidation.Inherit = (C1.Win.C1Input.PreValidationInheritFlags)224;
            this.txtMa_dvcs.PreValidation.Validation = (C1.Win.C1Input.PreValidationTypeEnum)1;
            this.txtMa_dvcs.Size = new System.Drawing.Size(85, 20);
            this.txtMa_dvcs.TabIndex = 1;
            this.txtMa_dvcs.Tag = "Master# AND ma_dvcs LIKE \'%{0}%\'#";
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(13, 14);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(54, 13);
            this.faLabel24.TabIndex = 172;
            this.faLabel24.Tag = null;
            this.faLabel24.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(210, 14);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 171;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtMa_kh
            // 
            this.txtMa_kh.AttachInGrid = false;
            this.txtMa_kh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_kh.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_kh.Items = null;
            this.txtMa_kh.Location = new System.Drawing.Point(122, 82);
            this.txtMa_kh.MaxLength = 0;
            this.txtMa_kh.Name = "txtMa_kh";
            this.txtMa_kh.OldValue = null;
            this.txtMa_kh.PostValidation.Validation = (C1.Win.C1Input.PostValidationTypeEnum)1;
            this.txtMa_kh.PreValidation.Inherit = (C1.Win.C1Input.PreValidationInheritFlags)224;
            this.txtMa_kh.PreValidation.Validation = (C1.Win.C1Input.PreValidationTypeEnum)1;
            this.txtMa_kh.Size = new System.Drawing.Size(85, 20);
            this.txtMa_kh.TabIndex = 5;
            this.txtMa_kh.Tag = null;
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(13, 86);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 175;
            this.faLabel1.Tag = null;
            this.faLabel1.Value = "Mã khách hàng";
            // 
            // frmDataFilterPD1
            // 
            this.ClientSize = new System.Drawing.Size(436, 158);
            this.Controls.Add(this.txtMa_kh);
            this.Controls.Add(this.faLabel1);
            this.Controls.Add(this.txtMa_dvcs);
            this.Controls.Add(this.faLabel24);
            this.Controls.Add(this.lblTen_dvcs);
            this.Controls.Add(this.txtNgay_Ct2);
            this.Controls.Add(this.lblNgay_ct1_loc);
            this.Controls.Add(this.lblSo_dh_loc);
            this.Controls.Add(this.txtNgay_Ct1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtSo_ct);
            this.Controls.Add(this.faGroupBox1);
            this.Name = "frmDataFilterPD1";
            this.Load += new System.EventHandler(this.frmDataFilterPD1_Load);
            ((System.ComponentModel.ISupportInitialize)this.txtNgay_Ct1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtSo_ct).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lblNgay_ct1_loc).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lblSo_dh_loc).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtNgay_Ct2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtMa_dvcs).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.faLabel24).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lblTen_dvcs).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtMa_kh).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.faLabel1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private FA.Form.Control.FAGroupBox faGroupBox1;
        public FA.Form.Control.FADateTime txtNgay_Ct1;
        public FA.Form.Control.FATextBoxPadL txtSo_ct;
        private FA.Form.Control.FALabel lblNgay_ct1_loc;
        private FA.Form.Control.FALabel lblSo_dh_loc;
        public FA.Form.Control.FADateTime txtNgay_Ct2;
        public FA.Form.Control.FATextBox txtMa_dvcs;
        private FA.Form.Control.FALabel faLabel24;
        private FA.Form.Control.FALabel lblTen_dvcs;
        private FA.Form.Control.FAButton btnOk;
        public FA.Form.Control.FATextBox txtMa_kh;
        private FA.Form.Control.FALabel faLabel1;
    }
}
