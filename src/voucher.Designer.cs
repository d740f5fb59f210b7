namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(voucher));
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
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList5 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList6 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            this.tabCt = new FA.Form.Control.FATabControl();
            this.tabPageCt = new System.Windows.Forms.TabPage();
            this.grpGrid = new FA.Form.Control.FAGroupBox();
            this.cboAction = new FA.Form.Control.FACombo();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.txtTy_Gia = new FA.Form.Control.FANumericTyGia();
            this.txtMa_Nt = new FA.Form.Control.FATextBox();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.txtNgay_Ct = new FA.Form.Control.FADateTime();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtNgay_Lct = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtSo_Ct = new FA.Form.Control.FATextBoxPadL();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.faLabel8 = new FA.Form.Control.FALabel();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.txtOng_Ba = new FA.Form.Control.FATextBox();
            this.txtDien_Giai = new FA.Form.Control.FATextBox();
            this.txtTen_Kh = new FA.Form.Control.FALabel();
            this.txtT_Tien = new FA.Form.Control.FANumericTien();
            this.txtT_Tien_Nt = new FA.Form.Control.FANumericTienNt();
            this.txtT_So_Luong = new FA.Form.Control.FANumericSoLuong();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.txtTen_gd = new FA.Form.Control.FALabel();
            this.txtMa_Gd = new FA.Form.Control.FANumeric();
            this.faLabel11 = new FA.Form.Control.FALabel();
            this.tabPh = new FA.Form.Control.FATabControl();
            this.tabPh1 = new System.Windows.Forms.TabPage();
            this.faLabel13 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pnd_auto = new FA.Form.Control.FATextBox();
            this.faLabel21 = new FA.Form.Control.FALabel();
            this.txbFind = new FA.Form.Control.FATextBox();
            this.txtten_loainx = new FA.Form.Control.FALabel();
            this.faLabel10 = new FA.Form.Control.FALabel();
            this.txtma_loainx = new FA.Form.Control.FATextBox();
            this.lblDvcd = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.txbMa_bang_gia = new FA.Form.Control.FACombo();
            this.txbHide_col_yn = new FA.Form.Control.FACheckBox();
            this.txtSo_ct_tk1 = new FA.Form.Control.FATextBoxPadL();
            this.lblSo_ct_tk1 = new FA.Form.Control.FALabel();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTy_Gia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            this.tabCt.SuspendLayout();
            this.tabPageCt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_Ba)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_Giai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_So_Luong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).BeginInit();
            this.tabPh.SuspendLayout();
            this.tabPh1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd_auto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtten_loainx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_loainx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDvcd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbMa_bang_gia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_tk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSo_ct_tk1)).BeginInit();
            this.SuspendLayout();
            // 
            // cboAction
            // 
            this.cboAction.AddItemSeparator = ';';
            this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAction.Caption = "";
            this.cboAction.CaptionHeight = 17;
            this.cboAction.CaptionStyle = style1;
            this.cboAction.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboAction.ColumnCaptionHeight = 17;
            this.cboAction.ColumnFooterHeight = 17;
            this.cboAction.ContentHeight = 18;
            this.cboAction.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboAction.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboAction.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboAction.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboAction.EditorHeight = 18;
            this.cboAction.EvenRowStyle = style2;
            this.cboAction.FooterStyle = style3;
            this.cboAction.HeadingStyle = style4;
            this.cboAction.HighLightRowStyle = style5;
            this.cboAction.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAction.Images"))));
            this.cboAction.ItemHeight = 15;
            this.cboAction.ItemsString = null;
            faList1.Display = "Sử dụng";
            faList1.Value = "1";
            this.cboAction.List = new FA.Form.Control.FAList[] {
        faList1};
            this.cboAction.Location = new System.Drawing.Point(648, 152);
            this.cboAction.MatchEntryTimeout = ((long)(2000));
            this.cboAction.MaxDropDownItems = ((short)(5));
            this.cboAction.MaxLength = 32767;
            this.cboAction.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboAction.Name = "cboAction";
            this.cboAction.OddRowStyle = style6;
            this.cboAction.OldValue = null;
            this.cboAction.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboAction.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboAction.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList2.Display = "Sử dụng";
            faList2.Value = "1";
            this.cboAction.select = faList2;
            this.cboAction.SelectedStyle = style7;
            this.cboAction.Size = new System.Drawing.Size(138, 24);
            this.cboAction.Style = style8;
            this.cboAction.TabIndex = 10;
            this.cboAction.TabStop = false;
            this.cboAction.Text = "faCombo2";
            this.cboAction.PropBag = resources.GetString("cboAction.PropBag");
            // 
            // faLabel6
            // 
            this.faLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(559, 155);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(55, 15);
            this.faLabel6.TabIndex = 10;
            this.faLabel6.Tag = "#LS033#";
            this.faLabel6.Value = "Xu ly";
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style9;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ContentHeight = 18;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 18;
            this.txtStatus.Enabled = false;
            this.txtStatus.EvenRowStyle = style10;
            this.txtStatus.FooterStyle = style11;
            this.txtStatus.HeadingStyle = style12;
            this.txtStatus.HighLightRowStyle = style13;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            faList3.Display = "Sử dụng";
            faList3.Value = "1";
            this.txtStatus.List = new FA.Form.Control.FAList[] {
        faList3};
            this.txtStatus.Location = new System.Drawing.Point(648, 127);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style14;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList4.Display = "Sử dụng";
            faList4.Value = "1";
            this.txtStatus.select = faList4;
            this.txtStatus.SelectedStyle = style15;
            this.txtStatus.Size = new System.Drawing.Size(138, 24);
            this.txtStatus.Style = style16;
            this.txtStatus.TabIndex = 9;
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faLabel5
            // 
            this.faLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(559, 131);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(55, 15);
            this.faLabel5.TabIndex = 8;
            this.faLabel5.Tag = "#LS011#";
            this.faLabel5.Value = "Trang thai";
            // 
            // txtTy_Gia
            // 
            this.txtTy_Gia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTy_Gia.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTy_Gia.Location = new System.Drawing.Point(702, 103);
            this.txtTy_Gia.Name = "txtTy_Gia";
            this.txtTy_Gia.OldValue = null;
            this.txtTy_Gia.Size = new System.Drawing.Size(84, 20);
            this.txtTy_Gia.TabIndex = 8;
            this.txtTy_Gia.Tag = "#NB#";
            this.txtTy_Gia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTy_Gia.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtMa_Nt
            // 
            this.txtMa_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_Nt.AttachInGrid = false;
            this.txtMa_Nt.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Nt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Nt.Items = null;
            this.txtMa_Nt.Location = new System.Drawing.Point(666, 103);
            this.txtMa_Nt.MaxLength = 0;
            this.txtMa_Nt.Name = "txtMa_Nt";
            this.txtMa_Nt.OldValue = null;
            this.txtMa_Nt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Nt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_Nt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_Nt.Size = new System.Drawing.Size(32, 20);
            this.txtMa_Nt.TabIndex = 7;
            this.txtMa_Nt.Tag = "#NB#";
            // 
            // faLabel4
            // 
            this.faLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(559, 107);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(55, 15);
            this.faLabel4.TabIndex = 7;
            this.faLabel4.Tag = "#L=009#";
            this.faLabel4.Value = "Ty gia";
            // 
            // txtNgay_Ct
            // 
            this.txtNgay_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Ct.AttachInGrid = false;
            this.txtNgay_Ct.EmptyAsNull = true;
            this.txtNgay_Ct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct.Location = new System.Drawing.Point(702, 79);
            this.txtNgay_Ct.Name = "txtNgay_Ct";
            this.txtNgay_Ct.OldValue = null;
            this.txtNgay_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Ct.TabIndex = 7;
            this.txtNgay_Ct.Tag = "#NB#";
            this.txtNgay_Ct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel3
            // 
            this.faLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(559, 83);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(55, 15);
            this.faLabel3.TabIndex = 5;
            this.faLabel3.Tag = "#L=008#";
            this.faLabel3.Value = "Ngay hach toan";
            // 
            // txtNgay_Lct
            // 
            this.txtNgay_Lct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Lct.AttachInGrid = false;
            this.txtNgay_Lct.EmptyAsNull = true;
            this.txtNgay_Lct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct.Location = new System.Drawing.Point(702, 55);
            this.txtNgay_Lct.Name = "txtNgay_Lct";
            this.txtNgay_Lct.OldValue = null;
            this.txtNgay_Lct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Lct.TabIndex = 6;
            this.txtNgay_Lct.Tag = "#NB#";
            this.txtNgay_Lct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            this.faLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(559, 59);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(55, 15);
            this.faLabel2.TabIndex = 3;
            this.faLabel2.Tag = "#L=007#";
            this.faLabel2.Value = "Ngay lap chung tu";
            // 
            // txtSo_Ct
            // 
            this.txtSo_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSo_Ct.AttachInGrid = false;
            this.txtSo_Ct.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct.Items = null;
            this.txtSo_Ct.Location = new System.Drawing.Point(702, 31);
            this.txtSo_Ct.MaxLength = 0;
            this.txtSo_Ct.Name = "txtSo_Ct";
            this.txtSo_Ct.OldValue = null;
            this.txtSo_Ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_Ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_Ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtSo_Ct.TabIndex = 5;
            this.txtSo_Ct.Tag = "#NB#";
            this.txtSo_Ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_Ct.TrimStart = true;
            // 
            // faLabel1
            // 
            this.faLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(559, 35);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(55, 15);
            this.faLabel1.TabIndex = 1;
            this.faLabel1.Tag = "#L=006#";
            this.faLabel1.Value = "So chung tu";
            // 
            // tabCt
            // 
            this.tabCt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCt.Controls.Add(this.tabPageCt);
            this.tabCt.Location = new System.Drawing.Point(4, 264);
            this.tabCt.Name = "tabCt";
            this.tabCt.SelectedIndex = 0;
            this.tabCt.Size = new System.Drawing.Size(797, 270);
            this.tabCt.TabIndex = 11;
            // 
            // tabPageCt
            // 
            this.tabPageCt.Controls.Add(this.grpGrid);
            this.tabPageCt.Location = new System.Drawing.Point(4, 22);
            this.tabPageCt.Name = "tabPageCt";
            this.tabPageCt.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCt.Size = new System.Drawing.Size(789, 244);
            this.tabPageCt.TabIndex = 0;
            this.tabPageCt.Tag = "#L=016#";
            this.tabPageCt.Text = "Chi tiet";
            this.tabPageCt.UseVisualStyleBackColor = true;
            // 
            // grpGrid
            // 
            this.grpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpGrid.Location = new System.Drawing.Point(3, 3);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(783, 238);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.Tag = "";
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(9, 35);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(55, 15);
            this.faLabel7.TabIndex = 11;
            this.faLabel7.Tag = "#L=002#";
            this.faLabel7.Value = "Ma Kh";
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(9, 59);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(55, 15);
            this.faLabel8.TabIndex = 12;
            this.faLabel8.Tag = "#L=003#";
            this.faLabel8.Value = "Nguoi nhan hang";
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(11, 82);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(55, 15);
            this.faLabel9.TabIndex = 13;
            this.faLabel9.Tag = "#L=004#";
            this.faLabel9.Value = "Dien giai";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(109, 31);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_Kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_Kh.Size = new System.Drawing.Size(96, 20);
            this.txtMa_Kh.TabIndex = 1;
            this.txtMa_Kh.Tag = null;
            this.txtMa_Kh.Validated += new System.EventHandler(this.txtMa_Kh_Validated);
            // 
            // txtOng_Ba
            // 
            this.txtOng_Ba.AttachInGrid = false;
            this.txtOng_Ba.BorderColor = System.Drawing.Color.Gray;
            this.txtOng_Ba.Items = null;
            this.txtOng_Ba.Location = new System.Drawing.Point(109, 55);
            this.txtOng_Ba.MaxLength = 0;
            this.txtOng_Ba.Name = "txtOng_Ba";
            this.txtOng_Ba.OldValue = null;
            this.txtOng_Ba.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtOng_Ba.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtOng_Ba.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtOng_Ba.Size = new System.Drawing.Size(132, 20);
            this.txtOng_Ba.TabIndex = 2;
            this.txtOng_Ba.Tag = null;
            // 
            // txtDien_Giai
            // 
            this.txtDien_Giai.AttachInGrid = false;
            this.txtDien_Giai.BorderColor = System.Drawing.Color.Gray;
            this.txtDien_Giai.Items = null;
            this.txtDien_Giai.Location = new System.Drawing.Point(109, 79);
            this.txtDien_Giai.MaxLength = 0;
            this.txtDien_Giai.Name = "txtDien_Giai";
            this.txtDien_Giai.OldValue = null;
            this.txtDien_Giai.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtDien_Giai.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtDien_Giai.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtDien_Giai.Size = new System.Drawing.Size(326, 20);
            this.txtDien_Giai.TabIndex = 3;
            this.txtDien_Giai.Tag = null;
            // 
            // txtTen_Kh
            // 
            this.txtTen_Kh.AutoSize = true;
            this.txtTen_Kh.Location = new System.Drawing.Point(211, 35);
            this.txtTen_Kh.Name = "txtTen_Kh";
            this.txtTen_Kh.Size = new System.Drawing.Size(62, 15);
            this.txtTen_Kh.TabIndex = 21;
            this.txtTen_Kh.Tag = null;
            this.txtTen_Kh.Value = "Ten Khach";
            // 
            // txtT_Tien
            // 
            this.txtT_Tien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Tien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtT_Tien.Location = new System.Drawing.Point(706, 538);
            this.txtT_Tien.Name = "txtT_Tien";
            this.txtT_Tien.OldValue = null;
            this.txtT_Tien.ReadOnly = true;
            this.txtT_Tien.Size = new System.Drawing.Size(84, 20);
            this.txtT_Tien.TabIndex = 14;
            this.txtT_Tien.Tag = null;
            this.txtT_Tien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tien.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_Tien_Nt
            // 
            this.txtT_Tien_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_Tien_Nt.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtT_Tien_Nt.Location = new System.Drawing.Point(616, 538);
            this.txtT_Tien_Nt.Name = "txtT_Tien_Nt";
            this.txtT_Tien_Nt.OldValue = null;
            this.txtT_Tien_Nt.ReadOnly = true;
            this.txtT_Tien_Nt.Size = new System.Drawing.Size(84, 20);
            this.txtT_Tien_Nt.TabIndex = 13;
            this.txtT_Tien_Nt.Tag = null;
            this.txtT_Tien_Nt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_Tien_Nt.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtT_So_Luong
            // 
            this.txtT_So_Luong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_So_Luong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtT_So_Luong.Location = new System.Drawing.Point(526, 538);
            this.txtT_So_Luong.Name = "txtT_So_Luong";
            this.txtT_So_Luong.OldValue = null;
            this.txtT_So_Luong.ReadOnly = true;
            this.txtT_So_Luong.Size = new System.Drawing.Size(84, 20);
            this.txtT_So_Luong.TabIndex = 12;
            this.txtT_So_Luong.Tag = null;
            this.txtT_So_Luong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_So_Luong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel12
            // 
            this.faLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(454, 542);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(62, 15);
            this.faLabel12.TabIndex = 33;
            this.faLabel12.Tag = "#L=010#";
            this.faLabel12.Value = "Tong cong";
            // 
            // txtTen_gd
            // 
            this.txtTen_gd.AutoSize = true;
            this.txtTen_gd.Location = new System.Drawing.Point(157, 11);
            this.txtTen_gd.Name = "txtTen_gd";
            this.txtTen_gd.Size = new System.Drawing.Size(61, 15);
            this.txtTen_gd.TabIndex = 36;
            this.txtTen_gd.Tag = null;
            this.txtTen_gd.Value = "Ten Gd";
            // 
            // txtMa_Gd
            // 
            this.txtMa_Gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Gd.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtMa_Gd.Location = new System.Drawing.Point(109, 7);
            this.txtMa_Gd.MaxLength = 0;
            this.txtMa_Gd.Name = "txtMa_Gd";
            this.txtMa_Gd.OldValue = null;
            this.txtMa_Gd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Gd.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_Gd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_Gd.Size = new System.Drawing.Size(42, 20);
            this.txtMa_Gd.TabIndex = 0;
            this.txtMa_Gd.Tag = "#NB#";
            this.txtMa_Gd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMa_Gd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtMa_Gd.Validated += new System.EventHandler(this.txtMa_Gd_Validated);
            // 
            // faLabel11
            // 
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(9, 11);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(62, 15);
            this.faLabel11.TabIndex = 35;
            this.faLabel11.Tag = "#L=005#";
            this.faLabel11.Value = "Loai phieu";
            // 
            // tabPh
            // 
            this.tabPh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPh.Controls.Add(this.tabPh1);
            this.tabPh.Location = new System.Drawing.Point(0, 25);
            this.tabPh.Name = "tabPh";
            this.tabPh.SelectedIndex = 0;
            this.tabPh.Size = new System.Drawing.Size(802, 211);
            this.tabPh.TabIndex = 37;
            // 
            // tabPh1
            // 
            this.tabPh1.Controls.Add(this.faLabel13);
            this.tabPh1.Controls.Add(this.txtSo_ct_pnd_auto);
            this.tabPh1.Controls.Add(this.faLabel21);
            this.tabPh1.Controls.Add(this.txbFind);
            this.tabPh1.Controls.Add(this.txtten_loainx);
            this.tabPh1.Controls.Add(this.faLabel10);
            this.tabPh1.Controls.Add(this.txtma_loainx);
            this.tabPh1.Controls.Add(this.lblDvcd);
            this.tabPh1.Controls.Add(this.txtMa_dvcs);
            this.tabPh1.Controls.Add(this.txtMa_Gd);
            this.tabPh1.Controls.Add(this.txtTen_gd);
            this.tabPh1.Controls.Add(this.faLabel1);
            this.tabPh1.Controls.Add(this.txtSo_Ct);
            this.tabPh1.Controls.Add(this.faLabel11);
            this.tabPh1.Controls.Add(this.faLabel2);
            this.tabPh1.Controls.Add(this.txtNgay_Lct);
            this.tabPh1.Controls.Add(this.faLabel3);
            this.tabPh1.Controls.Add(this.txtNgay_Ct);
            this.tabPh1.Controls.Add(this.faLabel4);
            this.tabPh1.Controls.Add(this.txtTen_Kh);
            this.tabPh1.Controls.Add(this.txtMa_Nt);
            this.tabPh1.Controls.Add(this.txtDien_Giai);
            this.tabPh1.Controls.Add(this.txtTy_Gia);
            this.tabPh1.Controls.Add(this.txtOng_Ba);
            this.tabPh1.Controls.Add(this.faLabel5);
            this.tabPh1.Controls.Add(this.txtMa_Kh);
            this.tabPh1.Controls.Add(this.txtStatus);
            this.tabPh1.Controls.Add(this.faLabel9);
            this.tabPh1.Controls.Add(this.faLabel6);
            this.tabPh1.Controls.Add(this.faLabel8);
            this.tabPh1.Controls.Add(this.cboAction);
            this.tabPh1.Controls.Add(this.faLabel7);
            this.tabPh1.Location = new System.Drawing.Point(4, 22);
            this.tabPh1.Name = "tabPh1";
            this.tabPh1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPh1.Size = new System.Drawing.Size(794, 185);
            this.tabPh1.TabIndex = 0;
            this.tabPh1.Tag = "#L=950#";
            this.tabPh1.Text = "Thông tin chính";
            this.tabPh1.UseVisualStyleBackColor = true;
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(318, 10);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(62, 15);
            this.faLabel13.TabIndex = 261;
            this.faLabel13.Tag = "#L=129#";
            this.faLabel13.Value = "Loai phieu";
            this.faLabel13.Visible = false;
            // 
            // txtSo_ct_pnd_auto
            // 
            this.txtSo_ct_pnd_auto.AttachInGrid = false;
            this.txtSo_ct_pnd_auto.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pnd_auto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSo_ct_pnd_auto.Items = null;
            this.txtSo_ct_pnd_auto.Location = new System.Drawing.Point(416, 6);
            this.txtSo_ct_pnd_auto.MaxLength = 0;
            this.txtSo_ct_pnd_auto.Name = "txtSo_ct_pnd_auto";
            this.txtSo_ct_pnd_auto.OldValue = null;
            this.txtSo_ct_pnd_auto.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct_pnd_auto.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct_pnd_auto.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct_pnd_auto.ReadOnly = true;
            this.txtSo_ct_pnd_auto.Size = new System.Drawing.Size(96, 20);
            this.txtSo_ct_pnd_auto.TabIndex = 260;
            this.txtSo_ct_pnd_auto.Tag = null;
            this.txtSo_ct_pnd_auto.Visible = false;
            // 
            // faLabel21
            // 
            this.faLabel21.AutoSize = true;
            this.faLabel21.Location = new System.Drawing.Point(11, 130);
            this.faLabel21.Name = "faLabel21";
            this.faLabel21.Size = new System.Drawing.Size(62, 15);
            this.faLabel21.TabIndex = 259;
            this.faLabel21.Tag = null;
            this.faLabel21.Value = "Tìm kiếm";
            // 
            // txbFind
            // 
            this.txbFind.AttachInGrid = false;
            this.txbFind.BorderColor = System.Drawing.Color.Gray;
            this.txbFind.Items = null;
            this.txbFind.Location = new System.Drawing.Point(109, 127);
            this.txbFind.MaxLength = 0;
            this.txbFind.Name = "txbFind";
            this.txbFind.OldValue = null;
            this.txbFind.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txbFind.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txbFind.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txbFind.Size = new System.Drawing.Size(326, 20);
            this.txbFind.TabIndex = 258;
            this.txbFind.Tag = null;
            this.txbFind.TextChanged += new System.EventHandler(this.txbFind_TextChanged);
            // 
            // txtten_loainx
            // 
            this.txtten_loainx.AutoSize = true;
            this.txtten_loainx.Location = new System.Drawing.Point(211, 107);
            this.txtten_loainx.Name = "txtten_loainx";
            this.txtten_loainx.Size = new System.Drawing.Size(76, 15);
            this.txtten_loainx.TabIndex = 237;
            this.txtten_loainx.Tag = null;
            this.txtten_loainx.Value = "";
            // 
            // faLabel10
            // 
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(11, 107);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(62, 15);
            this.faLabel10.TabIndex = 236;
            this.faLabel10.Tag = "#L=032#";
            this.faLabel10.Value = "Loai phieu";
            // 
            // txtma_loainx
            // 
            this.txtma_loainx.AttachInGrid = false;
            this.txtma_loainx.BorderColor = System.Drawing.Color.Gray;
            this.txtma_loainx.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtma_loainx.Items = null;
            this.txtma_loainx.Location = new System.Drawing.Point(109, 103);
            this.txtma_loainx.MaxLength = 0;
            this.txtma_loainx.Name = "txtma_loainx";
            this.txtma_loainx.OldValue = null;
            this.txtma_loainx.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtma_loainx.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtma_loainx.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtma_loainx.Size = new System.Drawing.Size(96, 20);
            this.txtma_loainx.TabIndex = 4;
            this.txtma_loainx.Tag = "#NB#";
            this.txtma_loainx.Validated += new System.EventHandler(this.txtma_loainx_Validated);
            // 
            // lblDvcd
            // 
            this.lblDvcd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDvcd.AutoSize = true;
            this.lblDvcd.Location = new System.Drawing.Point(559, 11);
            this.lblDvcd.Name = "lblDvcd";
            this.lblDvcd.Size = new System.Drawing.Size(47, 15);
            this.lblDvcd.TabIndex = 234;
            this.lblDvcd.Tag = "#L=951#";
            this.lblDvcd.Value = "Đơn vị";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_dvcs.Enabled = false;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(702, 7);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_dvcs.ReadOnly = true;
            this.txtMa_dvcs.Size = new System.Drawing.Size(84, 20);
            this.txtMa_dvcs.TabIndex = 233;
            this.txtMa_dvcs.Tag = "#NB#";
            // 
            // txbMa_bang_gia
            // 
            this.txbMa_bang_gia.AddItemSeparator = ';';
            this.txbMa_bang_gia.Caption = "";
            this.txbMa_bang_gia.CaptionHeight = 17;
            this.txbMa_bang_gia.CaptionStyle = style17;
            this.txbMa_bang_gia.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txbMa_bang_gia.ColumnCaptionHeight = 17;
            this.txbMa_bang_gia.ColumnFooterHeight = 17;
            this.txbMa_bang_gia.ContentHeight = 18;
            this.txbMa_bang_gia.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txbMa_bang_gia.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txbMa_bang_gia.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbMa_bang_gia.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txbMa_bang_gia.EditorHeight = 18;
            this.txbMa_bang_gia.EvenRowStyle = style18;
            this.txbMa_bang_gia.FooterStyle = style19;
            this.txbMa_bang_gia.HeadingStyle = style20;
            this.txbMa_bang_gia.HighLightRowStyle = style21;
            this.txbMa_bang_gia.Images.Add(((System.Drawing.Image)(resources.GetObject("txbMa_bang_gia.Images"))));
            this.txbMa_bang_gia.ItemHeight = 15;
            this.txbMa_bang_gia.ItemsString = null;
            faList5.Display = "Sử dụng";
            faList5.Value = "1";
            this.txbMa_bang_gia.List = new FA.Form.Control.FAList[] {
        faList5};
            this.txbMa_bang_gia.Location = new System.Drawing.Point(4, 239);
            this.txbMa_bang_gia.MatchEntryTimeout = ((long)(2000));
            this.txbMa_bang_gia.MaxDropDownItems = ((short)(5));
            this.txbMa_bang_gia.MaxLength = 32767;
            this.txbMa_bang_gia.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txbMa_bang_gia.Name = "txbMa_bang_gia";
            this.txbMa_bang_gia.OddRowStyle = style22;
            this.txbMa_bang_gia.OldValue = null;
            this.txbMa_bang_gia.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txbMa_bang_gia.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txbMa_bang_gia.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList6.Display = "Sử dụng";
            faList6.Value = "1";
            this.txbMa_bang_gia.select = faList6;
            this.txbMa_bang_gia.SelectedStyle = style23;
            this.txbMa_bang_gia.Size = new System.Drawing.Size(148, 24);
            this.txbMa_bang_gia.Style = style24;
            this.txbMa_bang_gia.TabIndex = 207;
            this.txbMa_bang_gia.TabStop = false;
            this.txbMa_bang_gia.Text = "faCombo2";
            this.txbMa_bang_gia.PropBag = resources.GetString("txbMa_bang_gia.PropBag");
            // 
            // txbHide_col_yn
            // 
            this.txbHide_col_yn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txbHide_col_yn.AutoSize = true;
            this.txbHide_col_yn.BackColor = System.Drawing.SystemColors.Control;
            this.txbHide_col_yn.Location = new System.Drawing.Point(663, 264);
            this.txbHide_col_yn.Name = "txbHide_col_yn";
            this.txbHide_col_yn.Size = new System.Drawing.Size(129, 19);
            this.txbHide_col_yn.TabIndex = 208;
            this.txbHide_col_yn.TabStop = false;
            this.txbHide_col_yn.Tag = "#L=952#";
            this.txbHide_col_yn.Text = "Hiển thị các cột ần";
            this.txbHide_col_yn.UseVisualStyleBackColor = false;
            this.txbHide_col_yn.CheckedChanged += new System.EventHandler(this.txtHide_col_yn_CheckedChanged);
            // 
            // txtSo_ct_tk1
            // 
            this.txtSo_ct_tk1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSo_ct_tk1.AttachInGrid = false;
            this.txtSo_ct_tk1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_tk1.Items = null;
            this.txtSo_ct_tk1.Location = new System.Drawing.Point(139, 539);
            this.txtSo_ct_tk1.MaxLength = 0;
            this.txtSo_ct_tk1.Name = "txtSo_ct_tk1";
            this.txtSo_ct_tk1.OldValue = null;
            this.txtSo_ct_tk1.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct_tk1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((((C1.Win.C1Input.PreValidationInheritFlags.Validation | C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive) 
            | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimStart) 
            | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct_tk1.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct_tk1.ReadOnly = true;
            this.txtSo_ct_tk1.Size = new System.Drawing.Size(84, 20);
            this.txtSo_ct_tk1.TabIndex = 210;
            this.txtSo_ct_tk1.Tag = null;
            this.txtSo_ct_tk1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_ct_tk1.TrimStart = true;
            // 
            // lblSo_ct_tk1
            // 
            this.lblSo_ct_tk1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSo_ct_tk1.AutoSize = true;
            this.lblSo_ct_tk1.Location = new System.Drawing.Point(11, 543);
            this.lblSo_ct_tk1.Name = "lblSo_ct_tk1";
            this.lblSo_ct_tk1.Size = new System.Drawing.Size(74, 15);
            this.lblSo_ct_tk1.TabIndex = 211;
            this.lblSo_ct_tk1.Tag = null;
            this.lblSo_ct_tk1.Value = "Phiếu thống kê (tự động)";
            // 
            // voucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 591);
            this.Controls.Add(this.txtSo_ct_tk1);
            this.Controls.Add(this.lblSo_ct_tk1);
            this.Controls.Add(this.txbHide_col_yn);
            this.Controls.Add(this.txbMa_bang_gia);
            this.Controls.Add(this.tabPh);
            this.Controls.Add(this.faLabel12);
            this.Controls.Add(this.txtT_So_Luong);
            this.Controls.Add(this.txtT_Tien);
            this.Controls.Add(this.txtT_Tien_Nt);
            this.Controls.Add(this.tabCt);
            this.Name = "voucher";
            this.Text = "voucher";
            this.Load += new System.EventHandler(this.voucher_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cboAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTy_Gia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            this.tabCt.ResumeLayout(false);
            this.tabPageCt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOng_Ba)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDien_Giai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_Tien_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtT_So_Luong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen_gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).EndInit();
            this.tabPh.ResumeLayout(false);
            this.tabPh1.ResumeLayout(false);
            this.tabPh1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd_auto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtten_loainx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_loainx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDvcd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbMa_bang_gia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_tk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSo_ct_tk1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
