namespace voucher
{
    partial class search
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
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(search));
            FA.Form.Control.FAList faList1 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList2 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList3 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList4 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            this.tabSearch = new FA.Form.Control.FATabControl();
            this.pageDk = new System.Windows.Forms.TabPage();
            this.faGroupBox3 = new FA.Form.Control.FAGroupBox();
            this.faLabel10 = new FA.Form.Control.FALabel();
            this.txtLoc_NSD = new FA.Form.Control.FATextBox();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.faGroupBox2 = new FA.Form.Control.FAGroupBox();
            this.faLabel25 = new FA.Form.Control.FALabel();
            this.txtSo_ct_lhk = new FA.Form.Control.FATextBox();
            this.txtSo_ct_pd12 = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.faLabel23 = new FA.Form.Control.FALabel();
            this.txtSo_ct_tk1 = new FA.Form.Control.FATextBox();
            this.txtSo_ct_dxv = new FA.Form.Control.FATextBox();
            this.faLabel22 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pnd = new FA.Form.Control.FATextBox();
            this.faLabel21 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pd1 = new FA.Form.Control.FATextBox();
            this.faLabel11 = new FA.Form.Control.FALabel();
            this.txtMa_cp = new FA.Form.Control.FATextBox();
            this.faLabel17 = new FA.Form.Control.FALabel();
            this.faLabel19 = new FA.Form.Control.FALabel();
            this.txtMa_bp = new FA.Form.Control.FATextBox();
            this.txtMa_vv = new FA.Form.Control.FATextBox();
            this.faLabel15 = new FA.Form.Control.FALabel();
            this.txtMa_Vt = new FA.Form.Control.FATextBox();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.txtMa_Kho = new FA.Form.Control.FATextBox();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.faLabel14 = new FA.Form.Control.FALabel();
            this.faLabel13 = new FA.Form.Control.FALabel();
            this.txtMa_lo = new FA.Form.Control.FATextBox();
            this.txtTk_vt = new FA.Form.Control.FATextBox();
            this.txtTk = new FA.Form.Control.FATextBox();
            this.faLabel8 = new FA.Form.Control.FALabel();
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtso_ct_pnd_auto = new FA.Form.Control.FATextBox();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtMa_gd = new FA.Form.Control.FACombo();
            this.faLabel20 = new FA.Form.Control.FALabel();
            this.txtSo_Ct = new FA.Form.Control.FATextBox();
            this.faLabel18 = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel16 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.txtMa_Nt = new FA.Form.Control.FATextBox();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.txtDien_Giai = new FA.Form.Control.FATextBox();
            this.txtNgay_ct2 = new FA.Form.Control.FADateTime();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtSo_Ct2 = new FA.Form.Control.FATextBox();
            this.txtSo_Ct1 = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.cmdOk = new FA.Form.Control.FAButton();
            this.cmdCancel = new FA.Form.Control.FAButton();
            this.tabSearch.SuspendLayout();
            this.pageDk.SuspendLayout();
            this.faGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            this.faGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_lhk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pd12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_tk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_dxv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_cp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_vv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_lo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTk_vt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).BeginInit();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtso_ct_pnd_auto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_Giai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSearch
            // 
            this.tabSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabSearch.Controls.Add(this.pageDk);
            this.tabSearch.Location = new System.Drawing.Point(0, 0);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.SelectedIndex = 0;
            this.tabSearch.Size = new System.Drawing.Size(522, 505);
            this.tabSearch.TabIndex = 0;
            // 
            // pageDk
            // 
            this.pageDk.Controls.Add(this.faGroupBox3);
            this.pageDk.Controls.Add(this.faGroupBox2);
            this.pageDk.Controls.Add(this.faGroupBox1);
            this.pageDk.Location = new System.Drawing.Point(4, 22);
            this.pageDk.Name = "pageDk";
            this.pageDk.Padding = new System.Windows.Forms.Padding(3);
            this.pageDk.Size = new System.Drawing.Size(514, 479);
            this.pageDk.TabIndex = 0;
            this.pageDk.Tag = "#L=122#";
            this.pageDk.Text = "Dieu kien loc";
            this.pageDk.UseVisualStyleBackColor = true;
            // 
            // faGroupBox3
            // 
            this.faGroupBox3.Controls.Add(this.faLabel10);
            this.faGroupBox3.Controls.Add(this.txtLoc_NSD);
            this.faGroupBox3.Controls.Add(this.faLabel9);
            this.faGroupBox3.Controls.Add(this.txtStatus);
            this.faGroupBox3.Location = new System.Drawing.Point(6, 423);
            this.faGroupBox3.Name = "faGroupBox3";
            this.faGroupBox3.Size = new System.Drawing.Size(504, 44);
            this.faGroupBox3.TabIndex = 2;
            this.faGroupBox3.TabStop = false;
            // 
            // faLabel10
            // 
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(180, 18);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(62, 15);
            this.faLabel10.TabIndex = 35;
            this.faLabel10.Tag = "#L=115#";
            this.faLabel10.Value = "Trang thai";
            // 
            // txtLoc_NSD
            // 
            this.txtLoc_NSD.AttachInGrid = false;
            this.txtLoc_NSD.BorderColor = System.Drawing.Color.Gray;
            this.txtLoc_NSD.Items = "0|1";
            this.txtLoc_NSD.Location = new System.Drawing.Point(124, 14);
            this.txtLoc_NSD.MaxLength = 1;
            this.txtLoc_NSD.Name = "txtLoc_NSD";
            this.txtLoc_NSD.OldValue = null;
            this.txtLoc_NSD.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtLoc_NSD.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtLoc_NSD.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtLoc_NSD.Size = new System.Drawing.Size(36, 20);
            this.txtLoc_NSD.TabIndex = 0;
            this.txtLoc_NSD.TabStop = false;
            this.txtLoc_NSD.Tag = null;
            this.txtLoc_NSD.Value = "0";
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(10, 18);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(55, 15);
            this.faLabel9.TabIndex = 34;
            this.faLabel9.Tag = "#L=114#";
            this.faLabel9.Value = "Lọc theo NSD (0/1)";
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style1;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ComboStyle = ((C1.Win.C1List.ComboStyleEnum)(2));
            this.txtStatus.ContentHeight = 18;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 18;
            this.txtStatus.EvenRowStyle = style2;
            this.txtStatus.FooterStyle = style3;
            this.txtStatus.HeadingStyle = style4;
            this.txtStatus.HighLightRowStyle = style5;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            faList1.Display = "Sử dụng";
            faList1.Value = "1";
            this.txtStatus.List = new FA.Form.Control.FAList[] {
        faList1};
            this.txtStatus.Location = new System.Drawing.Point(273, 14);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style6;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = ((C1.Win.C1List.LineStyleEnum)(0));
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList2.Display = "Sử dụng";
            faList2.Value = "1";
            this.txtStatus.select = faList2;
            this.txtStatus.SelectedStyle = style7;
            this.txtStatus.Size = new System.Drawing.Size(195, 24);
            this.txtStatus.Style = style8;
            this.txtStatus.TabIndex = 1;
            this.txtStatus.Tag = "Master# AND status = '{0}'#";
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faGroupBox2
            // 
            this.faGroupBox2.Controls.Add(this.faLabel25);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_lhk);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pd12);
            this.faGroupBox2.Controls.Add(this.faLabel24);
            this.faGroupBox2.Controls.Add(this.faLabel23);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_tk1);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_dxv);
            this.faGroupBox2.Controls.Add(this.faLabel22);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pnd);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pd1);
            this.faGroupBox2.Controls.Add(this.faLabel21);
            this.faGroupBox2.Controls.Add(this.faLabel11);
            this.faGroupBox2.Controls.Add(this.txtMa_cp);
            this.faGroupBox2.Controls.Add(this.faLabel17);
            this.faGroupBox2.Controls.Add(this.faLabel19);
            this.faGroupBox2.Controls.Add(this.txtMa_bp);
            this.faGroupBox2.Controls.Add(this.txtMa_vv);
            this.faGroupBox2.Controls.Add(this.faLabel15);
            this.faGroupBox2.Controls.Add(this.txtMa_Vt);
            this.faGroupBox2.Controls.Add(this.faLabel7);
            this.faGroupBox2.Controls.Add(this.txtMa_Kho);
            this.faGroupBox2.Controls.Add(this.faLabel14);
            this.faGroupBox2.Controls.Add(this.faLabel6);
            this.faGroupBox2.Controls.Add(this.txtMa_lo);
            this.faGroupBox2.Controls.Add(this.faLabel13);
            this.faGroupBox2.Controls.Add(this.txtTk_vt);
            this.faGroupBox2.Controls.Add(this.txtTk);
            this.faGroupBox2.Controls.Add(this.faLabel8);
            this.faGroupBox2.Location = new System.Drawing.Point(6, 226);
            this.faGroupBox2.Name = "faGroupBox2";
            this.faGroupBox2.Size = new System.Drawing.Size(504, 191);
            this.faGroupBox2.TabIndex = 1;
            this.faGroupBox2.TabStop = false;
            // 
            // faLabel25
            // 
            this.faLabel25.AutoSize = true;
            this.faLabel25.Location = new System.Drawing.Point(292, 162);
            this.faLabel25.Name = "faLabel25";
            this.faLabel25.Size = new System.Drawing.Size(62, 15);
            this.faLabel25.TabIndex = 205;
            this.faLabel25.Tag = null;
            this.faLabel25.Value = "Lệnh hạ khổ";
            this.faLabel25.Visible = false;
            // 
            // txtSo_ct_lhk
            // 
            this.txtSo_ct_lhk.AttachInGrid = false;
            this.txtSo_ct_lhk.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_lhk.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_lhk.Items = null;
            this.txtSo_ct_lhk.Location = new System.Drawing.Point(406, 158);
            this.txtSo_ct_lhk.MaxLength = 0;
            this.txtSo_ct_lhk.Name = "txtSo_ct_lhk";
            this.txtSo_ct_lhk.OldValue = null;
            this.txtSo_ct_lhk.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_lhk.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_lhk.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_lhk.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_lhk.TabIndex = 204;
            this.txtSo_ct_lhk.Tag = "Master# AND so_ct_lhk LIKE '%{0}%'#";
            this.txtSo_ct_lhk.Visible = false;
            // 
            // txtSo_ct_pd12
            // 
            this.txtSo_ct_pd12.AttachInGrid = false;
            this.txtSo_ct_pd12.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pd12.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_pd12.Items = null;
            this.txtSo_ct_pd12.Location = new System.Drawing.Point(124, 157);
            this.txtSo_ct_pd12.MaxLength = 0;
            this.txtSo_ct_pd12.Name = "txtSo_ct_pd12";
            this.txtSo_ct_pd12.OldValue = null;
            this.txtSo_ct_pd12.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_pd12.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_pd12.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_pd12.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pd12.TabIndex = 202;
            this.txtSo_ct_pd12.Tag = "Master# AND so_ct_pd12 LIKE '%{0}%'#";
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(10, 161);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(62, 15);
            this.faLabel24.TabIndex = 203;
            this.faLabel24.Tag = null;
            this.faLabel24.Value = "Lệnh SX GC";
            // 
            // faLabel23
            // 
            this.faLabel23.AutoSize = true;
            this.faLabel23.Location = new System.Drawing.Point(292, 87);
            this.faLabel23.Name = "faLabel23";
            this.faLabel23.Size = new System.Drawing.Size(62, 15);
            this.faLabel23.TabIndex = 201;
            this.faLabel23.Tag = null;
            this.faLabel23.Value = "Phiếu thống kê";
            // 
            // txtSo_ct_tk1
            // 
            this.txtSo_ct_tk1.AttachInGrid = false;
            this.txtSo_ct_tk1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_tk1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_tk1.Items = null;
            this.txtSo_ct_tk1.Location = new System.Drawing.Point(406, 83);
            this.txtSo_ct_tk1.MaxLength = 0;
            this.txtSo_ct_tk1.Name = "txtSo_ct_tk1";
            this.txtSo_ct_tk1.OldValue = null;
            this.txtSo_ct_tk1.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_tk1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_tk1.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_tk1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_tk1.TabIndex = 11;
            this.txtSo_ct_tk1.Tag = "Master# AND so_ct_tk1 LIKE '%{0}%'#";
            // 
            // txtSo_ct_dxv
            // 
            this.txtSo_ct_dxv.AttachInGrid = false;
            this.txtSo_ct_dxv.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_dxv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_dxv.Items = null;
            this.txtSo_ct_dxv.Location = new System.Drawing.Point(124, 131);
            this.txtSo_ct_dxv.MaxLength = 0;
            this.txtSo_ct_dxv.Name = "txtSo_ct_dxv";
            this.txtSo_ct_dxv.OldValue = null;
            this.txtSo_ct_dxv.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_dxv.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_dxv.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_dxv.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_dxv.TabIndex = 10;
            this.txtSo_ct_dxv.Tag = "Master# AND so_ct_dxv LIKE '%{0}%'#";
            // 
            // faLabel22
            // 
            this.faLabel22.AutoSize = true;
            this.faLabel22.Location = new System.Drawing.Point(10, 135);
            this.faLabel22.Name = "faLabel22";
            this.faLabel22.Size = new System.Drawing.Size(62, 15);
            this.faLabel22.TabIndex = 199;
            this.faLabel22.Tag = null;
            this.faLabel22.Value = "Số phiếu NVL";
            // 
            // txtSo_ct_pnd
            // 
            this.txtSo_ct_pnd.AttachInGrid = false;
            this.txtSo_ct_pnd.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pnd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_pnd.Items = null;
            this.txtSo_ct_pnd.Location = new System.Drawing.Point(406, 132);
            this.txtSo_ct_pnd.MaxLength = 0;
            this.txtSo_ct_pnd.Name = "txtSo_ct_pnd";
            this.txtSo_ct_pnd.OldValue = null;
            this.txtSo_ct_pnd.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_pnd.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_pnd.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_pnd.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pnd.TabIndex = 9;
            this.txtSo_ct_pnd.Tag = "Master# AND so_ct_pnd LIKE '%{0}%'#";
            this.txtSo_ct_pnd.Visible = false;
            // 
            // faLabel21
            // 
            this.faLabel21.AutoSize = true;
            this.faLabel21.Location = new System.Drawing.Point(292, 136);
            this.faLabel21.Name = "faLabel21";
            this.faLabel21.Size = new System.Drawing.Size(62, 15);
            this.faLabel21.TabIndex = 197;
            this.faLabel21.Tag = null;
            this.faLabel21.Value = "Phiếu nhập kho NG";
            this.faLabel21.Visible = false;
            // 
            // txtSo_ct_pd1
            // 
            this.txtSo_ct_pd1.AttachInGrid = false;
            this.txtSo_ct_pd1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pd1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_pd1.Items = null;
            this.txtSo_ct_pd1.Location = new System.Drawing.Point(124, 106);
            this.txtSo_ct_pd1.MaxLength = 0;
            this.txtSo_ct_pd1.Name = "txtSo_ct_pd1";
            this.txtSo_ct_pd1.OldValue = null;
            this.txtSo_ct_pd1.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_ct_pd1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_ct_pd1.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_ct_pd1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pd1.TabIndex = 8;
            this.txtSo_ct_pd1.Tag = "Master# AND so_ct_pd1 LIKE '%{0}%'#";
            // 
            // faLabel11
            // 
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(10, 110);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(62, 15);
            this.faLabel11.TabIndex = 195;
            this.faLabel11.Tag = null;
            this.faLabel11.Value = "Số lệnh SX";
            // 
            // txtMa_cp
            // 
            this.txtMa_cp.AttachInGrid = false;
            this.txtMa_cp.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_cp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_cp.Items = null;
            this.txtMa_cp.Location = new System.Drawing.Point(406, 60);
            this.txtMa_cp.MaxLength = 0;
            this.txtMa_cp.Name = "txtMa_cp";
            this.txtMa_cp.OldValue = null;
            this.txtMa_cp.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_cp.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_cp.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_cp.Size = new System.Drawing.Size(90, 20);
            this.txtMa_cp.TabIndex = 7;
            this.txtMa_cp.Tag = "Detail# AND ma_cp LIKE '{0}%'#";
            // 
            // faLabel17
            // 
            this.faLabel17.AutoSize = true;
            this.faLabel17.Location = new System.Drawing.Point(293, 64);
            this.faLabel17.Name = "faLabel17";
            this.faLabel17.Size = new System.Drawing.Size(62, 15);
            this.faLabel17.TabIndex = 59;
            this.faLabel17.Tag = "#L=128#";
            this.faLabel17.Value = "Ma kho";
            // 
            // faLabel19
            // 
            this.faLabel19.AutoSize = true;
            this.faLabel19.Location = new System.Drawing.Point(10, 87);
            this.faLabel19.Name = "faLabel19";
            this.faLabel19.Size = new System.Drawing.Size(62, 15);
            this.faLabel19.TabIndex = 58;
            this.faLabel19.Tag = "#L=127#";
            this.faLabel19.Value = "Tai khoan vat tu";
            // 
            // txtMa_bp
            // 
            this.txtMa_bp.AttachInGrid = false;
            this.txtMa_bp.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_bp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_bp.Items = null;
            this.txtMa_bp.Location = new System.Drawing.Point(124, 83);
            this.txtMa_bp.MaxLength = 0;
            this.txtMa_bp.Name = "txtMa_bp";
            this.txtMa_bp.OldValue = null;
            this.txtMa_bp.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_bp.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_bp.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_bp.Size = new System.Drawing.Size(90, 20);
            this.txtMa_bp.TabIndex = 6;
            this.txtMa_bp.Tag = "Detail# AND ma_bp LIKE '{0}%'#";
            // 
            // txtMa_vv
            // 
            this.txtMa_vv.AttachInGrid = false;
            this.txtMa_vv.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_vv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_vv.Items = null;
            this.txtMa_vv.Location = new System.Drawing.Point(406, 37);
            this.txtMa_vv.MaxLength = 0;
            this.txtMa_vv.Name = "txtMa_vv";
            this.txtMa_vv.OldValue = null;
            this.txtMa_vv.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_vv.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_vv.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_vv.Size = new System.Drawing.Size(90, 20);
            this.txtMa_vv.TabIndex = 5;
            this.txtMa_vv.Tag = "Detail# AND ma_vv LIKE '{0}%'#";
            // 
            // faLabel15
            // 
            this.faLabel15.AutoSize = true;
            this.faLabel15.Location = new System.Drawing.Point(293, 41);
            this.faLabel15.Name = "faLabel15";
            this.faLabel15.Size = new System.Drawing.Size(62, 15);
            this.faLabel15.TabIndex = 55;
            this.faLabel15.Tag = "#L=109#";
            this.faLabel15.Value = "Ma kho";
            // 
            // txtMa_Vt
            // 
            this.txtMa_Vt.AttachInGrid = false;
            this.txtMa_Vt.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Vt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Vt.Items = null;
            this.txtMa_Vt.Location = new System.Drawing.Point(124, 14);
            this.txtMa_Vt.MaxLength = 0;
            this.txtMa_Vt.Name = "txtMa_Vt";
            this.txtMa_Vt.OldValue = null;
            this.txtMa_Vt.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Vt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Vt.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Vt.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Vt.TabIndex = 0;
            this.txtMa_Vt.Tag = "Detail# AND ma_vt LIKE '{0}%'#";
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(10, 64);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(55, 15);
            this.faLabel7.TabIndex = 52;
            this.faLabel7.Tag = "#L=108#";
            this.faLabel7.Value = "Tai khoan vat tu";
            // 
            // txtMa_Kho
            // 
            this.txtMa_Kho.AttachInGrid = false;
            this.txtMa_Kho.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kho.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Kho.Items = null;
            this.txtMa_Kho.Location = new System.Drawing.Point(406, 14);
            this.txtMa_Kho.MaxLength = 0;
            this.txtMa_Kho.Name = "txtMa_Kho";
            this.txtMa_Kho.OldValue = null;
            this.txtMa_Kho.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Kho.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Kho.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Kho.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kho.TabIndex = 3;
            this.txtMa_Kho.Tag = "Detail# AND ma_kho LIKE '{0}%'#";
            // 
            // faLabel6
            // 
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(293, 18);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(55, 15);
            this.faLabel6.TabIndex = 51;
            this.faLabel6.Tag = "#L=123#";
            this.faLabel6.Value = "Ma kho";
            // 
            // faLabel14
            // 
            this.faLabel14.AutoSize = true;
            this.faLabel14.Location = new System.Drawing.Point(293, 114);
            this.faLabel14.Name = "faLabel14";
            this.faLabel14.Size = new System.Drawing.Size(62, 15);
            this.faLabel14.TabIndex = 54;
            this.faLabel14.Tag = "#L=126#";
            this.faLabel14.Value = "So lo";
            this.faLabel14.Visible = false;
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(10, 18);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(62, 15);
            this.faLabel13.TabIndex = 53;
            this.faLabel13.Tag = "#L=125#";
            this.faLabel13.Value = "Ma vat tu";
            // 
            // txtMa_lo
            // 
            this.txtMa_lo.AttachInGrid = false;
            this.txtMa_lo.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_lo.Items = null;
            this.txtMa_lo.Location = new System.Drawing.Point(406, 110);
            this.txtMa_lo.MaxLength = 0;
            this.txtMa_lo.Name = "txtMa_lo";
            this.txtMa_lo.OldValue = null;
            this.txtMa_lo.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_lo.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_lo.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_lo.Size = new System.Drawing.Size(90, 20);
            this.txtMa_lo.TabIndex = 1;
            this.txtMa_lo.Tag = "Detail# AND ma_lo LIKE '%{0}%'#";
            this.txtMa_lo.Visible = false;
            // 
            // txtTk_vt
            // 
            this.txtTk_vt.AttachInGrid = false;
            this.txtTk_vt.BorderColor = System.Drawing.Color.Gray;
            this.txtTk_vt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTk_vt.Items = null;
            this.txtTk_vt.Location = new System.Drawing.Point(124, 60);
            this.txtTk_vt.MaxLength = 0;
            this.txtTk_vt.Name = "txtTk_vt";
            this.txtTk_vt.OldValue = null;
            this.txtTk_vt.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtTk_vt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtTk_vt.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtTk_vt.Size = new System.Drawing.Size(90, 20);
            this.txtTk_vt.TabIndex = 4;
            this.txtTk_vt.Tag = "Detail# AND tk_vt LIKE '{0}%'#";
            // 
            // txtTk
            // 
            this.txtTk.AttachInGrid = false;
            this.txtTk.BorderColor = System.Drawing.Color.Gray;
            this.txtTk.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTk.Items = null;
            this.txtTk.Location = new System.Drawing.Point(124, 37);
            this.txtTk.MaxLength = 0;
            this.txtTk.Name = "txtTk";
            this.txtTk.OldValue = null;
            this.txtTk.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtTk.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtTk.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtTk.Size = new System.Drawing.Size(90, 20);
            this.txtTk.TabIndex = 2;
            this.txtTk.Tag = "Detail# AND ma_nx LIKE '{0}%'#";
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(10, 41);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(55, 15);
            this.faLabel8.TabIndex = 44;
            this.faLabel8.Tag = "#L=107#";
            this.faLabel8.Value = "Tai khoan no";
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.txtso_ct_pnd_auto);
            this.faGroupBox1.Controls.Add(this.faLabel3);
            this.faGroupBox1.Controls.Add(this.txtMa_gd);
            this.faGroupBox1.Controls.Add(this.faLabel20);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct);
            this.faGroupBox1.Controls.Add(this.faLabel18);
            this.faGroupBox1.Controls.Add(this.txtMa_dvcs);
            this.faGroupBox1.Controls.Add(this.faLabel16);
            this.faGroupBox1.Controls.Add(this.lblTen_dvcs);
            this.faGroupBox1.Controls.Add(this.txtMa_Kh);
            this.faGroupBox1.Controls.Add(this.faLabel12);
            this.faGroupBox1.Controls.Add(this.txtMa_Nt);
            this.faGroupBox1.Controls.Add(this.faLabel4);
            this.faGroupBox1.Controls.Add(this.txtDien_Giai);
            this.faGroupBox1.Controls.Add(this.txtNgay_ct2);
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct1);
            this.faGroupBox1.Controls.Add(this.faLabel5);
            this.faGroupBox1.Controls.Add(this.faLabel2);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct2);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct1);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Location = new System.Drawing.Point(6, -1);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(504, 235);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            // 
            // txtso_ct_pnd_auto
            // 
            this.txtso_ct_pnd_auto.AttachInGrid = false;
            this.txtso_ct_pnd_auto.BorderColor = System.Drawing.Color.Gray;
            this.txtso_ct_pnd_auto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtso_ct_pnd_auto.Items = null;
            this.txtso_ct_pnd_auto.Location = new System.Drawing.Point(124, 202);
            this.txtso_ct_pnd_auto.MaxLength = 0;
            this.txtso_ct_pnd_auto.Name = "txtso_ct_pnd_auto";
            this.txtso_ct_pnd_auto.OldValue = null;
            this.txtso_ct_pnd_auto.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtso_ct_pnd_auto.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtso_ct_pnd_auto.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtso_ct_pnd_auto.Size = new System.Drawing.Size(90, 20);
            this.txtso_ct_pnd_auto.TabIndex = 264;
            this.txtso_ct_pnd_auto.Tag = "Master# AND so_ct_pnd_auto LIKE '{0}%'#";
            this.txtso_ct_pnd_auto.Visible = false;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(10, 206);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(55, 15);
            this.faLabel3.TabIndex = 263;
            this.faLabel3.Tag = "#L=129#";
            this.faLabel3.Value = "Loai phieu";
            this.faLabel3.Visible = false;
            // 
            // txtMa_gd
            // 
            this.txtMa_gd.AddItemSeparator = ';';
            this.txtMa_gd.Caption = "";
            this.txtMa_gd.CaptionHeight = 17;
            this.txtMa_gd.CaptionStyle = style9;
            this.txtMa_gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtMa_gd.ColumnCaptionHeight = 17;
            this.txtMa_gd.ColumnFooterHeight = 17;
            this.txtMa_gd.ComboStyle = ((C1.Win.C1List.ComboStyleEnum)(2));
            this.txtMa_gd.ContentHeight = 18;
            this.txtMa_gd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtMa_gd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtMa_gd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMa_gd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMa_gd.EditorHeight = 18;
            this.txtMa_gd.EvenRowStyle = style10;
            this.txtMa_gd.FooterStyle = style11;
            this.txtMa_gd.HeadingStyle = style12;
            this.txtMa_gd.HighLightRowStyle = style13;
            this.txtMa_gd.Images.Add(((System.Drawing.Image)(resources.GetObject("txtMa_gd.Images"))));
            this.txtMa_gd.ItemHeight = 15;
            this.txtMa_gd.ItemsString = null;
            faList3.Display = "Sử dụng";
            faList3.Value = "1";
            this.txtMa_gd.List = new FA.Form.Control.FAList[] {
        faList3};
            this.txtMa_gd.Location = new System.Drawing.Point(124, 175);
            this.txtMa_gd.MatchEntryTimeout = ((long)(2000));
            this.txtMa_gd.MaxDropDownItems = ((short)(5));
            this.txtMa_gd.MaxLength = 32767;
            this.txtMa_gd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtMa_gd.Name = "txtMa_gd";
            this.txtMa_gd.OddRowStyle = style14;
            this.txtMa_gd.OldValue = null;
            this.txtMa_gd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtMa_gd.RowDivider.Style = ((C1.Win.C1List.LineStyleEnum)(0));
            this.txtMa_gd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList4.Display = "Sử dụng";
            faList4.Value = "1";
            this.txtMa_gd.select = faList4;
            this.txtMa_gd.SelectedStyle = style15;
            this.txtMa_gd.Size = new System.Drawing.Size(187, 24);
            this.txtMa_gd.Style = style16;
            this.txtMa_gd.TabIndex = 11;
            this.txtMa_gd.Tag = "Master# AND status = '{0}'#";
            this.txtMa_gd.Text = "faCombo1";
            this.txtMa_gd.PropBag = resources.GetString("txtMa_gd.PropBag");
            // 
            // faLabel20
            // 
            this.faLabel20.AutoSize = true;
            this.faLabel20.Location = new System.Drawing.Point(10, 180);
            this.faLabel20.Name = "faLabel20";
            this.faLabel20.Size = new System.Drawing.Size(62, 15);
            this.faLabel20.TabIndex = 201;
            this.faLabel20.Tag = null;
            this.faLabel20.Value = "Mã gd";
            // 
            // txtSo_Ct
            // 
            this.txtSo_Ct.AttachInGrid = false;
            this.txtSo_Ct.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct.Items = null;
            this.txtSo_Ct.Location = new System.Drawing.Point(124, 36);
            this.txtSo_Ct.MaxLength = 0;
            this.txtSo_Ct.Name = "txtSo_Ct";
            this.txtSo_Ct.OldValue = null;
            this.txtSo_Ct.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_Ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_Ct.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_Ct.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct.TabIndex = 1;
            this.txtSo_Ct.Tag = "Master# AND so_ct LIKE '%{0}%'#";
            // 
            // faLabel18
            // 
            this.faLabel18.AutoSize = true;
            this.faLabel18.Location = new System.Drawing.Point(10, 41);
            this.faLabel18.Name = "faLabel18";
            this.faLabel18.Size = new System.Drawing.Size(62, 15);
            this.faLabel18.TabIndex = 199;
            this.faLabel18.Tag = "#L=006#";
            this.faLabel18.Value = "So ct";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.White;
            this.txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(124, 13);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_dvcs.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_dvcs.Size = new System.Drawing.Size(90, 20);
            this.txtMa_dvcs.TabIndex = 0;
            this.txtMa_dvcs.Tag = "Master# AND ma_dvcs LIKE '%{0}%'#";
            // 
            // faLabel16
            // 
            this.faLabel16.AutoSize = true;
            this.faLabel16.Location = new System.Drawing.Point(10, 18);
            this.faLabel16.Name = "faLabel16";
            this.faLabel16.Size = new System.Drawing.Size(62, 15);
            this.faLabel16.TabIndex = 195;
            this.faLabel16.Tag = null;
            this.faLabel16.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(221, 16);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(72, 15);
            this.lblTen_dvcs.TabIndex = 194;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(124, 129);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Kh.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Kh.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kh.TabIndex = 9;
            this.txtMa_Kh.Tag = "Master# AND ma_kh LIKE '{0}%'#";
            // 
            // faLabel12
            // 
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(10, 134);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(62, 15);
            this.faLabel12.TabIndex = 192;
            this.faLabel12.Tag = "#L=105#";
            this.faLabel12.Value = "Ma khach hang";
            // 
            // txtMa_Nt
            // 
            this.txtMa_Nt.AttachInGrid = false;
            this.txtMa_Nt.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Nt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Nt.Items = null;
            this.txtMa_Nt.Location = new System.Drawing.Point(124, 106);
            this.txtMa_Nt.MaxLength = 0;
            this.txtMa_Nt.Name = "txtMa_Nt";
            this.txtMa_Nt.OldValue = null;
            this.txtMa_Nt.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtMa_Nt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtMa_Nt.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtMa_Nt.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Nt.TabIndex = 8;
            this.txtMa_Nt.Tag = "Master# AND ma_nt LIKE '{0}%'#";
            // 
            // faLabel4
            // 
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(10, 111);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(55, 15);
            this.faLabel4.TabIndex = 190;
            this.faLabel4.Tag = "#L=118#";
            this.faLabel4.Value = "Ma ngoai te";
            // 
            // txtDien_Giai
            // 
            this.txtDien_Giai.AttachInGrid = false;
            this.txtDien_Giai.BorderColor = System.Drawing.Color.Gray;
            this.txtDien_Giai.Items = null;
            this.txtDien_Giai.Location = new System.Drawing.Point(124, 152);
            this.txtDien_Giai.MaxLength = 0;
            this.txtDien_Giai.Name = "txtDien_Giai";
            this.txtDien_Giai.OldValue = null;
            this.txtDien_Giai.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtDien_Giai.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtDien_Giai.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtDien_Giai.Size = new System.Drawing.Size(372, 20);
            this.txtDien_Giai.TabIndex = 10;
            this.txtDien_Giai.Tag = "Detail# AND dien_giai LIKE '%{0}%'#";
            // 
            // txtNgay_ct2
            // 
            this.txtNgay_ct2.AttachInGrid = false;
            this.txtNgay_ct2.EmptyAsNull = true;
            this.txtNgay_ct2.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.txtNgay_ct2.Location = new System.Drawing.Point(219, 82);
            this.txtNgay_ct2.Name = "txtNgay_ct2";
            this.txtNgay_ct2.OldValue = null;
            this.txtNgay_ct2.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_ct2.TabIndex = 5;
            this.txtNgay_ct2.Tag = "Master# AND ngay_ct<='{0}'#";
            this.txtNgay_ct2.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.AttachInGrid = false;
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.txtNgay_Ct1.Location = new System.Drawing.Point(124, 82);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_Ct1.TabIndex = 4;
            this.txtNgay_Ct1.Tag = "Master# AND ngay_ct>='{0}'#";
            this.txtNgay_Ct1.VisibleButtons = ((C1.Win.C1Input.DropDownControlButtonFlags)(2));
            // 
            // faLabel5
            // 
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(10, 157);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(55, 15);
            this.faLabel5.TabIndex = 191;
            this.faLabel5.Tag = "#L=110#";
            this.faLabel5.Value = "Dien giai chua";
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(10, 87);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(55, 15);
            this.faLabel2.TabIndex = 188;
            this.faLabel2.Tag = "#L=102#";
            this.faLabel2.Value = "Ngay chung tu/den";
            // 
            // txtSo_Ct2
            // 
            this.txtSo_Ct2.AttachInGrid = false;
            this.txtSo_Ct2.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct2.Items = null;
            this.txtSo_Ct2.Location = new System.Drawing.Point(219, 59);
            this.txtSo_Ct2.MaxLength = 0;
            this.txtSo_Ct2.Name = "txtSo_Ct2";
            this.txtSo_Ct2.OldValue = null;
            this.txtSo_Ct2.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_Ct2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_Ct2.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_Ct2.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct2.TabIndex = 3;
            this.txtSo_Ct2.Tag = "Master# AND lpad(so_ct, {0}, ' ')<=lpad('{1}', {0}, ' ')#";
            // 
            // txtSo_Ct1
            // 
            this.txtSo_Ct1.AttachInGrid = false;
            this.txtSo_Ct1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct1.Items = null;
            this.txtSo_Ct1.Location = new System.Drawing.Point(124, 59);
            this.txtSo_Ct1.MaxLength = 0;
            this.txtSo_Ct1.Name = "txtSo_Ct1";
            this.txtSo_Ct1.OldValue = null;
            this.txtSo_Ct1.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
            this.txtSo_Ct1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(224));
            this.txtSo_Ct1.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
            this.txtSo_Ct1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct1.TabIndex = 2;
            this.txtSo_Ct1.Tag = "Master# AND lpad(so_ct, {0}, ' ')>=lpad('{1}', {0}, ' ')#";
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(10, 64);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(55, 15);
            this.faLabel1.TabIndex = 186;
            this.faLabel1.Tag = "#L=101#";
            this.faLabel1.Value = "So chung tu/den";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 510);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(78, 24);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Tag = "#L=116#";
            this.cmdOk.Text = "&Nhan";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(96, 510);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Tag = "#L=117#";
            this.cmdCancel.Text = "&Huy";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(524, 544);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tabSearch);
            this.Name = "search";
            this.Text = "Tim kiem";
            this.Load += new System.EventHandler(this.search_Load);
            this.tabSearch.ResumeLayout(false);
            this.pageDk.ResumeLayout(false);
            this.faGroupBox3.ResumeLayout(false);
            this.faGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            this.faGroupBox2.ResumeLayout(false);
            this.faGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_lhk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pd12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_tk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_dxv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_cp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_vv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_lo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTk_vt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).EndInit();
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtso_ct_pnd_auto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_Giai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private FA.Form.Control.FATabControl tabSearch;
        private System.Windows.Forms.TabPage pageDk;
        private FA.Form.Control.FAButton cmdOk;
        private FA.Form.Control.FAButton cmdCancel;
        private FA.Form.Control.FAGroupBox faGroupBox3;
        private FA.Form.Control.FAGroupBox faGroupBox2;
        private FA.Form.Control.FAGroupBox faGroupBox1;
        private FA.Form.Control.FALabel faLabel10;
        private FA.Form.Control.FATextBox txtLoc_NSD;
        private FA.Form.Control.FALabel faLabel9;
        private FA.Form.Control.FACombo txtStatus;
        private FA.Form.Control.FATextBox txtMa_vv;
        private FA.Form.Control.FALabel faLabel15;
        private FA.Form.Control.FATextBox txtMa_Vt;
        private FA.Form.Control.FALabel faLabel7;
        private FA.Form.Control.FATextBox txtMa_Kho;
        private FA.Form.Control.FALabel faLabel6;
        private FA.Form.Control.FALabel faLabel14;
        private FA.Form.Control.FALabel faLabel13;
        private FA.Form.Control.FATextBox txtMa_lo;
        private FA.Form.Control.FATextBox txtTk_vt;
        private FA.Form.Control.FATextBox txtTk;
        private FA.Form.Control.FALabel faLabel8;
        private FA.Form.Control.FATextBox txtMa_dvcs;
        private FA.Form.Control.FALabel faLabel16;
        private FA.Form.Control.FALabel lblTen_dvcs;
        private FA.Form.Control.FATextBox txtMa_Kh;
        private FA.Form.Control.FALabel faLabel12;
        private FA.Form.Control.FATextBox txtMa_Nt;
        private FA.Form.Control.FALabel faLabel4;
        private FA.Form.Control.FATextBox txtDien_Giai;
        private FA.Form.Control.FADateTime txtNgay_ct2;
        private FA.Form.Control.FADateTime txtNgay_Ct1;
        private FA.Form.Control.FALabel faLabel5;
        private FA.Form.Control.FALabel faLabel2;
        private FA.Form.Control.FATextBox txtSo_Ct2;
        private FA.Form.Control.FATextBox txtSo_Ct1;
        private FA.Form.Control.FALabel faLabel1;
        private FA.Form.Control.FATextBox txtSo_Ct;
        private FA.Form.Control.FALabel faLabel18;
        private FA.Form.Control.FACombo txtMa_gd;
        private FA.Form.Control.FALabel faLabel20;
        private FA.Form.Control.FATextBox txtMa_cp;
        private FA.Form.Control.FALabel faLabel17;
        private FA.Form.Control.FALabel faLabel19;
        private FA.Form.Control.FATextBox txtMa_bp;
        private FA.Form.Control.FATextBox txtSo_ct_pd1;
        private FA.Form.Control.FALabel faLabel11;
        private FA.Form.Control.FATextBox txtSo_ct_pnd;
        private FA.Form.Control.FALabel faLabel21;
        private FA.Form.Control.FATextBox txtSo_ct_dxv;
        private FA.Form.Control.FALabel faLabel22;
        private FA.Form.Control.FALabel faLabel23;
        private FA.Form.Control.FATextBox txtSo_ct_tk1;
        private FA.Form.Control.FATextBox txtSo_ct_pd12;
        private FA.Form.Control.FALabel faLabel24;
        private FA.Form.Control.FALabel faLabel25;
        private FA.Form.Control.FATextBox txtSo_ct_lhk;
        private FA.Form.Control.FATextBox txtso_ct_pnd_auto;
        private FA.Form.Control.FALabel faLabel3;
    }
}
