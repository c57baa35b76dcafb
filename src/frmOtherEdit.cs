/*
 * Runs a dialog that adds or edits one "other" attribute record through remote calls to the
 * "ProductAttribute" facade, steered by the public fields flag, editGuid and dataItemTypeGuid,
 * which must be set before the form loads. On load, add mode ("新增") asks the server for the
 * current maximum code and proposes the next one, while edit mode ("修改") fetches the record by
 * editGuid, fills the controls, and locks the code box if the server reports the record as
 * started. Saving posts every field in a Hashtable; an empty reply means success, and the form
 * then switches itself back into add mode with a fresh code. isRefresh records that at least one
 * save succeeded, so Cancel then returns OK instead of Cancel.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using Ixtarix.Common.Win;
using Ixtarix.RCP.NET;
using Ixtarix.Common;

namespace ERP.Win.ProductAttribute
{
    public partial class frmOtherEdit : FormBase
    {
        /// <summary>
        /// Mode switch: "新增" means add and "修改" means edit; any other value leaves the controls as
        /// designed on load. It is also sent to the server as "Flag", and SaveData resets it to
        /// "新增" after a successful save.
        /// </summary>
        public string flag = "";
        /// <summary>
        /// Key of the record being edited; in edit mode an empty value makes LoadData show an error
        /// and close the form.
        /// </summary>
        public string editGuid = "";
        public string dataItemTypeGuid = "";
        /// <summary>
        /// Last maximum code returned by the server; GetNewMaxCode uses its length as the width to
        /// zero-pad to, so it must be assigned before GetNewMaxCode runs.
        /// </summary>
        private string newCode = "";
        private bool isRefresh = false;

        /// <summary>
        /// Replaced by a new instance on every remote call, so HasError and Error read right after
        /// a call describe only that call.
        /// </summary>
        private NetAccesser accesser = null;

        public frmOtherEdit()
        {
            InitializeComponent();

            this.Load += new EventHandler(frmOtherEdit_Load);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancle.Click += new EventHandler(btnCancle_Click);
        }

        //载入事件
        private void frmOtherEdit_Load(object sender, EventArgs e)
        {
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        //确定事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SaveData();
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        //取消事件
        private void btnCancle_Click(object sender, EventArgs e)
        {
            try
            {
                // After any successful save the dialog reports OK even when closed with Cancel.
                if (isRefresh)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        //载入窗体数据
        private void LoadData()
        {
            try
            {
                if (flag == "新增")
                {
                    // Order matters here: newCode must hold the server maximum before
                    // GetNewMaxCode reads its length.
                    this.newCode = ReturnMaxCode(this.dataItemTypeGuid);
                    this.rmTxtCode.Text = GetNewMaxCode(newCode);

                    this.rmTxtName.Text = "";
                    this.rmTxtNotes.Text = "";
                    this.rmBoolCYCB.Value = false;
                    this.rmLookUpBillType.DefaultValue = "1";

                    rmTxtCode.Focus();
                }
                else if(flag == "修改")
                {
                    if (editGuid == "")
                    {
                        ShowMessage("加载修改数据失败！");
                        this.Close();
                    }
                    else
                    {
                        accesser = new NetAccesser(FacadeURL, LinkType);
                        object obj = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "LoadEditOtherData", this.editGuid);
                        if (accesser.HasError)
                        {
                            ShowMessage(accesser.Error.Message);
                            return;
                        }

                        if (obj == null)
                            return;

                        DataTable dt = (DataTable)obj;

                        // Only the first row is read, and it must contain the columns Code, Name,
                        // Notes, IsCostInvolved and BillType; an empty table throws, and the catch
                        // below shows the message.
                        this.rmTxtCode.Text = dt.Rows[0]["Code"].ToString();
                        this.rmTxtName.Text = dt.Rows[0]["Name"].ToString();
                        this.rmTxtNotes.Text = dt.Rows[0]["Notes"].ToString();
                        // Only the exact text "0" maps to false; any other value, including an
                        // empty string, maps to true.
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

                        // A record the server reports as started keeps its code read-only; only
                        // the other fields can be edited.
                        if (IsStarted(editGuid))
                        {
                            this.rmTxtCode.TextBoxEnabled = false;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        //保存修改数据
        private void SaveData()
        {
            try
            {
                accesser = new NetAccesser(FacadeURL, LinkType);
                Hashtable paraHashtable = new Hashtable();
                string helpCode = GetHelpCode(rmTxtName.Text).ToString();

                paraHashtable.Add("Flag", flag);
                paraHashtable.Add("EditGuid", editGuid);              
                paraHashtable.Add("Code", rmTxtCode.Text);
                paraHashtable.Add("Name", rmTxtName.Text);
                paraHashtable.Add("HelpCode", helpCode);
                paraHashtable.Add("Notes", rmTxtNotes.Text);
                paraHashtable.Add("IsCostInvolved", rmBoolCYCB.Value);
                paraHashtable.Add("BillType", rmLookUpBillType.Value);
                paraHashtable.Add("DataItemTypeGuid", dataItemTypeGuid);

                // The reply is text: a non-empty string is a message from the server to show, and
                // an empty string means the record was saved.
                object obj = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "SaveOtherData", paraHashtable);
                if (accesser.HasError)
                {
                    ShowMessage(accesser.Error.Message);
                    return;
                }

                if (obj == null)
                    return;

                if (obj.ToString() != "")
                {
                    ShowMessage(obj.ToString());
                    rmTxtCode.Focus();
                }
                else
                {
                    ShowMessage("保存成功！");

                    // Resets the form to add mode so another record can be entered; the cost
                    // checkbox and bill type are not cleared, so the next entry inherits them.
                    isRefresh = true;
                    flag = "新增";
                    editGuid = "";
                    // Re-enables the code box, which IsStarted may have disabled while in edit
                    // mode.
                    this.rmTxtCode.TextBoxEnabled = true;

                    this.newCode = ReturnMaxCode(dataItemTypeGuid);
                    this.rmTxtCode.Text = GetNewMaxCode(newCode);

                    this.rmTxtName.Text = "";
                    this.rmTxtNotes.Text = "";                   

                    rmTxtCode.Focus();
                }

            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }

        }

        //检查编号是否已启用
        private bool IsStarted(string dataItemGuid)
        {
            try
            {
                accesser = new NetAccesser(FacadeURL, LinkType);
                object obj = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "IsStarted", dataItemGuid);
                if (accesser.HasError)
                {
                    ShowMessage(accesser.Error.Message);
                    return false;
                }

                if (obj == null)
                    return false;

                // Compared case-insensitively; an error, a null reply or any other text counts as
                // not started.
                if (obj.ToString().ToUpper() == "TRUE")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                return false;
            }
        }

        //返回数据库中编号最大值
        private string ReturnMaxCode(string dataItemTypeGuid)
        {
            try
            {

                accesser = new NetAccesser(FacadeURL, LinkType);
                // Posts the field this.dataItemTypeGuid, not the parameter; both call sites pass
                // that same field. Errors return "" without a message, which makes GetNewMaxCode
                // propose "1".
                object obj = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "ReturnMaxCode", this.dataItemTypeGuid);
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

        //获得新编号
        private string GetNewMaxCode(string code)
        {
            try
            {
                // An empty maximum means no codes exist yet, so numbering starts at "1".
                if (code == "")
                {
                    code = "1";
                    return code;
                }

                //如果编号长度为1则说明总共只有一个编号
                if (code.Length == 1)
                {
                    // For example, "9" becomes "10". A single non-digit character makes
                    // Convert.ToInt32 throw, and the catch returns "".
                    code = (Convert.ToInt32(code) + 1).ToString();
                    return code;
                }

                // Stays -1 when the code is all digits, so preCode becomes empty and the whole
                // code is treated as the number.
                int location = -1;
                // Taken from the newCode field rather than the parameter; at both call sites they
                // are the same string.
                int codeMaxLength = newCode.Length;

                char[] characters = code.ToCharArray();
                //从末端遍历代码
                for (int i = characters.Length - 1; i >= 0; i--)
                {
                    if (!(characters[i] >= '0' && characters[i] <= '9'))
                    {
                        location = i;
                        break;
                    }
                }

                // For "AB009", the scan stops at 'B' (index 1), so preCode is "AB" and midCode is
                // "009". If the code ends in a non-digit, midCode is empty, Convert.ToInt32
                // throws, and the method returns "".
                string preCode = code.Substring(0, location + 1);
                string midCode = code.Substring(location + 1, code.Length - preCode.Length);
                int newMidCode = Convert.ToInt32(midCode) + 1;
                // Continuing "AB009": 10 has 2 digits and 2 + 2 < 5, so the number is padded to 3
                // digits, giving "AB010". For "AB999", 1000 gives 4 + 2 >= 5, so the code grows to
                // "AB1000" without padding.
                if ((newMidCode.ToString().Length + preCode.Length) >= codeMaxLength)
                {
                    code = preCode + newMidCode.ToString();
                    return code;
                }
                else
                {
                    code = preCode + newMidCode.ToString().PadLeft(codeMaxLength - preCode.Length, '0');
                    return code;
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                return "";
            }
        }
    }
}
