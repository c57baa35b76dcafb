/*
 * Provides a small dialog for adding or editing one record with a code, name, notes, a
 * cost-involvement switch and a bill type. The caller sets flag, editGuid and dataItemTypeGuid
 * before showing the form. On Load, LoadData either clears the fields for "新增" (add) or fetches
 * the row for editGuid through the POSLoadEditOtherData server call for "修改" (edit). OK runs
 * SaveData, which sends every field in a Hashtable to POSSaveOtherData and closes the dialog only
 * when the server answers with an empty string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Ixtarix.Common.Win;
using Ixtarix.RCP.NET;

namespace ERP.Win.ProductAttribute
{
    public partial class frmPOSOtherEdit : FormBase
    {
        /// <summary>
        /// 编辑标识
        /// </summary>
        public string flag = string.Empty;
        /// <summary>
        /// 修改时所选行的guid
        /// </summary>
        public string editGuid = string.Empty;

        /// <summary>
        /// 存放某类型的所有属性的Guid
        /// </summary>
        public string dataItemTypeGuid = string.Empty;

        /// <summary>
        /// Events are attached after InitializeComponent because the buttons they hook must already
        /// exist.
        /// </summary>
        public frmPOSOtherEdit()
        {
            InitializeComponent();

            #region 注册事件
            this.Load += frmPOSOtherEdit_Load;
            this.btnOK.Click += btnOK_Click;
            this.btnCancle.Click += btnCancle_Click;
            #endregion
        }

        #region 事件
        void frmPOSOtherEdit_Load(object sender, EventArgs e)
        {
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                this.ShowMessage(ex.Message);
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SaveData();
            }
            catch (Exception ex)
            {
                this.ShowMessage(ex.Message);
            }
        }

        void btnCancle_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessage(ex.Message);
            }
        }
        #endregion
        NetAccesser accesser = null;
        #region 数据操作
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            try
            {
                // Any flag value other than the two checked here leaves the controls exactly as
                // the designer set them.
                if (flag == "新增")
                {
                    this.rmTxtCode.Text = string.Empty;
                    this.rmTxtName.Text = string.Empty;
                    this.rmTxtNotes.Text = string.Empty;
                    this.rmBoolCYCB.Value = false;
                    // "1" is the first key in the lookup's ComboString list, so a new record
                    // starts on that entry.
                    this.rmLookUpBillType.DefaultValue = "1";
                    rmTxtCode.Focus();
                }
                else if (flag == "修改")
                {
                    // Without a row key there is nothing to load, so the form shows a message and
                    // closes itself instead of opening empty.
                    if (editGuid == "")
                    {
                        ShowMessage("加载修改数据失败！");
                        this.Close();
                        return;
                    }
                    // The accesser field is replaced on every load or save, so it only ever holds
                    // the connection from the latest call.
                    accesser = new NetAccesser(this.FacadeURL, this.LinkType);
                    object obj = accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "POSLoadEditOtherData", editGuid);
                    if (accesser.HasError)
                    {
                        ShowMessage(accesser.Error.Message);
                        return;
                    }
                    // A null reply returns quietly and leaves every field blank.
                    if (obj == null)
                        return;

                    // The result is read from row 0 only; a table with no rows makes Rows[0]
                    // throw, and the catch below shows that exception's message.
                    DataTable dt = (DataTable)obj;
                    this.rmTxtCode.Text = dt.Rows[0]["Code"].ToString();
                    this.rmTxtName.Text = dt.Rows[0]["Name"].ToString();
                    this.rmTxtNotes.Text = dt.Rows[0]["Notes"].ToString();
                    // Only the exact text "0" maps to false; "1", an empty string or a DBNull
                    // (whose ToString is "") all tick the box.
                    if (dt.Rows[0]["IsCostInvolved"].ToString() == "0")
                    {
                        this.rmBoolCYCB.Value = false;
                    }
                    else
                    {
                        this.rmBoolCYCB.Value = true;
                    }
                    this.rmLookUpBillType.Value = dt.Rows[0]["BillType"].ToString();
                    rmTxtCode.Focus();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            try
            {
                accesser = new NetAccesser(this.FacadeURL, this.LinkType);
                System.Collections.Hashtable hstInput = new System.Collections.Hashtable();
                // The help code is worked out from the name on the client and sent with the other
                // fields, so it changes whenever the name changes.
                string strHelpCode = base.GetHelpCode(this.rmTxtName.Text).ToString();
                hstInput.Add("Flag", flag);
                hstInput.Add("EditGuid", editGuid);
                hstInput.Add("Code", this.rmTxtCode.Text);
                hstInput.Add("Name", this.rmTxtName.Text);
                hstInput.Add("HelpCode", strHelpCode);
                hstInput.Add("Notes", this.rmTxtNotes.Text);
                hstInput.Add("IsCostInvolved", this.rmBoolCYCB.Value);
                hstInput.Add("BillType", rmLookUpBillType.Value);
                hstInput.Add("DataItemTypeGuid", this.dataItemTypeGuid);
                object obj = accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "POSSaveOtherData", hstInput);
                if (accesser.HasError)
                {
                    ShowMessage(accesser.Error.Message);
                    return;
                }
                if (obj == null)
                    return;
                // The server returns an empty string on success; any other text is shown to the
                // user and the dialog stays open so the input can be corrected.
                if (obj.ToString() != "")
                {
                    ShowMessage(obj.ToString());
                }
                else
                {
                    // When the form was opened with ShowDialog, setting DialogResult closes it and
                    // hands OK back to the caller.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                this.ShowMessage(ex.Message);
            }
        }

        #endregion
    }
}
