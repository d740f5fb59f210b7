/*
 * Filter dialog with code boxes, each paired with a name label. On load it binds every box to a
 * catalog lookup. OK requires the first two codes and publishes one optional code through the
 * shared member voucher.sma_nx.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using FA.Data;
namespace voucher 
{
	public class frmFilterKK : FA.Form.Control.FAForm 
	{
		private FA.Form.Control.FAGroupBox faGroupBox1;
		public FA.Form.Control.FATextBox txtMa_ky_kk;
		public FA.Form.Control.FALabel faLabel3;
		public FA.Form.Control.FATextBox txtMa_kho;
		public FA.Form.Control.FALabel lblTen_kho;
		public FA.Form.Control.FALabel label1;
		
		public FA.Form.Control.FALabel faLabel10;
		public FA.Form.Control.FATextBox txtNh_vt3;
		public FA.Form.Control.FALabel lblten_nh_vt3;
		public FA.Form.Control.FALabel faLabel6;
		public FA.Form.Control.FATextBox txtNh_vt2;
		public FA.Form.Control.FALabel lblten_nh_vt2;
		public FA.Form.Control.FALabel faLabel7;
		public FA.Form.Control.FATextBox txtNh_vt1;
		public FA.Form.Control.FALabel lblten_nh_vt1;
		public FA.Form.Control.FALabel lblTen_ky_kk;
		
		public FA.Form.Control.FALabel lblTen_nx;
		public FA.Form.Control.FATextBox txtMa_nx;
		public FA.Form.Control.FALabel LBLMa_nx;

		private FA.Form.Control.FAGroupBox faGroupBox2;
		private FA.Form.Control.FAButton btnOk;
		
		 
		public frmFilterKK()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		
		private void frmFilterKK_Load(object sender, System.EventArgs e)
		{
			this.Text = FA.Global.Message.Str("977");

			// The lookup objects are not kept in fields. Each one receives its own text box and
			// label. The third argument is true only for the two codes that btnOk_Click requires.
			LookUpLib lookupTK = new LookUpLib(txtMa_nx, lblTen_nx, false, true, "dmnx");
			LookUpLib lookup = new LookUpLib(txtMa_ky_kk, lblTen_ky_kk, true, true, "dmkykk");
			LookUpLib lookupKho = new LookUpLib(txtMa_kho, lblTen_kho, true, true, "dmkho");
			// All three group boxes query the same dmnhvt table and differ only in their loai_nh
			// filter, 1 to 3.
			LookUpLib lookupTK1 = new LookUpLib(txtNh_vt1, lblten_nh_vt1, false, true, "loai_nh = 1", "dmnhvt");
			LookUpLib lookupTK2 = new LookUpLib(txtNh_vt2, lblten_nh_vt2, false, true, "loai_nh = 2", "dmnhvt");
			LookUpLib lookupTK3 = new LookUpLib(txtNh_vt3, lblten_nh_vt3, false, true, "loai_nh = 3", "dmnhvt");
		}
        private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The period code is checked before the warehouse code. The first empty field gets
			// focus, and returning leaves DialogResult unset, so the form stays open.
			if (Public.Get_String(txtMa_ky_kk.Value) == "")
			{
				Msg.Alert(FA.Global.Message.Str("981"));
				txtMa_ky_kk.Focus();
				return;
			}

			if (Public.Get_String(txtMa_kho.Value) == "")
			{
				Msg.Alert(FA.Global.Message.Str("982"));
				txtMa_kho.Focus();
				return;
			}
			
			// This is the only value copied out here. The other inputs stay reachable through the
			// form's public text boxes.
			voucher.sma_nx = Public.Get_String(txtMa_nx.Value);

			// Setting DialogResult closes a form shown with ShowDialog.
			this.DialogResult = DialogResult.OK;


		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
			this.btnOk = new FA.Form.Control.FAButton();
			this.txtMa_ky_kk = new FA.Form.Control.FATextBox();
			this.faLabel3 = new FA.Form.Control.FALabel();
			this.txtMa_kho = new FA.Form.Control.FATextBox();
			this.lblTen_kho = new FA.Form.Control.FALabel();
			this.label1 = new FA.Form.Control.FALabel();
			this.faLabel10 = new FA.Form.Control.FALabel();
			this.txtNh_vt3 = new FA.Form.Control.FATextBox();
			this.lblten_nh_vt3 = new FA.Form.Control.FALabel();
			this.faLabel6 = new FA.Form.Control.FALabel();
			this.txtNh_vt2 = new FA.Form.Control.FATextBox();
			this.lblten_nh_vt2 = new FA.Form.Control.FALabel();
			this.faLabel7 = new FA.Form.Control.FALabel();
			this.txtNh_vt1 = new FA.Form.Control.FATextBox();
			this.lblten_nh_vt1 = new FA.Form.Control.FALabel();
			this.lblTen_ky_kk = new FA.Form.Control.FALabel();
			this.lblTen_nx = new FA.Form.Control.FALabel();
			this.txtMa_nx = new FA.Form.Control.FATextBox();
			this.LBLMa_nx = new FA.Form.Control.FALabel();
			this.faGroupBox2 = new FA.Form.Control.FAGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.txtMa_ky_kk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTen_kho)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNh_vt3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblten_nh_vt3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNh_vt2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblten_nh_vt2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNh_vt1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblten_nh_vt1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTen_ky_kk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTen_nx)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMa_nx)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LBLMa_nx)).BeginInit();
			this.SuspendLayout();
			// 
			// faGroupBox1
			// 
			this.faGroupBox1.Location = new System.Drawing.Point(5, -2);
			this.faGroupBox1.Name = "faGroupBox1";
			this.faGroupBox1.Size = new System.Drawing.Size(377, 125);
			this.faGroupBox1.TabIndex = 2;
			this.faGroupBox1.TabStop = false;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOk.Location = new System.Drawing.Point(12, 166);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(88, 24);
			this.btnOk.TabIndex = 6;
			this.btnOk.Tag = "#L=959#";
			this.btnOk.Text = "&Nhận";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// txtMa_ky_kk
			// 
			this.txtMa_ky_kk.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtMa_ky_kk.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtMa_ky_kk.Items = null;
			this.txtMa_ky_kk.Location = new System.Drawing.Point(125, 10);
			this.txtMa_ky_kk.MaxLength = 0;
			this.txtMa_ky_kk.Name = "txtMa_ky_kk";
			this.txtMa_ky_kk.OldValue = null;
			this.txtMa_ky_kk.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
			this.txtMa_ky_kk.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.Maximum | C1.Win.C1Input.PreValidationInheritFlags.Minimum) 
				| C1.Win.C1Input.PreValidationInheritFlags.Filter)));
			this.txtMa_ky_kk.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
			this.txtMa_ky_kk.Size = new System.Drawing.Size(79, 20);
			this.txtMa_ky_kk.TabIndex = 0;
			this.txtMa_ky_kk.Tag = null;
			// 
			// faLabel3
			// 
			this.faLabel3.Location = new System.Drawing.Point(16, 12);
			this.faLabel3.Name = "faLabel3";
			this.faLabel3.Size = new System.Drawing.Size(104, 16);
			this.faLabel3.TabIndex = 94;
			this.faLabel3.Tag = "#L=978#";
			this.faLabel3.Value = "Mã kỳ KK";
			// 
			// txtMa_kho
			// 
			this.txtMa_kho.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtMa_kho.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtMa_kho.Items = null;
			this.txtMa_kho.Location = new System.Drawing.Point(125, 32);
			this.txtMa_kho.MaxLength = 0;
			this.txtMa_kho.Name = "txtMa_kho";
			this.txtMa_kho.OldValue = null;
			this.txtMa_kho.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
			this.txtMa_kho.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.Maximum | C1.Win.C1Input.PreValidationInheritFlags.Minimum) 
				| C1.Win.C1Input.PreValidationInheritFlags.Filter)));
			this.txtMa_kho.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
			this.txtMa_kho.Size = new System.Drawing.Size(79, 20);
			this.txtMa_kho.TabIndex = 1;
			this.txtMa_kho.Tag = null;
			// 
			// lblTen_kho
			// 
			this.lblTen_kho.AutoSize = true;
			this.lblTen_kho.Location = new System.Drawing.Point(207, 36);
			this.lblTen_kho.Name = "lblTen_kho";
			this.lblTen_kho.Size = new System.Drawing.Size(60, 13);
			this.lblTen_kho.TabIndex = 98;
			this.lblTen_kho.Tag = "RF";
			this.lblTen_kho.Value = "Ten kho";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 97;
			this.label1.Tag = "#L=979#";
			this.label1.Value = "Mã kho";
			// 
			// faLabel10
			// 
			this.faLabel10.AutoSize = true;
			this.faLabel10.Location = new System.Drawing.Point(16, 102);
			this.faLabel10.Name = "faLabel10";
			this.faLabel10.Size = new System.Drawing.Size(54, 13);
			this.faLabel10.TabIndex = 106;
			this.faLabel10.Tag = "#L=971#";
			this.faLabel10.Value = "Nhóm vt3";
			// 
			// txtNh_vt3
			// 
			this.txtNh_vt3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtNh_vt3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNh_vt3.Items = null;
			this.txtNh_vt3.Location = new System.Drawing.Point(125, 98);
			this.txtNh_vt3.MaxLength = 0;
			this.txtNh_vt3.Name = "txtNh_vt3";
			this.txtNh_vt3.OldValue = null;
			this.txtNh_vt3.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
			this.txtNh_vt3.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.Maximum | C1.Win.C1Input.PreValidationInheritFlags.Minimum) 
				| C1.Win.C1Input.PreValidationInheritFlags.Filter)));
			this.txtNh_vt3.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
			this.txtNh_vt3.Size = new System.Drawing.Size(79, 20);
			this.txtNh_vt3.TabIndex = 4;
			this.txtNh_vt3.Tag = null;
			// 
			// lblten_nh_vt3
			// 
			this.lblten_nh_vt3.AutoSize = true;
			this.lblten_nh_vt3.Location = new System.Drawing.Point(207, 102);
			this.lblten_nh_vt3.Name = "lblten_nh_vt3";
			this.lblten_nh_vt3.Size = new System.Drawing.Size(71, 13);
			this.lblten_nh_vt3.TabIndex = 107;
			this.lblten_nh_vt3.Tag = null;
			this.lblten_nh_vt3.Value = "";
			// 
			// faLabel6
			// 
			this.faLabel6.AutoSize = true;
			this.faLabel6.Location = new System.Drawing.Point(16, 80);
			this.faLabel6.Name = "faLabel6";
			this.faLabel6.Size = new System.Drawing.Size(48, 13);
			this.faLabel6.TabIndex = 104;
			this.faLabel6.Tag = "#L=970#";
			this.faLabel6.Value = "Nhóm vt2";
			// 
			// txtNh_vt2
			// 
			this.txtNh_vt2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtNh_vt2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNh_vt2.Items = null;
			this.txtNh_vt2.Location = new System.Drawing.Point(125, 76);
			this.txtNh_vt2.MaxLength = 0;
			this.txtNh_vt2.Name = "txtNh_vt2";
			this.txtNh_vt2.OldValue = null;
			this.txtNh_vt2.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
			this.txtNh_vt2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.Maximum | C1.Win.C1Input.PreValidationInheritFlags.Minimum) 
				| C1.Win.C1Input.PreValidationInheritFlags.Filter)));
			this.txtNh_vt2.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
			this.txtNh_vt2.Size = new System.Drawing.Size(79, 20);
			this.txtNh_vt2.TabIndex = 3;
			this.txtNh_vt2.Tag = null;
			// 
			// lblten_nh_vt2
			// 
			this.lblten_nh_vt2.AutoSize = true;
			this.lblten_nh_vt2.Location = new System.Drawing.Point(207, 80);
			this.lblten_nh_vt2.Name = "lblten_nh_vt2";
			this.lblten_nh_vt2.Size = new System.Drawing.Size(71, 13);
			this.lblten_nh_vt2.TabIndex = 105;
			this.lblten_nh_vt2.Tag = null;
			this.lblten_nh_vt2.Value = "";
			// 
			// faLabel7
			// 
			this.faLabel7.AutoSize = true;
			this.faLabel7.Location = new System.Drawing.Point(16, 58);
			this.faLabel7.Name = "faLabel7";
			this.faLabel7.Size = new System.Drawing.Size(48, 13);
			this.faLabel7.TabIndex = 102;
			this.faLabel7.Tag = "#L=969#";
			this.faLabel7.Value = "Nhóm vt1";
			// 
			// txtNh_vt1
			// 
			this.txtNh_vt1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtNh_vt1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNh_vt1.Items = null;
			this.txtNh_vt1.Location = new System.Drawing.Point(125, 54);
			this.txtNh_vt1.MaxLength = 0;
			this.txtNh_vt1.Name = "txtNh_vt1";
			this.txtNh_vt1.OldValue = null;
			this.txtNh_vt1.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
			this.txtNh_vt1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.Maximum | C1.Win.C1Input.PreValidationInheritFlags.Minimum) 
				| C1.Win.C1Input.PreValidationInheritFlags.Filter)));
			this.txtNh_vt1.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
			this.txtNh_vt1.Size = new System.Drawing.Size(79, 20);
			this.txtNh_vt1.TabIndex = 2;
			this.txtNh_vt1.Tag = null;
			// 
			// lblten_nh_vt1
			// 
			this.lblten_nh_vt1.AutoSize = true;
			this.lblten_nh_vt1.Location = new System.Drawing.Point(207, 58);
			this.lblten_nh_vt1.Name = "lblten_nh_vt1";
			this.lblten_nh_vt1.Size = new System.Drawing.Size(71, 13);
			this.lblten_nh_vt1.TabIndex = 103;
			this.lblten_nh_vt1.Tag = null;
			this.lblten_nh_vt1.Value = "";
			// 
			// lblTen_ky_kk
			// 
			this.lblTen_ky_kk.AutoSize = true;
			this.lblTen_ky_kk.Location = new System.Drawing.Point(210, 13);
			this.lblTen_ky_kk.Name = "lblTen_ky_kk";
			this.lblTen_ky_kk.Size = new System.Drawing.Size(71, 13);
			this.lblTen_ky_kk.TabIndex = 108;
			this.lblTen_ky_kk.Tag = "RF";
			this.lblTen_ky_kk.Value = "Ten kho";
			// 
			// lblTen_nx
			// 
			this.lblTen_nx.AutoSize = true;
			this.lblTen_nx.Location = new System.Drawing.Point(210, 139);
			this.lblTen_nx.Name = "lblTen_nx";
			this.lblTen_nx.Size = new System.Drawing.Size(53, 13);
			this.lblTen_nx.TabIndex = 111;
			this.lblTen_nx.Tag = "RF";
			this.lblTen_nx.Value = "Ten kho";
			// 
			// txtMa_nx
			// 
			this.txtMa_nx.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtMa_nx.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtMa_nx.Items = null;
			this.txtMa_nx.Location = new System.Drawing.Point(125, 136);
			this.txtMa_nx.MaxLength = 0;
			this.txtMa_nx.Name = "txtMa_nx";
			this.txtMa_nx.OldValue = null;
			this.txtMa_nx.PostValidation.Validation = ((C1.Win.C1Input.PostValidationTypeEnum)(1));
			this.txtMa_nx.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.Maximum | C1.Win.C1Input.PreValidationInheritFlags.Minimum) 
				| C1.Win.C1Input.PreValidationInheritFlags.Filter)));
			this.txtMa_nx.PreValidation.Validation = ((C1.Win.C1Input.PreValidationTypeEnum)(1));
			this.txtMa_nx.Size = new System.Drawing.Size(79, 20);
			this.txtMa_nx.TabIndex = 5;
			this.txtMa_nx.Tag = null;
			// 
			// LBLMa_nx
			// 
			this.LBLMa_nx.Location = new System.Drawing.Point(16, 138);
			this.LBLMa_nx.Name = "LBLMa_nx";
			this.LBLMa_nx.Size = new System.Drawing.Size(104, 16);
			this.LBLMa_nx.TabIndex = 110;
			this.LBLMa_nx.Tag = "#L=980#";
			this.LBLMa_nx.Value = "Tk nợ";
			// 
			// faGroupBox2
			// 
			this.faGroupBox2.Location = new System.Drawing.Point(4, 123);
			this.faGroupBox2.Name = "faGroupBox2";
			this.faGroupBox2.Size = new System.Drawing.Size(377, 40);
			this.faGroupBox2.TabIndex = 112;
			this.faGroupBox2.TabStop = false;
			// 
			// frmFilterKK
			// 
			this.ClientSize = new System.Drawing.Size(385, 197);
			this.Controls.Add(this.lblTen_nx);
			this.Controls.Add(this.txtMa_nx);
			this.Controls.Add(this.LBLMa_nx);
			this.Controls.Add(this.lblTen_ky_kk);
			this.Controls.Add(this.faLabel10);
			this.Controls.Add(this.txtNh_vt3);
			this.Controls.Add(this.lblten_nh_vt3);
			this.Controls.Add(this.faLabel6);
			this.Controls.Add(this.txtNh_vt2);
			this.Controls.Add(this.lblten_nh_vt2);
			this.Controls.Add(this.faLabel7);
			this.Controls.Add(this.txtNh_vt1);
			this.Controls.Add(this.lblten_nh_vt1);
			this.Controls.Add(this.txtMa_kho);
			this.Controls.Add(this.lblTen_kho);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtMa_ky_kk);
			this.Controls.Add(this.faLabel3);
			this.Controls.Add(this.faGroupBox1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.faGroupBox2);
			this.Name = "frmFilterKK";
			this.Text = "Lọc số liệu kiểm kê";
			this.Load += new System.EventHandler(this.frmFilterKK_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtMa_ky_kk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMa_kho)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTen_kho)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNh_vt3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblten_nh_vt3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNh_vt2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblten_nh_vt2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNh_vt1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblten_nh_vt1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTen_ky_kk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTen_nx)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMa_nx)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LBLMa_nx)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		
	}
}
