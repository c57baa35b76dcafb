/*
 * Shows the product attribute records of one data item type in a read-only, full-row-select grid
 * and lets the user add, edit and delete them. On Load the type key is taken from the form
 * parameters, and LoadData fetches the rows from the "ProductAttribute" facade. Every add, edit or
 * delete action first passes RightCheck. Add and edit open frmAddOrEdit, or frmOtherEdit when the
 * key is "4", as a modal dialog, and reload the grid only when it returns OK. Delete sends the
 * keys of all selected rows in one request and reloads on success.
 */
namespace ERP.Win.ProductAttribute
{
    using Ixtarix.Common.Win;
    using Ixtarix.RCP.NET;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmMain : FormBase
    {
        private Button btnAdd;
        private Button btnClose;
        private Button btnDelete;
        private Button btnEdit;
        private IContainer components;
        /// <summary>
        /// Data item type key sent with every facade request; the value "4" selects frmOtherEdit
        /// and the wider column layout.
        /// </summary>
        public string dataItemTypeGuid;
        private DataGridView dataGridMain;
        private GroupBox groupBox1;
        private Panel panel1;
        /// <summary>
        /// Recreated before each facade request.
        /// </summary>
        private Ixtarix.RCP.NET.NetAccesser accesser;

        public frmMain()
        {
            this.dataItemTypeGuid = "";
            this.accesser = null;
            this.InitializeComponent();
            base.Load += new EventHandler(this.frmMain_Load);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // Double-clicking a cell takes the same path as the edit button, right check included.
            this.dataGridMain.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridMain_CellDoubleClick);
        }

