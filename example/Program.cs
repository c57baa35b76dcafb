// 示例外壳：做 ERP 客户端外壳的那一部分——设置当前用户，创建属性维护窗体并设置其参数后运行。
using System;
using System.Windows.Forms;
using ERP.Win.ProductAttribute;
using Ixtarix.Common;
using Ixtarix.Common.Win;
using Ixtarix.RCP.NET;

namespace ProductAttributeShell
{
    internal static class Program
    {
        //参数：<frmMain|frmPOSMain> <FormParas> <数据文件> [RightModelGuid] [UserGuid]
        [STAThread]
        private static int Main(string[] args)
        {
            // Needs at least three arguments, the first naming one of the two forms; otherwise it
            // prints usage and returns exit code 1 before any form exists.
            if (args.Length < 3 || (args[0] != "frmMain" && args[0] != "frmPOSMain"))
            {
                Console.Error.WriteLine("用法：ProductAttributeShell.exe <frmMain|frmPOSMain> <FormParas> <数据文件> [RightModelGuid] [UserGuid]");
                return 1;
            }
            // The user id is set before the form is created; with four or fewer arguments it is
            // empty.
            PublicString.UserGuid = args.Length > 4 ? args[4] : "";
            FormBase form = args[0] == "frmMain" ? (FormBase)new frmMain() : new frmPOSMain();
            // The third argument becomes FacadeURL, used over TCP.
            form.FacadeURL = args[2];
            form.LinkType = emLinkType.TCP;
            form.FormParas = args[1];
            form.RightModelGuid = args.Length > 3 ? args[3] : "";
            // Run blocks until the form closes, then Main returns 0.
            Application.Run(form);
            return 0;
        }
    }
}
