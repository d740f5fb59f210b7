namespace voucher
{
    partial class print
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new FA.Form.Control.FALabel();
            this.txtTitle = new FA.Form.Control.FATextBox();
            this.lblSo_Lien = new FA.Form.Control.FALabel();
            this.txtSo_Lien = new FA.Form.Control.FANumeric();
            this.lblSo_Ct_Goc = new FA.Form.Control.FALabel();
            this.txtSo_Ct_Goc = new FA.Form.Control.FANumeric();
            this.lblMau_Bao_Cao = new FA.Form.Control.FALabel();
            this.cboMau_Bao_Cao = new FA.Form.Control.FACombo();
            this.lblPrinterList = new FA.Form.Control.FALabel();
            this.cboPrinterList = new FA.Form.Control.FACombo();
            this.btnPreview = new FA.Form.Control.FAButton();
            this.btnPrint = new FA.Form.Control.FAButton();
            this.btnCancel = new FA.Form.Control.FAButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Value = "Tiêu đề";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(120, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(300, 20);
            this.txtTitle.TabIndex = 0;
            // 
            // lblSo_Lien
            // 
            this.lblSo_Lien.AutoSize = true;
            this.lblSo_Lien.Location = new System.Drawing.Point(12, 41);
            this.lblSo_Lien.Name = "lblSo_Lien";
            this.lblSo_Lien.Value = "Số liên";
            // 
            // txtSo_Lien
            // 
            this.txtSo_Lien.Location = new System.Drawing.Point(120, 38);
            this.txtSo_Lien.Name = "txtSo_Lien";
            this.txtSo_Lien.Size = new System.Drawing.Size(60, 20);
            this.txtSo_Lien.TabIndex = 1;
            // 
            // lblSo_Ct_Goc
            // 
            this.lblSo_Ct_Goc.AutoSize = true;
            this.lblSo_Ct_Goc.Location = new System.Drawing.Point(12, 67);
            this.lblSo_Ct_Goc.Name = "lblSo_Ct_Goc";
            this.lblSo_Ct_Goc.Value = "Số chứng từ gốc";
            // 
            // txtSo_Ct_Goc
            // 
            this.txtSo_Ct_Goc.Location = new System.Drawing.Point(120, 64);
            this.txtSo_Ct_Goc.Name = "txtSo_Ct_Goc";
            this.txtSo_Ct_Goc.Size = new System.Drawing.Size(60, 20);
            this.txtSo_Ct_Goc.TabIndex = 2;
            // 
            // lblMau_Bao_Cao
            // 
            this.lblMau_Bao_Cao.AutoSize = true;
            this.lblMau_Bao_Cao.Location = new System.Drawing.Point(12, 93);
            this.lblMau_Bao_Cao.Name = "lblMau_Bao_Cao";
            this.lblMau_Bao_Cao.Value = "Mẫu in";
            // 
            // cboMau_Bao_Cao
            // 
            this.cboMau_Bao_Cao.Location = new System.Drawing.Point(120, 90);
            this.cboMau_Bao_Cao.Name = "cboMau_Bao_Cao";
            this.cboMau_Bao_Cao.Size = new System.Drawing.Size(300, 21);
            this.cboMau_Bao_Cao.TabIndex = 3;
            // 
            // lblPrinterList
            // 
            this.lblPrinterList.AutoSize = true;
            this.lblPrinterList.Location = new System.Drawing.Point(12, 120);
            this.lblPrinterList.Name = "lblPrinterList";
            this.lblPrinterList.Value = "Máy in";
            // 
            // cboPrinterList
            // 
            this.cboPrinterList.Location = new System.Drawing.Point(120, 117);
            this.cboPrinterList.Name = "cboPrinterList";
            this.cboPrinterList.Size = new System.Drawing.Size(300, 21);
            this.cboPrinterList.TabIndex = 4;
            // 
            // btnPreview
            // 
            this.btnPreview.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnPreview.Location = new System.Drawing.Point(120, 152);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(88, 24);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "&Xem";
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(214, 152);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(88, 24);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "&In";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(308, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Quay ra";
            // 
            // print
            // 
            this.AcceptButton = this.btnPreview;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(436, 188);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblSo_Lien);
            this.Controls.Add(this.txtSo_Lien);
            this.Controls.Add(this.lblSo_Ct_Goc);
            this.Controls.Add(this.txtSo_Ct_Goc);
            this.Controls.Add(this.lblMau_Bao_Cao);
            this.Controls.Add(this.cboMau_Bao_Cao);
            this.Controls.Add(this.lblPrinterList);
            this.Controls.Add(this.cboPrinterList);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "print";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "In chứng từ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private FA.Form.Control.FALabel lblTitle;
        public FA.Form.Control.FATextBox txtTitle;
        private FA.Form.Control.FALabel lblSo_Lien;
        public FA.Form.Control.FANumeric txtSo_Lien;
        private FA.Form.Control.FALabel lblSo_Ct_Goc;
        public FA.Form.Control.FANumeric txtSo_Ct_Goc;
        private FA.Form.Control.FALabel lblMau_Bao_Cao;
        public FA.Form.Control.FACombo cboMau_Bao_Cao;
        private FA.Form.Control.FALabel lblPrinterList;
        public FA.Form.Control.FACombo cboPrinterList;
        private FA.Form.Control.FAButton btnPreview;
        private FA.Form.Control.FAButton btnPrint;
        private FA.Form.Control.FAButton btnCancel;
    }
}
