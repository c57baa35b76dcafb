/*
 * Provides a modal dialog that adds or edits one product attribute record of a given data item
 * type. The caller sets flag, dataItemTypeGuid and, for editing, editGuid before showing it. On
 * Load, LoadData either asks the "ProductAttribute" facade for the current highest code and
 * proposes the next one, or fetches the record to edit. The confirm button posts every field
 * through SaveData. After each successful save the dialog switches itself to add mode with a fresh
 * code, so several records can be entered in a row, and isRefresh makes closing report OK to the
 * caller.
 */
namespace ERP.Win.ProductAttribute
{
    using Ixtarix.Common.Win;
    using Ixtarix.Common.Win.Controls;
    using Ixtarix.RCP.NET;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAddOrEdit : FormBase
    {
        private Button btnCancle;
        private Button btnOK;
        private IContainer components;
        /// <summary>
        /// Set by the caller before showing the dialog and sent with the code and save requests, so
        /// codes and saves are scoped to one data item type.
        /// </summary>
        public string dataItemTypeGuid;
        /// <summary>
        /// Last highest code returned by ReturnMaxCode; GetNewMaxCode pads the next code to its
        /// length.
        /// </summary>
        private string newCode;
        /// <summary>
        /// Key of the record being edited; it is empty in add mode and reset to empty after every
        /// successful save.
        /// </summary>
        public string editGuid;
        /// <summary>
        /// LoadData compares this against "新增" and "修改"; any other value leaves the fields
        /// untouched. It is also sent to the server as "Flag" and is set to "新增" after a save.
        /// </summary>
        public string flag;
        private GroupBox groupBox1;
        /// <summary>
        /// Becomes true after the first successful save and is never reset, so cancelling after any
        /// save still returns DialogResult.OK.
        /// </summary>
        private bool isRefresh;
        /// <summary>
        /// Recreated for each facade request, and HasError and Error are read right after each
        /// DoPostBack.
        /// </summary>
        private Ixtarix.RCP.NET.NetAccesser accesser;
        private Ixtarix.Common.Win.Controls.RmText rmTxtCode;
        private Ixtarix.Common.Win.Controls.RmText rmTxtName;
        private Ixtarix.Common.Win.Controls.RmText rmTxtNotes;

        public frmAddOrEdit()
        {
            this.flag = "";
            this.editGuid = "";
            this.dataItemTypeGuid = "";
            this.newCode = "";
            this.isRefresh = false;
            this.accesser = null;
            this.InitializeComponent();
            // Handlers are attached only after InitializeComponent has created the controls they
            // reference.
            base.Load += new EventHandler(this.frmAddOrEdit_Load);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
        }

        /// <summary>
        /// Increments the numeric tail of code, keeps its prefix and, where it fits, keeps the
        /// width of newCode. For "A009" the scan finds 'A' at index 0, so preCode is "A" and
        /// midCode is "009". 9+1=10, and "10" plus the prefix is 3 characters, shorter than 4, so
        /// the tail is padded to "010", giving "A010". For "A999" the result "A1000" is longer than
        /// 4 and comes back unpadded. Any parse failure shows the message and returns empty.
        /// </summary>
        private string GetNewMaxCode(string code)
        {
            try
            {
                // An empty code, including the empty result ReturnMaxCode gives on error, starts
                // numbering at "1".
                if (code == "")
                {
                    return "1";
                }
                // A single character is parsed whole, so "5" becomes "6"; a single non-digit such
                // as "A" throws and ends in the catch.
                if (code.Length == 1)
                {
                    code = (Convert.ToInt32(code) + 1).ToString();
                    return code;
                }
                // location stays -1 for an all-digit code, which makes preCode empty, so "0099"
                // becomes "0100".
                int location = -1;
                int codeMaxLength = this.newCode.Length;
                char[] characters = code.ToCharArray();
                for (int i = characters.Length - 1; i >= 0; i--)
                {
                    if (!((characters[i] >= '0') && (characters[i] <= '9')))
                    {
                        location = i;
                        break;
                    }
                }
                string preCode = code.Substring(0, location + 1);
                // When the last character is not a digit, midCode is empty and Convert.ToInt32
                // throws, so the method returns empty.
                string midCode = code.Substring(location + 1, code.Length - preCode.Length);
                int newMidCode = Convert.ToInt32(midCode) + 1;
                // Padding is applied only when the incremented value is shorter than the old code;
                // otherwise the tail simply grows by a digit.
                if ((newMidCode.ToString().Length + preCode.Length) < codeMaxLength)
                {
                    code = preCode + newMidCode.ToString().PadLeft(codeMaxLength - preCode.Length, '0');
                    return code;
                }
                code = preCode + newMidCode.ToString();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
                return "";
            }
            return code;
        }

        /// <summary>
        /// In add mode newCode must be assigned before GetNewMaxCode runs, because the padding
        /// width is read from it.
        /// </summary>
        private void LoadData()
        {
            try
            {
                if (this.flag == "新增")
                {
                    this.newCode = this.ReturnMaxCode(this.dataItemTypeGuid);
                    this.rmTxtCode.Text = this.GetNewMaxCode(this.newCode);
                    this.rmTxtName.Text = "";
                    this.rmTxtNotes.Text = "";
                    this.rmTxtCode.Focus();
                }
                else if (this.flag == "修改")
                {
                    // With no record key in edit mode, the dialog shows a message and closes
                    // itself during Load.
                    if (this.editGuid == "")
                    {
                        base.ShowMessage("加载修改数据失败！");
                        base.Close();
                    }
                    else
                    {
                        this.accesser = new Ixtarix.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
                        object obj = this.accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "LoadEditData", this.editGuid);
                        if (this.accesser.HasError)
                        {
                            base.ShowMessage(this.accesser.Error.Message);
                        }
                        else if (obj != null)
                        {
                            DataTable table = (DataTable)obj;
                            // Only the first row of the returned table is read; an empty table
                            // throws, and the exception message is shown instead.
                            this.rmTxtCode.Text = table.Rows[0]["Code"].ToString();
                            this.rmTxtName.Text = table.Rows[0]["Name"].ToString();
                            this.rmTxtNotes.Text = table.Rows[0]["Notes"].ToString();
                            this.rmTxtCode.Focus();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// Sends every field as a Hashtable to the facade "SaveData" action, with a help code
        /// derived from the name text. The server answers with a string: non-empty text is shown as
        /// a message and focus returns to the code field, while an empty string means success.
        /// </summary>
        private void SaveData()
        {
            try
            {
                this.accesser = new Ixtarix.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
                Hashtable paras = new Hashtable();
                string helpCode = base.GetHelpCode(this.rmTxtName.Text).ToString();
                paras.Add("Flag", this.flag);
                paras.Add("EditGuid", this.editGuid);
                paras.Add("Code", this.rmTxtCode.Text);
                paras.Add("Name", this.rmTxtName.Text);
                paras.Add("HelpCode", helpCode);
                paras.Add("Notes", this.rmTxtNotes.Text);
                paras.Add("DataItemTypeGuid", this.dataItemTypeGuid);
                object obj = this.accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "SaveData", paras);
                if (this.accesser.HasError)
                {
                    base.ShowMessage(this.accesser.Error.Message);
                }
                else if (obj != null)
                {
                    if (obj.ToString() != "")
                    {
                        base.ShowMessage(obj.ToString());
                        this.rmTxtCode.Focus();
                    }
                    else
                    {
                        // On success the dialog stays open and resets to add mode with the next
                        // code. The caller learns of the save only through isRefresh when the
                        // dialog closes.
                        base.ShowMessage("保存成功！");
                        this.isRefresh = true;
                        this.flag = "新增";
                        this.editGuid = "";
                        this.newCode = this.ReturnMaxCode(this.dataItemTypeGuid);
                        this.rmTxtCode.Text = this.GetNewMaxCode(this.newCode);
                        this.rmTxtName.Text = "";
                        this.rmTxtNotes.Text = "";
                        this.rmTxtCode.Focus();
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// Asks the facade for the highest existing code of the current data item type. A server
        /// error or a null reply gives empty with no message, which makes GetNewMaxCode propose
        /// "1".
        /// </summary>
        private string ReturnMaxCode(string dataItemTypeGuid)
        {
            try
            {
                this.accesser = new Ixtarix.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
                object obj = this.accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "ReturnMaxCode", this.dataItemTypeGuid);
                if (this.accesser.HasError)
                {
                    return "";
                }
                if (obj == null)
                {
                    return "";
                }
                return obj.ToString();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
                return "";
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog: OK after any save lets frmMain reload its
        /// grid, and Cancel otherwise.
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.isRefresh)
                {
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    base.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveData();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmAddOrEdit_Load(object sender, EventArgs e)
        {
            try
            {
                this.LoadData();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// Lays out the three captioned RmText fields, the two buttons and a thin separating group
        /// box in a fixed-size dialog centred on screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.rmTxtCode = new Ixtarix.Common.Win.Controls.RmText();
            this.rmTxtName = new Ixtarix.Common.Win.Controls.RmText();
            this.rmTxtNotes = new Ixtarix.Common.Win.Controls.RmText();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            base.SuspendLayout();
            this.rmTxtCode.AimField = "";
            this.rmTxtCode.AttachInfo = "";
            this.rmTxtCode.AutoTab = true;
            this.rmTxtCode.Caption = "编号：";
            this.rmTxtCode.CaptionWidth = 60;
            this.rmTxtCode.Code = "";
            this.rmTxtCode.CtrlObject = null;
            this.rmTxtCode.DataSelectType = "";
            this.rmTxtCode.DefaultValue = "";
            this.rmTxtCode.FacadeURL = "";
            this.rmTxtCode.FieldName = "";
            this.rmTxtCode.GUID = "";
            this.rmTxtCode.HideCols = "";
            this.rmTxtCode.IsMust = false;
            this.rmTxtCode.IsSpaceAllSelect = false;
            this.rmTxtCode.LinkType = emLinkType.TCP;
            this.rmTxtCode.Location = new Point(13, 13);
            this.rmTxtCode.MaxLength = 32767;
            this.rmTxtCode.Multiline = false;
            this.rmTxtCode.Name = "rmTxtCode";
            this.rmTxtCode.NetInfo = "";
            this.rmTxtCode.OriGuid = "";
            this.rmTxtCode.OriValue = "";
            this.rmTxtCode.QuoteColumns = "";
            this.rmTxtCode.QuoteValues = "";
            this.rmTxtCode.RefreshType = emRefreshType.Always;
            this.rmTxtCode.Relation = "";
            this.rmTxtCode.SelectCode = "";
            this.rmTxtCode.SelectGuid = "";
            this.rmTxtCode.SelectName = "";
            this.rmTxtCode.SelectOther = "";
            this.rmTxtCode.SelectValueOther = "";
            this.rmTxtCode.Size = new Size(260, 20);
            this.rmTxtCode.SysDate = new DateTime(0L);
            this.rmTxtCode.TabIndex = 0;
            this.rmTxtCode.TextBoxEnabled = true;
            this.rmTxtCode.Type = emTextBoxType.TextBox;
            this.rmTxtCode.Value = "";
            this.rmTxtName.AimField = "";
            this.rmTxtName.AttachInfo = "";
            this.rmTxtName.AutoTab = true;
            this.rmTxtName.Caption = "名称：";
            this.rmTxtName.CaptionWidth = 60;
            this.rmTxtName.Code = "";
            this.rmTxtName.CtrlObject = null;
            this.rmTxtName.DataSelectType = "";
            this.rmTxtName.DefaultValue = "";
            this.rmTxtName.FacadeURL = "";
            this.rmTxtName.FieldName = "";
            this.rmTxtName.GUID = "";
            this.rmTxtName.HideCols = "";
            this.rmTxtName.IsMust = false;
            this.rmTxtName.IsSpaceAllSelect = false;
            this.rmTxtName.LinkType = emLinkType.TCP;
            this.rmTxtName.Location = new Point(13, 40);
            this.rmTxtName.MaxLength = 32767;
            this.rmTxtName.Multiline = false;
            this.rmTxtName.Name = "rmTxtName";
            this.rmTxtName.NetInfo = "";
            this.rmTxtName.OriGuid = "";
            this.rmTxtName.OriValue = "";
            this.rmTxtName.QuoteColumns = "";
            this.rmTxtName.QuoteValues = "";
            this.rmTxtName.RefreshType = emRefreshType.Always;
            this.rmTxtName.Relation = "";
            this.rmTxtName.SelectCode = "";
            this.rmTxtName.SelectGuid = "";
            this.rmTxtName.SelectName = "";
            this.rmTxtName.SelectOther = "";
            this.rmTxtName.SelectValueOther = "";
            this.rmTxtName.Size = new Size(260, 20);
            this.rmTxtName.SysDate = new DateTime(0L);
            this.rmTxtName.TabIndex = 1;
            this.rmTxtName.TextBoxEnabled = true;
            this.rmTxtName.Type = emTextBoxType.TextBox;
            this.rmTxtName.Value = "";
            this.rmTxtNotes.AimField = "";
            this.rmTxtNotes.AttachInfo = "";
            this.rmTxtNotes.AutoTab = true;
            this.rmTxtNotes.Caption = "备注：";
            this.rmTxtNotes.CaptionWidth = 60;
            this.rmTxtNotes.Code = "";
            this.rmTxtNotes.CtrlObject = null;
            this.rmTxtNotes.DataSelectType = "";
            this.rmTxtNotes.DefaultValue = "";
            this.rmTxtNotes.FacadeURL = "";
            this.rmTxtNotes.FieldName = "";
            this.rmTxtNotes.GUID = "";
            this.rmTxtNotes.HideCols = "";
            this.rmTxtNotes.IsMust = false;
            this.rmTxtNotes.IsSpaceAllSelect = false;
            this.rmTxtNotes.LinkType = emLinkType.TCP;
            this.rmTxtNotes.Location = new Point(13, 67);
            this.rmTxtNotes.MaxLength = 32767;
            this.rmTxtNotes.Multiline = false;
            this.rmTxtNotes.Name = "rmTxtNotes";
            this.rmTxtNotes.NetInfo = "";
            this.rmTxtNotes.OriGuid = "";
            this.rmTxtNotes.OriValue = "";
            this.rmTxtNotes.QuoteColumns = "";
            this.rmTxtNotes.QuoteValues = "";
            this.rmTxtNotes.RefreshType = emRefreshType.Always;
            this.rmTxtNotes.Relation = "";
            this.rmTxtNotes.SelectCode = "";
            this.rmTxtNotes.SelectGuid = "";
            this.rmTxtNotes.SelectName = "";
            this.rmTxtNotes.SelectOther = "";
            this.rmTxtNotes.SelectValueOther = "";
            this.rmTxtNotes.Size = new Size(260, 20);
            this.rmTxtNotes.SysDate = new DateTime(0L);
            this.rmTxtNotes.TabIndex = 2;
            this.rmTxtNotes.TextBoxEnabled = true;
            this.rmTxtNotes.Type = emTextBoxType.TextBox;
            this.rmTxtNotes.Value = "";
            this.btnOK.Location = new Point(114, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancle.Location = new Point(195, 114);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(75, 23);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.groupBox1.Location = new Point(-4, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(304, 10);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(292, 149);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnCancle);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.rmTxtNotes);
            base.Controls.Add(this.rmTxtName);
            base.Controls.Add(this.rmTxtCode);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAddOrEdit";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "属性编辑";
            base.ResumeLayout(false);
        }

    }
}
