namespace ERP.Win.ProductAttribute
{
    partial class frmPOSOtherEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rmTxtNotes = new Ixtarix.Common.Win.Controls.RmText();
            this.rmTxtName = new Ixtarix.Common.Win.Controls.RmText();
            this.rmTxtCode = new Ixtarix.Common.Win.Controls.RmText();
            this.rmBoolCYCB = new Ixtarix.Common.Win.Controls.RmBoolean();
            this.rmLookUpBillType = new Ixtarix.Common.Win.Controls.RmLookUp();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(0, 159);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 10);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(199, 175);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 10;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(118, 175);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // rmTxtNotes
            // 
            this.rmTxtNotes.AimField = "";
            this.rmTxtNotes.AttachInfo = "";
            this.rmTxtNotes.AttachWhere = "";
            this.rmTxtNotes.AutoTab = true;
            this.rmTxtNotes.Caption = "备注：";
            this.rmTxtNotes.CaptionWidth = 75;
            this.rmTxtNotes.Code = "";
            this.rmTxtNotes.CtrlObject = null;
            this.rmTxtNotes.DataSelectType = "";
            this.rmTxtNotes.DefaultValue = "";
            this.rmTxtNotes.FacadeURL = null;
            this.rmTxtNotes.FieldName = "";
            this.rmTxtNotes.GUID = "";
            this.rmTxtNotes.HelpCodeName = "";
            this.rmTxtNotes.HideCols = "";
            this.rmTxtNotes.IsMust = false;
            this.rmTxtNotes.IsSpaceAllSelect = false;
            this.rmTxtNotes.ItemName = "";
            this.rmTxtNotes.LinkType = Ixtarix.RCP.NET.emLinkType.TCP;
            this.rmTxtNotes.Location = new System.Drawing.Point(11, 64);
            this.rmTxtNotes.MaxLength = 32767;
            this.rmTxtNotes.Multiline = false;
            this.rmTxtNotes.MultiSelectStyle = 0;
            this.rmTxtNotes.Name = "rmTxtNotes";
            this.rmTxtNotes.NetInfo = "";
            this.rmTxtNotes.NextControl = "";
            this.rmTxtNotes.OriGuid = "";
            this.rmTxtNotes.OriValue = "";
            this.rmTxtNotes.QuoteColumns = "";
            this.rmTxtNotes.QuoteValues = "";
            this.rmTxtNotes.RefreshType = Ixtarix.Common.Win.Controls.emRefreshType.None;
            this.rmTxtNotes.Relation = "";
            this.rmTxtNotes.SelectCode = "";
            this.rmTxtNotes.SelectGuid = "";
            this.rmTxtNotes.SelectName = "";
            this.rmTxtNotes.SelectOther = "";
            this.rmTxtNotes.SelectSQL = "";
            this.rmTxtNotes.SelectValueOther = "";
            this.rmTxtNotes.Size = new System.Drawing.Size(260, 20);
            this.rmTxtNotes.SysDate = new System.DateTime(((long)(0)));
            this.rmTxtNotes.TabIndex = 8;
            this.rmTxtNotes.TextBoxEnabled = true;
            this.rmTxtNotes.Type = Ixtarix.Common.Win.Controls.emTextBoxType.Text;
            this.rmTxtNotes.UpdateReadOnly = "";
            this.rmTxtNotes.Upperlower = "";
            this.rmTxtNotes.Value = "";
            // 
            // rmTxtName
            // 
            this.rmTxtName.AimField = "";
            this.rmTxtName.AttachInfo = "";
            this.rmTxtName.AttachWhere = "";
            this.rmTxtName.AutoTab = true;
            this.rmTxtName.Caption = "名称：";
            this.rmTxtName.CaptionWidth = 75;
            this.rmTxtName.Code = "";
            this.rmTxtName.CtrlObject = null;
            this.rmTxtName.DataSelectType = "";
            this.rmTxtName.DefaultValue = "";
            this.rmTxtName.FacadeURL = null;
            this.rmTxtName.FieldName = "";
            this.rmTxtName.GUID = "";
            this.rmTxtName.HelpCodeName = "";
            this.rmTxtName.HideCols = "";
            this.rmTxtName.IsMust = false;
            this.rmTxtName.IsSpaceAllSelect = false;
            this.rmTxtName.ItemName = "";
            this.rmTxtName.LinkType = Ixtarix.RCP.NET.emLinkType.TCP;
            this.rmTxtName.Location = new System.Drawing.Point(12, 38);
            this.rmTxtName.MaxLength = 32767;
            this.rmTxtName.Multiline = false;
            this.rmTxtName.MultiSelectStyle = 0;
            this.rmTxtName.Name = "rmTxtName";
            this.rmTxtName.NetInfo = "";
            this.rmTxtName.NextControl = "";
            this.rmTxtName.OriGuid = "";
            this.rmTxtName.OriValue = "";
            this.rmTxtName.QuoteColumns = "";
            this.rmTxtName.QuoteValues = "";
            this.rmTxtName.RefreshType = Ixtarix.Common.Win.Controls.emRefreshType.None;
            this.rmTxtName.Relation = "";
            this.rmTxtName.SelectCode = "";
            this.rmTxtName.SelectGuid = "";
            this.rmTxtName.SelectName = "";
            this.rmTxtName.SelectOther = "";
            this.rmTxtName.SelectSQL = "";
            this.rmTxtName.SelectValueOther = "";
            this.rmTxtName.Size = new System.Drawing.Size(260, 20);
            this.rmTxtName.SysDate = new System.DateTime(((long)(0)));
            this.rmTxtName.TabIndex = 7;
            this.rmTxtName.TextBoxEnabled = true;
            this.rmTxtName.Type = Ixtarix.Common.Win.Controls.emTextBoxType.Text;
            this.rmTxtName.UpdateReadOnly = "";
            this.rmTxtName.Upperlower = "";
            this.rmTxtName.Value = "";
            // 
            // rmTxtCode
            // 
            this.rmTxtCode.AimField = "";
            this.rmTxtCode.AttachInfo = "";
            this.rmTxtCode.AttachWhere = "";
            this.rmTxtCode.AutoTab = true;
            this.rmTxtCode.Caption = "编号：";
            this.rmTxtCode.CaptionWidth = 75;
            this.rmTxtCode.Code = "";
            this.rmTxtCode.CtrlObject = null;
            this.rmTxtCode.DataSelectType = "";
            this.rmTxtCode.DefaultValue = "";
            this.rmTxtCode.FacadeURL = null;
            this.rmTxtCode.FieldName = "";
            this.rmTxtCode.GUID = "";
            this.rmTxtCode.HelpCodeName = "";
            this.rmTxtCode.HideCols = "";
            this.rmTxtCode.IsMust = false;
            this.rmTxtCode.IsSpaceAllSelect = false;
            this.rmTxtCode.ItemName = "";
            this.rmTxtCode.LinkType = Ixtarix.RCP.NET.emLinkType.TCP;
            this.rmTxtCode.Location = new System.Drawing.Point(11, 12);
            this.rmTxtCode.MaxLength = 32767;
            this.rmTxtCode.Multiline = false;
            this.rmTxtCode.MultiSelectStyle = 0;
            this.rmTxtCode.Name = "rmTxtCode";
            this.rmTxtCode.NetInfo = "";
            this.rmTxtCode.NextControl = "";
            this.rmTxtCode.OriGuid = "";
            this.rmTxtCode.OriValue = "";
            this.rmTxtCode.QuoteColumns = "";
            this.rmTxtCode.QuoteValues = "";
            this.rmTxtCode.RefreshType = Ixtarix.Common.Win.Controls.emRefreshType.None;
            this.rmTxtCode.Relation = "";
            this.rmTxtCode.SelectCode = "";
            this.rmTxtCode.SelectGuid = "";
            this.rmTxtCode.SelectName = "";
            this.rmTxtCode.SelectOther = "";
            this.rmTxtCode.SelectSQL = "";
            this.rmTxtCode.SelectValueOther = "";
            this.rmTxtCode.Size = new System.Drawing.Size(260, 20);
            this.rmTxtCode.SysDate = new System.DateTime(((long)(0)));
            this.rmTxtCode.TabIndex = 6;
            this.rmTxtCode.TextBoxEnabled = true;
            this.rmTxtCode.Type = Ixtarix.Common.Win.Controls.emTextBoxType.Text;
            this.rmTxtCode.UpdateReadOnly = "";
            this.rmTxtCode.Upperlower = "";
            this.rmTxtCode.Value = "";
            // 
            // rmBoolCYCB
            // 
            this.rmBoolCYCB.AimField = "";
            this.rmBoolCYCB.Caption = "参与成本：";
            this.rmBoolCYCB.CaptionWidth = 75;
            this.rmBoolCYCB.CtrlObject = null;
            this.rmBoolCYCB.DefaultValue = "";
            this.rmBoolCYCB.FacadeURL = "";
            this.rmBoolCYCB.FieldName = "";
            this.rmBoolCYCB.IsMust = false;
            this.rmBoolCYCB.LinkType = Ixtarix.RCP.NET.emLinkType.TCP;
            this.rmBoolCYCB.Location = new System.Drawing.Point(13, 91);
            this.rmBoolCYCB.Name = "rmBoolCYCB";
            this.rmBoolCYCB.NetInfo = "";
            this.rmBoolCYCB.Relation = "";
            this.rmBoolCYCB.Size = new System.Drawing.Size(260, 20);
            this.rmBoolCYCB.SysDate = new System.DateTime(((long)(0)));
            this.rmBoolCYCB.TabIndex = 12;
            this.rmBoolCYCB.TextBoxEnabled = true;
            this.rmBoolCYCB.UpdateReadOnly = "";
            this.rmBoolCYCB.Value = false;
            // 
            // rmLookUpBillType
            // 
            this.rmLookUpBillType.Caption = "单据类型：";
            this.rmLookUpBillType.CaptionWidth = 75;
            this.rmLookUpBillType.ComboString = "[1,1,其他入][2,2,其他出][3,3,报溢单][4,4,报损单]";
            this.rmLookUpBillType.CtrlObject = null;
            this.rmLookUpBillType.DataSelectType = "";
            this.rmLookUpBillType.DefaultValue = "";
            this.rmLookUpBillType.FacadeURL = "";
            this.rmLookUpBillType.FieldName = "";
            this.rmLookUpBillType.IsMust = false;
            this.rmLookUpBillType.LinkType = Ixtarix.RCP.NET.emLinkType.TCP;
            this.rmLookUpBillType.Location = new System.Drawing.Point(13, 118);
            this.rmLookUpBillType.Name = "rmLookUpBillType";
            this.rmLookUpBillType.NetInfo = "";
            this.rmLookUpBillType.NextControl = "";
            this.rmLookUpBillType.Size = new System.Drawing.Size(260, 20);
            this.rmLookUpBillType.SysDate = new System.DateTime(((long)(0)));
            this.rmLookUpBillType.TabIndex = 13;
            this.rmLookUpBillType.TextBoxEnabled = true;
            this.rmLookUpBillType.UpdateReadOnly = "";
            this.rmLookUpBillType.Value = "";
            // 
            // frmPOSOtherEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 209);
            this.Controls.Add(this.rmLookUpBillType);
            this.Controls.Add(this.rmBoolCYCB);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rmTxtNotes);
            this.Controls.Add(this.rmTxtName);
            this.Controls.Add(this.rmTxtCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPOSOtherEdit";
            this.Text = "属性编辑";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnOK;
        private Ixtarix.Common.Win.Controls.RmText rmTxtNotes;
        private Ixtarix.Common.Win.Controls.RmText rmTxtName;
        private Ixtarix.Common.Win.Controls.RmText rmTxtCode;
        private Ixtarix.Common.Win.Controls.RmBoolean rmBoolCYCB;
        private Ixtarix.Common.Win.Controls.RmLookUp rmLookUpBillType;
    }
}
