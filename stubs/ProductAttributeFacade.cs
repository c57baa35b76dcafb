// 替身：代替 ERP 应用服务器上的 ProductAttribute 服务（原服务器不在此处，也无法取得）。
// NetAccesser 在本进程内调用它；数据保存在 FacadeURL 所指的 XML 数据文件中（带架构的 DataSet），
// 文件不存在时为空库，第一次修改时写出。非 POS 方法用 DataItem 表，POS 方法用 POSDataItem 表。
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Ixtarix.RCP.NET
{
    public class ProductAttributeFacade
    {
        private static readonly string[] itemColumns = { "GUID", "DataItemTypeGuid", "Code", "Name", "HelpCode", "Notes", "IsCostInvolved", "BillType", "IsStarted" };
        private readonly string dataFile;

        public ProductAttributeFacade(string dataFile)
        {
            this.dataFile = dataFile;
        }

        public object LoadData(object type) { return Load("DataItem", (string)type); }
        public object POSLoadData(object type) { return Load("POSDataItem", (string)type); }
        public object LoadEditData(object guid) { return LoadEdit("DataItem", (string)guid, "Code", "Name", "Notes"); }
        public object POSLoadEditData(object guid) { return LoadEdit("POSDataItem", (string)guid, "Code", "Name", "Notes"); }
        public object LoadEditOtherData(object guid) { return LoadEdit("DataItem", (string)guid, "Code", "Name", "Notes", "IsCostInvolved", "BillType"); }
        public object POSLoadEditOtherData(object guid) { return LoadEdit("POSDataItem", (string)guid, "Code", "Name", "Notes", "IsCostInvolved", "BillType"); }
        public object SaveData(object paras) { return Save("DataItem", (Hashtable)paras); }
        public object POSSaveData(object paras) { return Save("POSDataItem", (Hashtable)paras); }
        public object SaveOtherData(object paras) { return Save("DataItem", (Hashtable)paras); }
        public object POSSaveOtherData(object paras) { return Save("POSDataItem", (Hashtable)paras); }
        public object ReturnMaxCode(object type) { return MaxCode("DataItem", (string)type); }
        public object ReturnPosMaxCode(object type) { return MaxCode("POSDataItem", (string)type); }
        public object DeleteData(object paras) { return Delete("DataItem", (Hashtable)paras); }
        public object POSDeleteData(object paras) { return Delete("POSDataItem", (Hashtable)paras); }
        public object IsStarted(object guid) { return Started("DataItem", (string)guid); }
        public object POSIsStarted(object guid) { return Started("POSDataItem", (string)guid); }

        //读出数据文件，补齐缺少的表和列
        internal static DataSet Read(string dataFile)
        {
            DataSet data = new DataSet("ProductAttribute");
            if (File.Exists(dataFile))
            {
                data.ReadXml(dataFile);
            }
            AddTable(data, "DataItem", itemColumns);
            AddTable(data, "POSDataItem", itemColumns);
            AddTable(data, "Right", "UserGuid", "RightModelGuid", "RightText");
            return data;
        }

        private static void AddTable(DataSet data, string name, params string[] columns)
        {
            DataTable table = data.Tables[name] ?? data.Tables.Add(name);
            foreach (string column in columns)
            {
                if (!table.Columns.Contains(column))
                {
                    table.Columns.Add(column, typeof(string));
                }
            }
        }

        private DataTable Load(string table, string type)
        {
            DataView view = new DataView(Read(dataFile).Tables[table], "DataItemTypeGuid = '" + type.Replace("'", "''") + "'", "Code", DataViewRowState.CurrentRows);
            return type == "4" ? view.ToTable(table, false, "GUID", "Code", "Name", "Notes", "IsCostInvolved", "BillType")
                : view.ToTable(table, false, "GUID", "Code", "Name", "Notes");
        }

        private DataTable LoadEdit(string table, string guid, params string[] columns)
        {
            DataRow item = Find(Read(dataFile).Tables[table], guid);
            DataTable found = item.Table.Clone();
            found.ImportRow(item);
            return found.DefaultView.ToTable(table, false, columns);
        }

        //新增或修改；返回空串表示保存成功，否则为提示信息
        private string Save(string table, Hashtable paras)
        {
            DataSet data = Read(dataFile);
            DataTable items = data.Tables[table];
            string code = paras["Code"].ToString();
            string editGuid = paras["EditGuid"].ToString();
            string type = paras["DataItemTypeGuid"].ToString();
            if (code == "")
            {
                return "编号不能为空！";
            }
            if (paras["Name"].ToString() == "")
            {
                return "名称不能为空！";
            }
            foreach (DataRow item in items.Rows)
            {
                if (item["DataItemTypeGuid"].ToString() == type && item["Code"].ToString() == code && item["GUID"].ToString() != editGuid)
                {
                    return "编号 [" + code + "] 已存在，请重新输入！";
                }
            }
            DataRow row;
            if (paras["Flag"].ToString() == "新增")
            {
                row = items.Rows.Add();
                row["GUID"] = Guid.NewGuid().ToString();
                row["DataItemTypeGuid"] = type;
                row["IsStarted"] = "0";
            }
            else
            {
                row = Find(items, editGuid);
            }
            row["Code"] = code;
            row["Name"] = paras["Name"];
            row["HelpCode"] = paras["HelpCode"];
            row["Notes"] = paras["Notes"];
            if (paras.ContainsKey("IsCostInvolved"))
            {
                row["IsCostInvolved"] = (bool)paras["IsCostInvolved"] ? "1" : "0";
                row["BillType"] = paras["BillType"];
            }
            data.WriteXml(dataFile, XmlWriteMode.WriteSchema);
            return "";
        }

        //最大编号，较长的编号较大
        private string MaxCode(string table, string type)
        {
            string max = "";
            foreach (DataRow item in Read(dataFile).Tables[table].Rows)
            {
                string code = item["Code"].ToString();
                if (item["DataItemTypeGuid"].ToString() == type
                    && (code.Length > max.Length || (code.Length == max.Length && string.CompareOrdinal(code, max) > 0)))
                {
                    max = code;
                }
            }
            return max;
        }

        private string Delete(string table, Hashtable paras)
        {
            DataSet data = Read(dataFile);
            foreach (string guid in (ArrayList)paras["DelGuid"])
            {
                Find(data.Tables[table], guid).Delete();
            }
            data.WriteXml(dataFile, XmlWriteMode.WriteSchema);
            return "";
        }

        private string Started(string table, string guid)
        {
            return Find(Read(dataFile).Tables[table], guid)["IsStarted"].ToString() == "1" ? "TRUE" : "FALSE";
        }

        private static DataRow Find(DataTable table, string guid)
        {
            foreach (DataRow item in table.Rows)
            {
                if (item.RowState != DataRowState.Deleted && item["GUID"].ToString() == guid)
                {
                    return item;
                }
            }
            throw new Exception("找不到数据 " + guid + "！");
        }
    }
}
