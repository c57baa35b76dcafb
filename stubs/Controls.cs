// 替身：代替厂商框架 Ixtarix.Common.Win.Controls 中的 RmText、RmBoolean、RmLookUp 控件及其枚举。
// 只做窗体用到的部分；其余设计器属性只保存所设的值。
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ixtarix.Common.Win.Controls
{
    public enum emRefreshType { Default, None, Always, DISABLE }

    public enum emTextBoxType { Default, Text, TextBox, STRING }

    public enum emMultipleSelectStyle { Default }

    //文本框
    public class RmText : ControlBase
    {
        public RmText() : base(new TextBox()) { }

        private TextBox Box
        {
            get { return (TextBox)editor; }
        }

        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        public int MaxLength
        {
            get { return Box.MaxLength; }
            set { Box.MaxLength = value; }
        }

        public bool Multiline
        {
            get { return Box.Multiline; }
            set { Box.Multiline = value; }
        }

        public string AttachInfo { get; set; }
        public string AttachWhere { get; set; }
        public bool AutoTab { get; set; }
        public string Code { get; set; }
        public string GUID { get; set; }
        public string HelpCodeName { get; set; }
        public string HideCols { get; set; }
        public bool IsSpaceAllSelect { get; set; }
        public string ItemName { get; set; }
        public emMultipleSelectStyle MultiSelectStyle { get; set; }
        public string OriGuid { get; set; }
        public string OriValue { get; set; }
        public string QuoteColumns { get; set; }
        public string QuoteValues { get; set; }
        public emRefreshType RefreshType { get; set; }
        public string SelectCode { get; set; }
        public string SelectGuid { get; set; }
        public string SelectName { get; set; }
        public string SelectOther { get; set; }
        public string SelectSQL { get; set; }
        public string SelectValueOther { get; set; }
        public emTextBoxType Type { get; set; }
        public string Upperlower { get; set; }
        public string Value { get; set; }
    }

    //复选框
    public class RmBoolean : ControlBase
    {
        public RmBoolean() : base(new CheckBox()) { }

        public bool Value
        {
            get { return ((CheckBox)editor).Checked; }
            set { ((CheckBox)editor).Checked = value; }
        }
    }

    //下拉列表，ComboString 写作 [值,编号,名称][值,编号,名称]…，显示名称
    public class RmLookUp : ControlBase
    {
        private readonly List<string> values = new List<string>();
        private string comboString = "";
        private string defaultValue = "";

        public RmLookUp() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }) { }

        private ComboBox Combo
        {
            get { return (ComboBox)editor; }
        }

        public string ComboString
        {
            get { return comboString; }
            set
            {
                comboString = value;
                values.Clear();
                Combo.Items.Clear();
                foreach (Match item in Regex.Matches(value, @"\[([^,\]]*),[^,\]]*,([^\]]*)\]"))
                {
                    values.Add(item.Groups[1].Value);
                    Combo.Items.Add(item.Groups[2].Value);
                }
            }
        }

        //所选项的值，未选时为空
        public string Value
        {
            get { return Combo.SelectedIndex < 0 ? "" : values[Combo.SelectedIndex]; }
            set { Combo.SelectedIndex = values.IndexOf(value); }
        }

        //未选时选中默认值所在项
        public override string DefaultValue
        {
            get { return defaultValue; }
            set
            {
                defaultValue = value;
                if (Combo.SelectedIndex < 0)
                {
                    Value = value;
                }
            }
        }
    }
}