        /// <summary>
        /// Opens the dialog in add mode with this form's facade address and link type. frmAddOrEdit
        /// sets DialogResult.OK only after a successful save, so the grid reloads only then.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // RightCheck shows its own denial message, so nothing else happens when it returns
                // false.
                if (this.RightCheck("新增"))
                {
                    if (this.dataItemTypeGuid == "4")
                    {
                        frmOtherEdit other = new frmOtherEdit
                        {
                            FacadeURL = base.FacadeURL,
                            LinkType = base.LinkType,
                            flag = "新增",
                            dataItemTypeGuid = this.dataItemTypeGuid
                        };
                        if (other.ShowDialog() == DialogResult.OK)
                        {
                            this.LoadData();
                        }
                    }
                    else
                    {
                        frmAddOrEdit edit = new frmAddOrEdit
                        {
                            FacadeURL = base.FacadeURL,
                            LinkType = base.LinkType,
                            flag = "新增",
                            dataItemTypeGuid = this.dataItemTypeGuid
                        };
                        if (edit.ShowDialog() == DialogResult.OK)
                        {
                            this.LoadData();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.RightCheck("删除"))
                {
                    this.DeleteData();
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.RightCheck("修改"))
                {
                    this.EditData();
                }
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

        /// <summary>
        /// Binds the returned DataTable directly as the grid source, then hides GUID and sets
        /// widths and headers by column name. Each named column must exist in the table. A missing
        /// one throws and only the exception message is shown, which leaves the grid bound but
        /// partly formatted.
        /// </summary>
        private void LoadData()
        {
            try
            {
                this.accesser = new Ixtarix.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
                object obj = this.accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "LoadData", this.dataItemTypeGuid);
                // On a server error or a null reply the grid keeps the rows it showed before.
                if (this.accesser.HasError)
                {
                    base.ShowMessage(this.accesser.Error.Message);
                }
                else if (obj != null)
                {
                    DataTable table = (DataTable)obj;
                    this.dataGridMain.DataSource = table;
                    // Tables for type "4" carry two extra columns, IsCostInvolved and BillType,
                    // and use narrower widths to fit them.
                    if (this.dataItemTypeGuid != "4")
                    {
                        this.dataGridMain.Columns["GUID"].Visible = false;
                        this.dataGridMain.Columns["Code"].Width = 70;
                        this.dataGridMain.Columns["Name"].Width = 90;
                        this.dataGridMain.Columns["Notes"].Width = 100;
                        this.dataGridMain.Columns["Code"].HeaderText = "编号";
                        this.dataGridMain.Columns["Name"].HeaderText = "名称";
                        this.dataGridMain.Columns["Notes"].HeaderText = "备注";
                    }
                    else
                    {
                        this.dataGridMain.Columns["GUID"].Visible = false;
                        this.dataGridMain.Columns["Code"].Width = 60;
                        this.dataGridMain.Columns["Name"].Width = 80;
                        this.dataGridMain.Columns["Notes"].Width = 80;
                        this.dataGridMain.Columns["IsCostInvolved"].Width = 80;
                        this.dataGridMain.Columns["BillType"].Width = 80;
                        this.dataGridMain.Columns["Code"].HeaderText = "编号";
                        this.dataGridMain.Columns["Name"].HeaderText = "名称";
                        this.dataGridMain.Columns["IsCostInvolved"].HeaderText = "参与成本";
                        this.dataGridMain.Columns["BillType"].HeaderText = "单据类型";
                        this.dataGridMain.Columns["Notes"].HeaderText = "备注";
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// Collects the GUID of every selected row, asks for confirmation, then sends the whole
        /// list with the type key in one "DeleteData" request. An empty reply string means success
        /// and reloads the grid. Any other text is shown as it is and the grid stays unchanged.
        /// </summary>
        private void DeleteData()
        {
            try
            {
                int count = this.dataGridMain.SelectedRows.Count;
                if (count == 0)
                {
                    base.ShowMessage("请选择要删除的信息！");
                    return;
                }
                ArrayList list = new ArrayList();
                for (int i = 0; i < count; i++)
                {
                    list.Add(this.dataGridMain.SelectedRows[i].Cells["GUID"].Value.ToString());
                }
                // Declining the prompt ends the method without any request.
                if (base.ShowMessage("确认删除所选信息吗？", emMessageButton.OKCancel, emMessageType.Question) == emMessageResult.OK)
                {
                    this.accesser = new Ixtarix.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
                    Hashtable paras = new Hashtable();
                    paras.Add("DelGuid", list);
                    paras.Add("DataItemTypeGuid", this.dataItemTypeGuid);
                    object obj = this.accesser.DoPostBack("ProductAttribute", Ixtarix.Common.PublicString.UserGuid, "DeleteData", paras);
                    if (this.accesser.HasError)
                    {
                        base.ShowMessage(this.accesser.Error.Message);
                    }
                    else if (obj != null)
                    {
                        if (obj.ToString().ToUpper() != "")
                        {
                            base.ShowMessage(obj.ToString());
                        }
                        else
                        {
                            this.LoadData();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        private void dataGridMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.RightCheck("修改"))
                {
                    this.EditData();
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// Edits only the first entry of SelectedRows, even when several rows are selected, and
        /// treats an empty GUID like no selection. The chosen dialog gets flag "修改" and the row
        /// key, and the grid reloads when it returns OK.
        /// </summary>
        private void EditData()
        {
            try
            {
                frmOtherEdit other;
                frmAddOrEdit edit;
                int count = this.dataGridMain.SelectedRows.Count;
                string editGuid = "";
                if (count == 0)
                {
                    base.ShowMessage("请选择要修改的信息！");
                }
                else
                {
                    editGuid = this.dataGridMain.SelectedRows[0].Cells["GUID"].Value.ToString();
                    if (editGuid == "")
                    {
                        base.ShowMessage("请选择要修改的信息！");
                    }
                    else if (this.dataItemTypeGuid == "4")
                    {
                        other = new frmOtherEdit();
                        other.FacadeURL = base.FacadeURL;
                        other.LinkType = base.LinkType;
                        other.flag = "修改";
                        other.editGuid = editGuid;
                        other.dataItemTypeGuid = this.dataItemTypeGuid;
                        if (other.ShowDialog() == DialogResult.OK)
                        {
                            this.LoadData();
                        }
                    }
                    else
                    {
                        edit = new frmAddOrEdit();
                        edit.FacadeURL = base.FacadeURL;
                        edit.LinkType = base.LinkType;
                        edit.flag = "修改";
                        edit.editGuid = editGuid;
                        edit.dataItemTypeGuid = this.dataItemTypeGuid;
                        if (edit.ShowDialog() == DialogResult.OK)
                        {
                            this.LoadData();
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
        /// When the form parameter string is non-empty, it is taken as the data item type key.
        /// Otherwise the key stays empty and LoadData requests with an empty key.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                if (base.FormParas != "")
                {
                    this.dataItemTypeGuid = base.formParas;
                }
                this.LoadData();
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
            }
        }

        /// <summary>
        /// Docks the grid inside panel1 and places the four buttons in a column on the right. The
        /// grid is read-only, allows no adding or deleting rows in place, and selects whole rows,
        /// so SelectedRows reflects the user's choice.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.dataGridMain = new DataGridView();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridMain).BeginInit();
            base.SuspendLayout();
            this.btnAdd.Location = new Point(380, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnEdit.Location = new Point(380, 44);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnDelete.Location = new Point(380, 73);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnClose.Location = new Point(380, 210);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.panel1.Controls.Add(this.dataGridMain);
            this.panel1.Location = new Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(368, 186);
            this.panel1.TabIndex = 5;
            this.groupBox1.Location = new Point(-3, 193);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(477, 8);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.dataGridMain.AllowUserToAddRows = false;
            this.dataGridMain.AllowUserToDeleteRows = false;
            this.dataGridMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMain.Dock = DockStyle.Fill;
            this.dataGridMain.Location = new Point(0, 0);
            this.dataGridMain.Name = "dataGridMain";
            this.dataGridMain.ReadOnly = true;
            this.dataGridMain.RowTemplate.Height = 23;
            this.dataGridMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridMain.Size = new Size(368, 186);
            this.dataGridMain.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(466, 245);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.btnEdit);
            base.Controls.Add(this.btnAdd);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmMain";
            this.Text = "属性维护";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridMain).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns true without asking when the form has no right model key. Otherwise
        /// GetRightValue decides whether rightText, the same string as the matching button's
        /// caption, is granted. A refusal shows a message box and returns false, and any exception
        /// also denies the action.
        /// </summary>
        private bool RightCheck(string rightText)
        {
            try
            {
                if (base.RightModelGuid.Length == 0)
                {
                    return true;
                }
                this.accesser = new Ixtarix.RCP.NET.NetAccesser(base.FacadeURL, base.LinkType);
                if (!base.GetRightValue(this.rightModelGuid, rightText))
                {
                    MessageBox.Show("对不起，你无此权限!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage(exception.Message);
                return false;
            }
            return true;
        }
    }
}
