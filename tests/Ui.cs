// 测试辅助：像示例外壳那样打开窗体，按下按钮，并依次回答其间弹出的对话框和消息框。
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixtarix.Common;
using Ixtarix.Common.Win;
using Ixtarix.Common.Win.Controls;
using Ixtarix.RCP.NET;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERP.Win.ProductAttribute.Tests
{
    /// <summary>
    /// All state is static and shared by every call, which is why the assembly attribute turns off
    /// parallel test runs.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Answers not yet given, taken in order by Tick for whichever modal form is on top.
        /// </summary>
        private static readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        /// <summary>
        /// Exception messages from answers, and from forms with no answer left; Do fails the test
        /// with them.
        /// </summary>
        private static readonly List<string> faults = new List<string>();
        /// <summary>
        /// Set while an answer is posted but not yet run, so later ticks do not post a second
        /// answer to the same form.
        /// </summary>
        private static bool posted;

        //新的数据文件，rows 为其中各表的行（XML）；为空时文件不存在
        public static string DataFile(string rows = "")
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // Each call gets a new temp path; with no rows, no file is written and the facade
            // treats the path as an empty store.
            if (rows != "")
            {
                File.WriteAllText(path, "<ProductAttribute>" + rows + "</ProductAttribute>");
            }
            return path;
        }

        //一行属性数据
        public static string Item(string table, string guid, string type, string code, string name, string more = "")
        {
            // Values are inserted without XML escaping; more is appended raw for extra columns
            // such as Notes or IsStarted.
            return "<" + table + "><GUID>" + guid + "</GUID><DataItemTypeGuid>" + type + "</DataItemTypeGuid><Code>" + code
                + "</Code><Name>" + name + "</Name>" + more + "</" + table + ">";
        }

        //数据文件中某表的行
        public static DataRow[] Saved(string dataFile, string table)
        {
            DataSet data = new DataSet();
            data.ReadXml(dataFile);
            // Rows are sorted by Code, so tests can index them, for example [1] is A10 after A09.
            return data.Tables[table].Select("", "Code");
        }

        //像外壳那样打开窗体
        public static T Open<T>(string formParas, string dataFile, string rightModelGuid = "", string userGuid = "") where T : FormBase, new()
        {
            // The user is static and is set before the form exists, so a permission check made
            // during loading already sees it.
            PublicString.UserGuid = userGuid;
            T form = new T { FacadeURL = dataFile, LinkType = emLinkType.TCP, FormParas = formParas, RightModelGuid = rightModelGuid };
            // Show runs under Do with no answers, so any modal form opened while loading becomes a
            // fault.
            Do(form.Show);
            return form;
        }

        public static T Get<T>(Form form, string field)
        {
            // Only private instance fields declared on the form's own class are found; a wrong
            // name gives a null FieldInfo, and the call then throws.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        //按下按钮，answers 依次回答其间弹出的模态窗体
        public static void Click(Form form, string button, params Action<Form>[] answers)
        {
            Do(() => Press(form, button), answers);
        }

        //在对话框中按下按钮
        public static void Press(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static string Text(Form form, string rmText)
        {
            return Get<RmText>(form, rmText).Text;
        }

        //对话框中填入编号（null 时不改）、名称、备注后按确定
        public static Action<Form> Fill(string code, string name, string notes = "")
        {
            return dialog =>
            {
                if (code != null)
                {
                    // A null code keeps whatever code the dialog suggested.
                    Get<RmText>(dialog, "rmTxtCode").Text = code;
                }
                Get<RmText>(dialog, "rmTxtName").Text = name;
                Get<RmText>(dialog, "rmTxtNotes").Text = notes;
                Press(dialog, "btnOK");
            };
        }

        //选中表格中的行
        public static void Select(Form form, params int[] rows)
        {
            DataGridView grid = Get<DataGridView>(form, "dataGridMain");
            // Clearing first makes the given rows the whole selection; passing no rows leaves
            // nothing selected.
            grid.ClearSelection();
            foreach (int row in rows)
            {
                grid.Rows[row].Selected = true;
            }
        }

        //表格所显示的内容：标题行及各行，列以 | 分隔
        public static string[] Grid(Form form)
        {
            DataGridView grid = Get<DataGridView>(form, "dataGridMain");
            // Hidden columns are left out and the rest are ordered as displayed, while cells are
            // read by each column's Index.
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // Null cells join as empty text, which gives lines such as A10|黑色|.
            return new[] { string.Join("|", columns.Select(c => c.HeaderText)) }
                .Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", columns.Select(c => r.Cells[c.Index].Value))))
                .ToArray();
        }

        //回答消息框：核对其文字后按下 result
        public static Action<Form> Reply(string message, DialogResult result = DialogResult.OK)
        {
            return box =>
            {
                Assert.Equal(message, Message(box));
                // Setting DialogResult closes the modal box and becomes the result its caller
                // gets.
                box.DialogResult = result;
            };
        }

        public static void Do(Action action, params Action<Form>[] answers)
        {
            steps.Clear();
            faults.Clear();
            posted = false;
            foreach (Action<Form> answer in answers)
            {
                steps.Enqueue(answer);
            }
            // The WinForms timer ticks from the message loop, including the modal loops the action
            // starts, so forms that block the action still get answered.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += Tick;
                timer.Start();
                action();
            }
            // These checks run after the action has returned, so a failed answer never leaves a
            // modal loop waiting.
            Assert.True(faults.Count == 0, string.Join("\n", faults));
            // A leftover answer means an expected form never opened.
            Assert.True(steps.Count == 0, "有 " + steps.Count + " 个回答没有等到要回答的窗体");
        }

        //Mono 的计时器不重入，故回答放到消息队列中执行，其间弹出的窗体仍能被回答
        private static void Tick(object sender, EventArgs e)
        {
            // The most recently opened form that is modal, visible and still without a
            // DialogResult is the one blocking the action.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
            if (posted || top == null)
            {
                return;
            }
            posted = true;
            // The answer runs later from the message queue, not inside the tick, so forms it opens
            // can be answered by later ticks.
            top.BeginInvoke(new Action(() =>
            {
                posted = false;
                try
                {
                    if (steps.Count == 0)
                    {
                        throw new Exception("多出的窗体：" + Message(top));
                    }
                    // An answer need not close the form; if the form stays open, the next tick
                    // hands it the next answer.
                    steps.Dequeue()(top);
                }
                catch (Exception ex)
                {
                    faults.Add(ex.Message);
                    // Cancelling closes the form, so the action can return and Do can report the
                    // fault instead of waiting.
                    top.DialogResult = DialogResult.Cancel;
                }
            }));
        }

        private static string Message(Form box)
        {
            // A form with a private msgbox_text field is read as a message box; any other form is
            // identified by its title.
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? box.Text : (string)text.GetValue(box);
        }
    }
}
