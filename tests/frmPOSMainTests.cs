/*
 * These tests drive the POS attribute form through the shared Ui helpers. Open builds the form for
 * a type code over a data file. Click takes ordered steps that act on each dialog or answer each
 * message box. Grid returns the grid as pipe-joined rows, header first. Saved reads back what was
 * written to the file, so each test checks both the screen and what was stored.
 */
using System.Linq;
using System.Windows.Forms;
using Ixtarix.Common.Win.Controls;
using Xunit;
using static ERP.Win.ProductAttribute.Tests.Ui;

namespace ERP.Win.ProductAttribute.Tests
{
    //POS 属性维护（frmPOSMain）及其对话框 frmPOSAddOrEdit、frmPOSOtherEdit
    public class frmPOSMainTests
    {
        private const string Header = "编号|名称|备注";

        /// <summary>
        /// Only the first three are POSDataItem, so g1 never appears in the grid. p2 is marked
        /// started, which the delete test relies on.
        /// </summary>
        private static readonly string items = Item("POSDataItem", "p1", "1", "01", "现金") + Item("POSDataItem", "p2", "1", "02", "支票", "<IsStarted>1</IsStarted>")
            + Item("POSDataItem", "p3", "1", "03", "刷卡") + Item("DataItem", "g1", "1", "04", "白色");

        [Fact]
        public void POS属性维护列出该类型的POS属性()
        {
            // p4 belongs to type "2", so a form opened for type "1" must leave it out.
            using (frmPOSMain form = Open<frmPOSMain>("1", DataFile(items + Item("POSDataItem", "p4", "2", "05", "储值卡"))))
            {
                Assert.Equal(new[] { Header, "01|现金|", "02|支票|", "03|刷卡|" }, Grid(form));
            }
        }

        [Fact]
        public void POS新增从空编号开始_保存后建议下一个编号()
        {
            string data = DataFile();
            using (frmPOSMain form = Open<frmPOSMain>("1", data))
            {
                // After saving 01 and answering the success message, the dialog stays open and
                // suggests 02 as the next code.
                Click(form, "btnAdd",
                    dialog => Assert.Equal("", Text(dialog, "rmTxtCode")),
                    Fill("01", "现金"),
                    Reply("保存成功！"),
                    dialog =>
                    {
                        Assert.Equal("02", Text(dialog, "rmTxtCode"));
                        Press(dialog, "btnCancle");
                    });
                Assert.Equal(new[] { Header, "01|现金|" }, Grid(form));
            }
            // The stored row gets a HelpCode derived from the name; for 现金 it is XJ.
            Assert.Equal("XJ", Saved(data, "POSDataItem")[0]["HelpCode"]);
        }

        [Fact]
        public void POS修改载入所选属性并保存()
        {
            using (frmPOSMain form = Open<frmPOSMain>("1", DataFile(items)))
            {
                // Index 2 is the third row, 刷卡.
                Select(form, 2);
                Click(form, "btnEdit",
                    dialog => Assert.Equal("刷卡", Text(dialog, "rmTxtName")),
                    Fill("03", "银行卡", "新"),
                    Reply("保存成功！"),
                    Fill(null, "储值卡"),
                    Reply("保存成功！"),
                    dialog => Press(dialog, "btnCancle"));
                // Skip(3) drops the header and the 01 and 02 rows.
                Assert.Equal(new[] { "03|银行卡|新", "04|储值卡|" }, Grid(form).Skip(3));
            }
        }

        [Fact]
        public void POS删除时现金和已启用的属性被拒绝_其余确认后删去()
        {
            string data = DataFile(items);
            using (frmPOSMain form = Open<frmPOSMain>("1", data))
            {
                Select(form, 0);
                // 现金 is refused as the default payment method, and 支票 is refused because it is
                // started.
                Click(form, "btnDelete", Reply("[现金] 为默认收款方式，不能删除，请重新选择！"));
                Select(form, 1);
                Click(form, "btnDelete", Reply("删除信息中，[支票] 已启用，请重新选择！"));
                Select(form, 2);
                Click(form, "btnDelete", Reply("确认删除所选信息吗？", DialogResult.No));
                // Answering No keeps the header plus three rows.
                Assert.Equal(4, Grid(form).Length);
                Click(form, "btnDelete", Reply("确认删除所选信息吗？", DialogResult.Yes));
                Assert.Equal(new[] { Header, "01|现金|", "02|支票|" }, Grid(form));
            }
            // Only p3 is removed from the file.
            Assert.Equal(new[] { "p1", "p2" }, Saved(data, "POSDataItem").Select(r => r["GUID"]));
        }

        [Fact]
        public void POS其他出入库类型保存后关闭对话框_修改时载入()
        {
            // Type "4" adds two columns. Its dialog closes after saving without a success message,
            // so no Reply step follows.
            using (frmPOSMain form = Open<frmPOSMain>("4", DataFile()))
            {
                Click(form, "btnAdd",
                    dialog =>
                    {
                        Get<RmBoolean>(dialog, "rmBoolCYCB").Value = true;
                        Get<RmLookUp>(dialog, "rmLookUpBillType").Value = "2";
                    },
                    Fill("01", "领用"));
                // The checked box shows as 1 and the bill type as its value 2.
                Assert.Equal(new[] { "编号|名称|备注|参与成本|单据类型", "01|领用||1|2" }, Grid(form));
                Click(form, "btnEdit",
                    dialog =>
                    {
                        Assert.Equal("领用", Text(dialog, "rmTxtName"));
                        Assert.True(Get<RmBoolean>(dialog, "rmBoolCYCB").Value);
                        Assert.Equal("2", Get<RmLookUp>(dialog, "rmLookUpBillType").Value);
                        Press(dialog, "btnCancle");
                    });
            }
        }
    }
}
