/*
 * A modal dialog that adds or edits one record with a code, a name and notes, sending each read
 * and write to the remote "ProductAttribute" facade. Before showing it, the caller sets flag,
 * editGuid and dataItemTypeGuid. Loading the form runs LoadData, OK runs SaveData, and Cancel ends
 * the dialog. After a successful save the form switches itself to add mode. It then fills the code
 * box with the next code, derived from the server's current maximum, so several records can be
 * entered in a row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ixtarix.Common.Win;
using Ixtarix.Common.Win.Controls;
using System.Collections;
using Ixtarix.Common;

namespace ERP.Win.ProductAttribute
{
    /// <summary>
    /// 属性信息添加修改类
    /// </summary>
    public class frmPOSAddOrEdit : FormBase
    {
        #region 变量

        RmText rmTxtCode;
        RmText rmTxtName;
        RmText rmTxtNotes;
        Button btnOK;
        Button btnCancle;
        GroupBox groupBox1;

        /// <summary>
        /// Mode string sent with every save. LoadData acts only on "新增" (clear the fields) and "修改"
        /// (fetch the record); any other value leaves the fields as designed.
        /// </summary>
        public string flag = "";
        /// <summary>
        /// Key of the record being edited, empty in add mode. In edit mode an empty key makes
        /// LoadData report a failure and close the form.
        /// </summary>
        public string editGuid = "";
        /// <summary>
        /// Category key sent with each save and used to ask the server for the current maximum code
        /// in that category.
        /// </summary>
        public string dataItemTypeGuid = "";

        /// <summary>
        /// Last maximum code returned by the server. GetNewMaxCode uses its length as the padding
        /// width, so it must be set before that call, as SaveData does.
        /// </summary>
        string newCode = "";
        /// <summary>
        /// Becomes true after any successful save, so Cancel then returns OK and the caller knows
        /// its list needs reloading.
        /// </summary>
        bool isRefresh = false;
        /// <summary>
        /// Recreated before each remote call from the form's FacadeURL and LinkType, so each call
        /// gets its own HasError and Error state.
        /// </summary>
        Ixtarix.RCP.NET.NetAccesser accesser=null;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 构造函数

        public frmPOSAddOrEdit()
        {
            InitializeComponent();
            //绑定事件
            this.Load+=new EventHandler(frmPOSAddOrEdit_Load);
            // The handlers are attached after InitializeComponent because the buttons only exist
            // once it has run.
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancle.Click += new EventHandler(btnCancle_Click);
        }

        #endregion

        #region 事件

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPOSAddOrEdit_Load(object sender, EventArgs e)
        {
            try
            {
                #region 加载数据
                //加载数据
                LoadData();
                #endregion
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// 单击确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                //保存数据
                SaveData();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// 单击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnCancle_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel returns OK rather than Cancel when at least one save succeeded during
                // this session.
                if (isRefresh)
                    this.DialogResult = DialogResult.OK;
                else
                    this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            try
            {
                if (flag == "新增")
                {
                    rmTxtCode.Text = "";
                    rmTxtName.Text = "";
                    rmTxtNotes.Text = "";
                    rmTxtCode.Focus();
                }
                else if (flag == "修改")
                {
                    // Edit mode without a key cannot load anything, so the form closes instead of
                    // showing empty fields.
                    if (editGuid == "")
                    {
                        ShowMessage("加载修改数据失败！");
                        this.Close();
                    }
                    else
                    {
                        this.accesser = new Ixtarix.RCP.NET.NetAccesser(this.FacadeURL, this.LinkType);
                        // The reply is expected to be a DataTable, and only its first row is read.
                        // An empty table makes Rows[0] throw, and the catch below shows that
                        // message.
                        object obj = this.accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "POSLoadEditData", editGuid);//判断是否出错
                        if (accesser.HasError)
                        {
                            this.ShowMessage(accesser.Error.Message);
                            return;
                        }
                        // A null reply leaves the three fields as the designer created them.
                        if (obj == null) return;

                        DataTable dt = (DataTable)obj;
                        rmTxtCode.Text = dt.Rows[0]["Code"].ToString();
                        rmTxtName.Text = dt.Rows[0]["Name"].ToString();
                        rmTxtNotes.Text = dt.Rows[0]["Notes"].ToString();
                        rmTxtCode.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            try
            {
                this.accesser = new Ixtarix.RCP.NET.NetAccesser(this.FacadeURL, this.LinkType);

                System.Collections.Hashtable htParam = new System.Collections.Hashtable();
                // The help code is derived from the name by the base form and sent along with it.
                string helpCode = base.GetHelpCode(rmTxtName.Text).ToString();

                htParam.Add("Flag", flag);
                htParam.Add("EditGuid", editGuid);
                htParam.Add("Code", rmTxtCode.Text);
                htParam.Add("Name", rmTxtName.Text);
                htParam.Add("HelpCode", helpCode);
                htParam.Add("Notes", rmTxtNotes.Text);
                htParam.Add("DataItemTypeGuid", dataItemTypeGuid);   //分类的编号

                // The server replies with a string: empty means the save worked, and any other
                // text is a message for the user.
                object obj = this.accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "POSSaveData", htParam);//判断是否出错
                if (accesser.HasError)
                {
                    this.ShowMessage(accesser.Error.Message);
                    return;
                }
                if (obj == null) return;

                if (obj.ToString() != "")
                {
                    // On a rejected save the input is kept, and focus returns to the code box for
                    // correction.
                    ShowMessage(obj.ToString());
                    rmTxtCode.Focus();
                }
                else
                {
                    ShowMessage("保存成功！");
                    isRefresh = true;
                    // After a save the form always continues in add mode, even if it opened as an
                    // edit, so the next OK inserts a new record.
                    flag = "新增";
                    editGuid = "";
                    newCode = ReturnMaxCode(dataItemTypeGuid);
                    rmTxtCode.Text = GetNewMaxCode(newCode);
                    rmTxtName.Text = "";
                    rmTxtNotes.Text = "";
                    rmTxtCode.Focus();
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// 返回新增最大编号
        /// </summary>
        /// <param name="dataItemTypeGuid">分类编号</param>
        /// <returns>返回最大编号</returns>
        private string ReturnMaxCode(string dataItemTypeGuid)
        {
            try
            {
                this.accesser = new Ixtarix.RCP.NET.NetAccesser(this.FacadeURL, this.LinkType);

                // Remote errors and null replies are not reported here; they yield an empty
                // string, which GetNewMaxCode turns into "1".
                object obj = this.accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "ReturnPosMaxCode", dataItemTypeGuid);//判断是否出错
                if (accesser.HasError)
                {
                    return "";
                }
                if (obj == null)
                {
                    return "";
                }
                return obj.ToString();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 返回新的最大编码
        /// </summary>
        /// <param name="code">输入最大编码</param>
        /// <returns>返回最大编码</returns>
        private string GetNewMaxCode(string code)
        {
            try
            {
                // No existing code in the category starts numbering at "1".
                if (code == "")
                {
                    code = "1";
                }
                else if (code.Length == 1)
                {
                    // A single character is treated as a number, so "9" becomes "10". A non-digit
                    // throws, and the catch returns an empty string.
                    code = (Convert.ToInt32(code) + 1).ToString();
                }
                else
                {
                    int index = -1;  //储存分离点
                    int maxLength = newCode.Length; //储存编码最大长度
                    char[] characters = code.ToCharArray();  //储存编码

                    //找分割点
                    for (int i = characters.Length - 1; i >= 0; i--)
                    {
                        if (!(characters[i] >= '0' && characters[i] <= '9'))
                        {
                            index = i;
                            break;
                        }
                    }

                    // For "AB009" the prefix is "AB" and the number part is "009". For an
                    // all-digit code such as "0099" the index stays -1, so the prefix is empty.
                    string codeOfStr = code.Substring(0, index + 1);    //储存字符部分字符
                    string codeOfInt = code.Substring(index + 1, (code.Length - codeOfStr.Length));   //储存纯数字部分字符串

                    //从数字部分累加
                    int iNew = Convert.ToInt32(codeOfInt) + 1;

                    //拼接成新的编码
                    if ((iNew.ToString().Length + codeOfStr.Length) >= maxLength)
                    {
                        code = codeOfStr + iNew.ToString();
                    }
                    else
                    {
                        code = codeOfStr + iNew.ToString().PadLeft(maxLength - codeOfStr.Length, '0');    //补00
                    }
                }
                return code;
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                return "";
            }
        }

        #endregion

        /// <summary>
        /// 清除资源
        /// </summary>
        /// <param name="disposing">正非托管为真，反之</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called from Dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.rmTxtCode = new Ixtarix.Common.Win.Controls.RmText();
            this.rmTxtName = new Ixtarix.Common.Win.Controls.RmText();
            this.rmTxtNotes = new Ixtarix.Common.Win.Controls.RmText();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // rmTxtCode
            // 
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
            this.rmTxtCode.LinkType = Ixtarix.RCP.NET.emLinkType.UNIINTER;
            this.rmTxtCode.Location = new System.Drawing.Point(13, 13);
            this.rmTxtCode.MaxLength = 32767;
            this.rmTxtCode.Multiline = false;
            this.rmTxtCode.Name = "rmTxtCode";
            this.rmTxtCode.NetInfo = "";
            this.rmTxtCode.OriGuid = "";
            this.rmTxtCode.OriValue = "";
            this.rmTxtCode.QuoteColumns = "";
            this.rmTxtCode.QuoteValues = "";
            this.rmTxtCode.RefreshType = Ixtarix.Common.Win.Controls.emRefreshType.DISABLE;
            this.rmTxtCode.Relation = "";
            this.rmTxtCode.SelectCode = "";
            this.rmTxtCode.SelectGuid = "";
            this.rmTxtCode.SelectName = "";
            this.rmTxtCode.SelectOther = "";
            this.rmTxtCode.SelectValueOther = "";
            this.rmTxtCode.Size = new System.Drawing.Size(260, 20);
            this.rmTxtCode.SysDate = new System.DateTime(((long)(0)));
            this.rmTxtCode.TabIndex = 0;
            this.rmTxtCode.TextBoxEnabled = true;
            this.rmTxtCode.Type = Ixtarix.Common.Win.Controls.emTextBoxType.STRING;
            this.rmTxtCode.Value = "";
            // 
            // rmTxtName
            // 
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
            this.rmTxtName.LinkType = Ixtarix.RCP.NET.emLinkType.UNIINTER;
            this.rmTxtName.Location = new System.Drawing.Point(13, 40);
            this.rmTxtName.MaxLength = 32767;
            this.rmTxtName.Multiline = false;
            this.rmTxtName.Name = "rmTxtName";
            this.rmTxtName.NetInfo = "";
            this.rmTxtName.OriGuid = "";
            this.rmTxtName.OriValue = "";
            this.rmTxtName.QuoteColumns = "";
            this.rmTxtName.QuoteValues = "";
            this.rmTxtName.RefreshType = Ixtarix.Common.Win.Controls.emRefreshType.DISABLE;
            this.rmTxtName.Relation = "";
            this.rmTxtName.SelectCode = "";
            this.rmTxtName.SelectGuid = "";
            this.rmTxtName.SelectName = "";
            this.rmTxtName.SelectOther = "";
            this.rmTxtName.SelectValueOther = "";
            this.rmTxtName.Size = new System.Drawing.Size(260, 20);
            this.rmTxtName.SysDate = new System.DateTime(((long)(0)));
            this.rmTxtName.TabIndex = 1;
            this.rmTxtName.TextBoxEnabled = true;
            this.rmTxtName.Type = Ixtarix.Common.Win.Controls.emTextBoxType.STRING;
            this.rmTxtName.Value = "";
            // 
            // rmTxtNotes
            // 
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
            this.rmTxtNotes.LinkType = Ixtarix.RCP.NET.emLinkType.UNIINTER;
            this.rmTxtNotes.Location = new System.Drawing.Point(13, 67);
            this.rmTxtNotes.MaxLength = 32767;
            this.rmTxtNotes.Multiline = false;
            this.rmTxtNotes.Name = "rmTxtNotes";
            this.rmTxtNotes.NetInfo = "";
            this.rmTxtNotes.OriGuid = "";
            this.rmTxtNotes.OriValue = "";
            this.rmTxtNotes.QuoteColumns = "";
            this.rmTxtNotes.QuoteValues = "";
            this.rmTxtNotes.RefreshType = Ixtarix.Common.Win.Controls.emRefreshType.DISABLE;
            this.rmTxtNotes.Relation = "";
            this.rmTxtNotes.SelectCode = "";
            this.rmTxtNotes.SelectGuid = "";
            this.rmTxtNotes.SelectName = "";
            this.rmTxtNotes.SelectOther = "";
            this.rmTxtNotes.SelectValueOther = "";
            this.rmTxtNotes.Size = new System.Drawing.Size(260, 20);
            this.rmTxtNotes.SysDate = new System.DateTime(((long)(0)));
            this.rmTxtNotes.TabIndex = 2;
            this.rmTxtNotes.TextBoxEnabled = true;
            this.rmTxtNotes.Type = Ixtarix.Common.Win.Controls.emTextBoxType.STRING;
            this.rmTxtNotes.Value = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(114, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(195, 114);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(-4, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 10);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // frmAddOrEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 149);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rmTxtNotes);
            this.Controls.Add(this.rmTxtName);
            this.Controls.Add(this.rmTxtCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddOrEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "属性编辑";
            this.ResumeLayout(false);

        }
    }
}
