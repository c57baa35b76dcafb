/*
 * Lists the records of one attribute category in a read-only grid and lets the user add, edit or
 * delete them through a remote facade. The category key is taken from the form parameters at load
 * time. It chooses both the grid's column layout and the dialog that add and edit open:
 * frmPOSOtherEdit for "4", frmPOSAddOrEdit otherwise. Each button and the grid double-click first
 * passes RightCheck, then opens a modal dialog or calls the server. A dialog closing with OK, or a
 * successful delete, reloads the grid through LoadData. Every server call builds a fresh
 * NetAccesser in the shared accesser field and checks HasError before it uses the result.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Ixtarix.Common;
using Ixtarix.RCP.NET;
using Ixtarix.Common.Win;
namespace ERP.Win.ProductAttribute
{
    public partial class frmPOSMain : Ixtarix.Common.Win.FormBase
    {
        /// <summary>
        /// These controls are assigned by InitializeComponent in the designer half of this partial
        /// class, and the constructor wires their events only after that call.
        /// </summary>
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnClose;
        private GroupBox groupBox1;
        private Panel panel1;
        private DataGridView dataGridMain;
        /// <summary>
        /// The category key is sent with every load and delete and handed to both dialogs; "4"
        /// switches to the wider column set and to frmPOSOtherEdit.
        /// </summary>
        public string dataItemTypeGuid = "";//DataItemType为4时QueryParas为"4"

        /// <summary>
        /// Every server call shares this field and replaces it with a new instance, so HasError and
        /// Error reflect only the most recent request.
        /// </summary>
        private Ixtarix.RCP.NET.NetAccesser accesser = null;

        public frmPOSMain()
        {
            InitializeComponent();
            // Events are hooked here in code rather than in the designer, so InitializeComponent
            // must run first or the controls would still be null.
            this.Load += new EventHandler(frmPOSMain_Load);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            dataGridMain.CellDoubleClick += new DataGridViewCellEventHandler(dataGridMain_CellDoubleClick);
        }

        private void frmPOSMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The form parameters override the category key only when non-empty, so a value a
                // caller set on the public field beforehand otherwise survives.
                if (this.FormParas != "")
                {
                    dataItemTypeGuid = this.formParas;
                }
                // LoadData reports its own failures, so the form still opens, possibly with an
                // empty grid.
                LoadData();
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A denied user gets a message from RightCheck and no dialog opens.
                if (RightCheck("新增"))
                {
                    // Both dialogs receive the same connection settings, mode flag and category
                    // key, and the grid reloads only when the dialog returns OK, so a cancelled
                    // add leaves the list untouched.
                    if (dataItemTypeGuid == "4")
                    {
                           frmPOSOtherEdit f = new frmPOSOtherEdit();
                            f.FacadeURL = this.FacadeURL;
                            f.LinkType = this.LinkType;
                            f.flag = "新增";
                            f.dataItemTypeGuid = dataItemTypeGuid;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                LoadData();
                            }
                        
                    }
                    else
                    {
                    frmPOSAddOrEdit f = new frmPOSAddOrEdit();
                    f.FacadeURL = this.FacadeURL;
                    f.LinkType = this.LinkType;
                    f.flag = "新增";
                    f.dataItemTypeGuid = dataItemTypeGuid;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        LoadData();
                    }
                    }
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (RightCheck("修改"))
                {
                    EditData();
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        /// <summary>
        /// The clicked cell index in e is ignored and the first selected row is edited, so a
        /// double-click takes the same path as the Edit button, including the permission check.
        /// </summary>
        private void dataGridMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (RightCheck("修改"))
                {
                    EditData();
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (RightCheck("删除"))
                {
                    DeleteData();
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        //装载数据
        private void LoadData()
        {
            try
            {
                accesser = new NetAccesser(FacadeURL, LinkType);
                // The category key is the only parameter of POSLoadData, so the grid shows just
                // that category's records.
                object o = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "POSLoadData", dataItemTypeGuid);
                if (accesser.HasError)
                {
                    ShowMessage(accesser.Error.Message);
                    return;
                }

                // A null result leaves the previous grid contents in place; a result that is not a
                // DataTable throws at the cast and is reported by the catch below.
                if (o == null) return;
                DataTable dtbl = (DataTable)o;
                dataGridMain.DataSource = dtbl;

                // This setup needs GUID, Code, Name and Notes columns, plus IsCostInvolved and
                // BillType for category "4"; a missing column throws after the data is already
                // bound, leaving the grid filled but only partly formatted.
                if (dataItemTypeGuid != "4")
                {
                    // GUID stays bound but hidden because DeleteData and EditData read it from the
                    // selected rows.
                    dataGridMain.Columns["GUID"].Visible = false;
                    dataGridMain.Columns["Code"].Width = 70;
                    dataGridMain.Columns["Name"].Width = 90;
                    dataGridMain.Columns["Notes"].Width = 100;

                    dataGridMain.Columns["Code"].HeaderText = "编号";
                    dataGridMain.Columns["Name"].HeaderText = "名称";
                    dataGridMain.Columns["Notes"].HeaderText = "备注";
                }
                else
                {
                    dataGridMain.Columns["GUID"].Visible = false;
                    dataGridMain.Columns["Code"].Width = 60;
                    dataGridMain.Columns["Name"].Width = 80;
                    dataGridMain.Columns["Notes"].Width = 80;
                    dataGridMain.Columns["IsCostInvolved"].Width = 80;
                    dataGridMain.Columns["BillType"].Width = 80;

                    dataGridMain.Columns["Code"].HeaderText = "编号";
                    dataGridMain.Columns["Name"].HeaderText = "名称";
                    dataGridMain.Columns["IsCostInvolved"].HeaderText = "参与成本";
                    dataGridMain.Columns["BillType"].HeaderText = "单据类型";
                    dataGridMain.Columns["Notes"].HeaderText = "备注";
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        //删除数据
        private void DeleteData()
        {
            try
            {
                // With FullRowSelect, SelectedRows holds every highlighted row; with none, nothing
                // is sent to the server.
                int intselect = dataGridMain.SelectedRows.Count;
                ArrayList guidList = new ArrayList();

                if (intselect == 0)
                {
                    ShowMessage("请选择要删除的信息！");
                    return;
                }
                else
                {
                    // Every selected row is checked before anything is deleted, and one failing
                    // row aborts the whole batch. Each row costs one POSIsStarted server call. For
                    // example, selecting three rows where the second is in use shows that row's
                    // name and deletes none of them.
                    for (int i = 0; i < intselect; i++)
                    {
                        guidList.Add(dataGridMain.SelectedRows[i].Cells["GUID"].Value.ToString());

                        // The Name value is compared exactly, so only a row named "现金" in exactly
                        // that form is blocked.
                        if (dataGridMain.SelectedRows[i].Cells["Name"].Value.ToString() == "现金")
                        {
                            ShowMessage("[现金] 为默认收款方式，不能删除，请重新选择！");
                            return;
                        }

                        // POSIsStarted answers false after a server error or a null reply, so such
                        // a row passes this check.
                        if (POSIsStarted(dataGridMain.SelectedRows[i].Cells["GUID"].Value.ToString()))
                        {
                            ShowMessage("删除信息中，[" + dataGridMain.SelectedRows[i].Cells["Name"].Value.ToString() + "] 已启用，请重新选择！");
                            return;
                        }
                    }

                    // Confirmation is asked once for the whole batch, only after every row has
                    // passed its checks.
                    if (this.ShowMessage("确认删除所选信息吗？", emMessageButton.YesNo, emMessageType.Question) == emMessageResult.Yes)
                    {
                        accesser = new NetAccesser(FacadeURL, LinkType);
                        System.Collections.Hashtable parms = new System.Collections.Hashtable();
                        // The GUIDs travel as one ArrayList under DelGuid, together with the
                        // category key, in a single POSDeleteData call.
                        parms.Add("DelGuid", guidList);
                        parms.Add("DataItemTypeGuid", dataItemTypeGuid);
                        object o = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "POSDeleteData", parms);
                        if (accesser.HasError)
                        {
                            ShowMessage(accesser.Error.Message);
                            return;
                        }

                        if (o == null) return;
                        // An empty reply means success and triggers a reload; any other text is
                        // shown as the server's message and the grid is not refreshed. A null
                        // reply also skips the reload.
                        if (o.ToString().ToUpper() != "")
                        {
                            ShowMessage(o.ToString());
                            return;
                        }
                        LoadData();
                    }
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        //修改信息
        private void EditData()
        {
            try
            {
                int intselect = dataGridMain.SelectedRows.Count;
                string editGuid = "";
                if (intselect == 0)
                {
                    ShowMessage("请选择要修改的信息！");
                    return;
                }
                else
                {
                    // Only the first entry of SelectedRows is edited, even when several rows are
                    // selected.
                    editGuid = dataGridMain.SelectedRows[0].Cells["GUID"].Value.ToString();
                    // A DBNull cell converts to an empty string and ends up here, treated the same
                    // as no selection.
                    if (editGuid == "")
                    {
                        ShowMessage("请选择要修改的信息！");
                        return;
                    }
                    else
                    {
                        // The dialog choice matches btnAdd_Click, but the mode flag is "修改" and
                        // the row's GUID is passed in editGuid.
                        if (dataItemTypeGuid == "4")
                        {
                            frmPOSOtherEdit f = new frmPOSOtherEdit();
                            f.FacadeURL = this.FacadeURL;
                            f.LinkType = this.LinkType;
                            f.flag = "修改";
                            f.editGuid = editGuid;
                            f.dataItemTypeGuid = dataItemTypeGuid;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                LoadData();
                            }
                        }
                        else
                        {
                            frmPOSAddOrEdit f = new frmPOSAddOrEdit();
                            f.FacadeURL = this.FacadeURL;
                            f.LinkType = this.LinkType;
                            f.flag = "修改";
                            f.editGuid = editGuid;
                            f.dataItemTypeGuid = dataItemTypeGuid;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                LoadData();
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
            }
        }

        //是否已经启用
        private bool POSIsStarted(string guid)
        {
            try
            {
                accesser = new NetAccesser(FacadeURL, LinkType);
                // Asks the server whether the record with this GUID is already in use, one call
                // per record.
                object o = accesser.DoPostBack("ProductAttribute", PublicString.UserGuid, "POSIsStarted", guid);
                if (accesser.HasError)
                {
                    ShowMessage(accesser.Error.Message);
                    return false;
                }
                if (o == null) return false;
                // Only a reply whose text is "TRUE" in any letter case counts as started; every
                // other reply, including "1", counts as not started.
                if (o.ToString().ToUpper() == "TRUE")
                {
                    return true;
                }

                return false;
            }
            catch (Exception error)
            {
                // Exceptions are shown to the user, then reported as not started.
                ShowMessage(error.Message);
                return false;
            }
        }

        //权限检查
        private bool RightCheck(string rightText)
        {
            try
            {
                // An empty RightModelGuid turns off permission checks, so every action is allowed
                // without a server call.
                if (this.RightModelGuid.Length == 0)
                {
                    return true;
                }

                accesser = new NetAccesser(FacadeURL, LinkType);
                // A denial shows a fixed system-prompt box and returns false; an exception also
                // blocks the action after showing its message.
                if (!this.GetRightValue(rightModelGuid, rightText))
                {
                    MessageBox.Show("对不起，你无此权限!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }
            catch (Exception error)
            {
                ShowMessage(error.Message);
                return false;
            }
        }
    }
}
