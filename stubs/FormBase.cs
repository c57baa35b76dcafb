// 替身：代替厂商框架 Ixtarix.Common.Win 中的窗体基类 FormBase、控件基类 ControlBase 及消息框枚举。
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ixtarix.RCP.NET;

namespace Ixtarix.Common.Win
{
    public enum emMessageButton { OKCancel, YesNo }

    public enum emMessageType { Question }

    public enum emMessageResult { OK, Cancel, Yes, No }

    public class FormBase : Form
    {
        protected string formParas = "";
        protected string rightModelGuid = "";

        //服务器地址（替身中为数据文件路径）
        public string FacadeURL { get; set; }

        public emLinkType LinkType { get; set; }

        //外壳传入的窗体参数
        public string FormParas
        {
            get { return formParas; }
            set { formParas = value; }
        }

        //权限模块
        public string RightModelGuid
        {
            get { return rightModelGuid; }
            set { rightModelGuid = value; }
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message, "系统提示");
        }

        public emMessageResult ShowMessage(string message, emMessageButton button, emMessageType type)
        {
            DialogResult result = MessageBox.Show(message, "系统提示",
                button == emMessageButton.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            return (emMessageResult)Enum.Parse(typeof(emMessageResult), result.ToString());
        }

        //助记码：汉字取拼音首字母（GB2312 一级汉字按拼音排序，下表为各首字母第一个字的编码），字母数字转大写，其他字符舍去
        public string GetHelpCode(string name)
        {
            int[] starts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8,
                0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
            string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
            Encoding gb2312 = Encoding.GetEncoding(936);
            StringBuilder helpCode = new StringBuilder();
            foreach (char ch in name)
            {
                if (ch < 128)
                {
                    if (char.IsLetterOrDigit(ch))
                    {
                        helpCode.Append(char.ToUpper(ch));
                    }
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(ch.ToString());
                int code = bytes.Length == 2 ? bytes[0] << 8 | bytes[1] : 0;
                for (int i = 0; i < letters.Length; i++)
                {
                    if (code >= starts[i] && code < starts[i + 1])
                    {
                        helpCode.Append(letters[i]);
                        break;
                    }
                }
            }
            return helpCode.ToString();
        }

        //当前用户在该权限模块下是否有此权限（权限表在服务器数据文件中）
        public bool GetRightValue(string rightModelGuid, string rightText)
        {
            foreach (DataRow right in ProductAttributeFacade.Read(FacadeURL).Tables["Right"].Rows)
            {
                if (right["UserGuid"].ToString() == PublicString.UserGuid && right["RightModelGuid"].ToString() == rightModelGuid
                    && right["RightText"].ToString() == rightText)
                {
                    return true;
                }
            }
            return false;
        }
    }

    //标题在左、编辑控件在右的输入控件
    public class ControlBase : UserControl
    {
        private readonly Label lblCaption = new Label();
        protected readonly Control editor;

        protected ControlBase(Control editor)
        {
            this.editor = editor;
            editor.Dock = DockStyle.Fill;
            lblCaption.Dock = DockStyle.Left;
            lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(editor);
            Controls.Add(lblCaption);
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public int CaptionWidth
        {
            get { return lblCaption.Width; }
            set { lblCaption.Width = value; }
        }

        public bool TextBoxEnabled
        {
            get { return editor.Enabled; }
            set { editor.Enabled = value; }
        }

        public new bool Focus()
        {
            return editor.Focus();
        }

        public virtual string DefaultValue { get; set; }
        public object CtrlObject { get; set; }
        public string FacadeURL { get; set; }
        public emLinkType LinkType { get; set; }
        public string NetInfo { get; set; }
        public DateTime SysDate { get; set; }
        public string AimField { get; set; }
        public string DataSelectType { get; set; }
        public string FieldName { get; set; }
        public bool IsMust { get; set; }
        public string NextControl { get; set; }
        public string Relation { get; set; }
        public string UpdateReadOnly { get; set; }
    }
}
