/*
 * Tests the attribute maintenance form frmMain and its dialogs by driving them through Ui. Each
 * test writes a fresh data file and opens the form with a data item type as its form parameter. It
 * then clicks buttons and answers each dialog or message box in the order they appear. Finally it
 * checks the visible grid and, where it matters, the rows written back to the file.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixtarix.Common.Win.Controls;
using Xunit;
using static ERP.Win.ProductAttribute.Tests.Ui;

namespace ERP.Win.ProductAttribute.Tests
{
    //属性维护（frmMain）及其对话框 frmAddOrEdit、frmOtherEdit
    public class frmMainTests
    {
        /// <summary>
        /// Grid header for ordinary types; type 4 adds the cost and bill type columns of
        /// OtherHeader.
        /// </summary>
        private const string Header = "编号|名称|备注";
        private const string OtherHeader = "编号|名称|备注|参与成本|单据类型";

        /// <summary>
        /// g1 and g2 are type 1 and g3 is type 2, so a form opened for type 1 lists only A09 and
        /// A10; only g1 has notes.
        /// </summary>
        private static readonly string items = Item("DataItem", "g1", "1", "A09", "白色", "<Notes>旧</Notes>")
            + Item("DataItem", "g2", "1", "A10", "黑色") + Item("DataItem", "g3", "2", "A11", "红色");

        [Fact]
        public void 属性维护列出该类型的属性()
        {
            // The type 4 row is listed only under type 4, with empty notes and its IsCostInvolved
            // and BillType values in the last two columns.
            string data = DataFile(items + Item("DataItem", "g4", "4", "01", "报溢", "<IsCostInvolved>1</IsCostInvolved><BillType>3</BillType>"));
            using (frmMain form = Open<frmMain>("1", data))
            {
                Assert.Equal(new[] { Header, "A09|白色|旧", "A10|黑色|" }, Grid(form));
            }
            using (frmMain form = Open<frmMain>("4", data))
            {
                Assert.Equal(new[] { OtherHeader, "01|报溢||1|3" }, Grid(form));
            }
        }

        [Fact]
        public void 新增保存后接着建议下一个编号()
        {
            string data = DataFile(Item("DataItem", "g1", "1", "A09", "白色"));
            using (frmMain form = Open<frmMain>("1", data))
            {
                // The dialog opens suggesting A10, the code after the existing A09. After a save
                // it stays open, suggests A11 and clears the name.
                Click(form, "btnAdd",
                    dialog => Assert.Equal("A10", Text(dialog, "rmTxtCode")),
                    Fill(null, "现金 A1", "备注"),
                    Reply("保存成功！"),
                    dialog =>
                    {
                        Assert.Equal("A11", Text(dialog, "rmTxtCode"));
                        Assert.Equal("", Text(dialog, "rmTxtName"));
                        Press(dialog, "btnCancle");
                    });
                Assert.Equal(new[] { Header, "A09|白色|", "A10|现金 A1|备注" }, Grid(form));
            }
            // Saved rows are in Code order, so [1] is the new A10. Its expected help code drops
            // the space, keeps A1 and starts with one letter for each of the two Chinese
            // characters.
            Assert.Equal("XJA1", Saved(data, "DataItem")[1]["HelpCode"]);
        }

        [Fact]
        public void 新增时空名称和已有编号被拒绝()
        {
            string data = DataFile(Item("DataItem", "g1", "1", "A09", "白色"));
            using (frmMain form = Open<frmMain>("1", data))
            {
                // A rejected save leaves the dialog open, so the next Fill goes to the same
                // dialog.
                Click(form, "btnAdd",
                    Fill("A10", ""),
                    Reply("名称不能为空！"),
                    Fill("A09", "黑色"),
                    Reply("编号 [A09] 已存在，请重新输入！"),
                    dialog => Press(dialog, "btnCancle"));
                Assert.Equal(new[] { Header, "A09|白色|" }, Grid(form));
            }
            // Neither rejected attempt wrote a row.
            Assert.Single(Saved(data, "DataItem"));
        }

        //GetNewMaxCode：尚无编号、一位编号、全为数字的编号
        [Theory]
        [InlineData("", "1")]
        [InlineData("9", "10")]
        [InlineData("19", "20")]
        public void 新增建议的编号接在最大编号之后(string maxCode, string newCode)
        {
            // With no code yet, no data file is written and the suggestion is 1. The codes 9 and
            // 19 show the carry, giving 10 and 20.
            string data = DataFile(maxCode == "" ? "" : Item("DataItem", "g1", "1", maxCode, "白色"));
            using (frmMain form = Open<frmMain>("1", data))
            {
                Click(form, "btnAdd", dialog =>
                {
                    Assert.Equal(newCode, Text(dialog, "rmTxtCode"));
                    Press(dialog, "btnCancle");
                });
            }
        }

        [Fact]
        public void 修改载入所选属性并保存()
        {
            string data = DataFile(items);
            using (frmMain form = Open<frmMain>("1", data))
            {
                // Row 0 is A09, the row with notes 旧.
                Select(form, 0);
                Click(form, "btnEdit",
                    dialog =>
                    {
                        Assert.Equal("A09", Text(dialog, "rmTxtCode"));
                        Assert.Equal("白色", Text(dialog, "rmTxtName"));
                        Assert.Equal("旧", Text(dialog, "rmTxtNotes"));
                    },
                    Fill("B09", "灰色", "新"),
                    Reply("保存成功！"),
                    Fill(null, "蓝色"),
                    Reply("保存成功！"),
                    dialog => Press(dialog, "btnCancle"));
                // After the edit is saved, the dialog goes on as a new entry. Its kept code B10
                // follows B09, which outranks A10 because both have the same length and B sorts
                // after A.
                Assert.Equal(new[] { Header, "A10|黑色|", "B09|灰色|新", "B10|蓝色|" }, Grid(form));
            }
        }

        [Fact]
        public void 双击打开所选属性_未选时提示()
        {
            using (frmMain form = Open<frmMain>("1", DataFile(items)))
            {
                Select(form, 1);
                DataGridView grid = Get<DataGridView>(form, "dataGridMain");
                // OnCellDoubleClick is protected, so it is invoked by reflection on column 1, row
                // 1, the selected A10 row.
                MethodInfo doubleClick = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                Do(() => doubleClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 1) }), dialog =>
                {
                    Assert.Equal("黑色", Text(dialog, "rmTxtName"));
                    Press(dialog, "btnCancle");
                });
                // With the selection cleared, edit shows a message instead of opening a dialog.
                Select(form);
                Click(form, "btnEdit", Reply("请选择要修改的信息！"));
            }
        }

        [Fact]
        public void 删除所选属性_确定后删去_取消则保留()
        {
            string data = DataFile(items);
            using (frmMain form = Open<frmMain>("1", data))
            {
                // Both listed rows are selected; cancelling the confirmation keeps the header plus
                // two rows.
                Select(form, 0, 1);
                Click(form, "btnDelete", Reply("确认删除所选信息吗？", DialogResult.Cancel));
                Assert.Equal(3, Grid(form).Length);
                Click(form, "btnDelete", Reply("确认删除所选信息吗？"));
                Assert.Equal(new[] { Header }, Grid(form));
            }
            // g3 is type 2 and never shown, so it is the only row left in the file.
            Assert.Equal("g3", Assert.Single(Saved(data, "DataItem"))["GUID"]);
        }

        [Fact]
        public void 其他出入库类型新增时默认其他入_保存参与成本和单据类型()
        {
            // No data file exists, so the first suggested code is 1.
            string data = DataFile();
            using (frmMain form = Open<frmMain>("4", data))
            {
                Click(form, "btnAdd",
                    dialog =>
                    {
                        // The lookup's Value is the stored value, not the shown name, so the
                        // default name is read from the lookup's inner ComboBox.
                        Assert.Equal("其他入", Get<RmLookUp>(dialog, "rmLookUpBillType").Controls.OfType<ComboBox>().Single().Text);
                        Get<RmBoolean>(dialog, "rmBoolCYCB").Value = true;
                    },
                    Fill(null, "其他入"),
                    Reply("保存成功！"),
                    dialog => Press(dialog, "btnCancle"));
                // Expected values are code 1, empty notes, cost flag 1 from the ticked box and
                // bill type 1.
                Assert.Equal(new[] { OtherHeader, "1|其他入||1|1" }, Grid(form));
            }
            Assert.Equal("QTR", Saved(data, "DataItem")[0]["HelpCode"]);
        }

        [Fact]
        public void 其他出入库类型修改时载入_已启用的编号不可改()
        {
            string data = DataFile(Item("DataItem", "g1", "4", "01", "报溢", "<IsCostInvolved>1</IsCostInvolved><BillType>3</BillType><IsStarted>1</IsStarted>"));
            using (frmMain form = Open<frmMain>("4", data))
            {
                // There is no Select call, so the expected dialog depends on the only row being
                // the one edited without a selection step.
                Click(form, "btnEdit",
                    dialog =>
                    {
                        Assert.True(Get<RmBoolean>(dialog, "rmBoolCYCB").Value);
                        Assert.Equal("3", Get<RmLookUp>(dialog, "rmLookUpBillType").Value);
                        // The stored IsStarted of 1 is expected to lock the code box.
                        Assert.False(Get<RmText>(dialog, "rmTxtCode").TextBoxEnabled);
                        Get<RmBoolean>(dialog, "rmBoolCYCB").Value = false;
                        Get<RmLookUp>(dialog, "rmLookUpBillType").Value = "4";
                    },
                    Fill(null, "报损"),
                    Reply("保存成功！"),
                    dialog => Assert.True(Get<RmText>(dialog, "rmTxtCode").TextBoxEnabled),
                    Fill(null, "盘亏"),
                    Reply("保存成功！"),
                    dialog => Press(dialog, "btnCancle"));
                // The second save is a new entry after the edit: its code box is enabled again,
                // and the unticked box and bill type 4 carry over to row 02.
                Assert.Equal(new[] { OtherHeader, "01|报损||0|4", "02|盘亏||0|4" }, Grid(form));
            }
        }

        [Fact]
        public void 设了权限模块时新增须有权限()
        {
            // {0} is the right text; user U1 and module M1 match the Open call.
            string right = "<Right><UserGuid>U1</UserGuid><RightModelGuid>M1</RightModelGuid><RightText>{0}</RightText></Right>";
            using (frmMain form = Open<frmMain>("1", DataFile(string.Format(right, "删除")), "M1", "U1"))
            {
                // Only a 删除 right exists, so adding is refused.
                Click(form, "btnAdd", Reply("对不起，你无此权限!"));
                // The data file is swapped on the open form, and the next click is expected to see
                // the 新增 right.
                form.FacadeURL = DataFile(string.Format(right, "新增"));
                Click(form, "btnAdd", dialog => Press(dialog, "btnCancle"));
            }
        }
    }
}
