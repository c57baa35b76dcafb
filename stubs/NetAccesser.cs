// 替身：代替厂商框架 Ixtarix.RCP.NET 中的 NetAccesser。
// 原框架把调用送往 ERP 应用服务器；此处在本进程内调用同名的服务替身 Ixtarix.RCP.NET.<facade>Facade，
// FacadeURL 即该替身的数据文件。
using System;
using System.Reflection;

namespace Ixtarix.RCP.NET
{
    public enum emLinkType { Default, TCP, UNIINTER }

    public class NetAccesser
    {
        private readonly string facadeURL;

        public NetAccesser(string facadeURL, emLinkType linkType)
        {
            this.facadeURL = facadeURL;
        }

        public bool HasError { get; private set; }

        public Exception Error { get; private set; }

        public object DoPostBack(string facade, string userGuid, string method, object param)
        {
            HasError = false;
            Error = null;
            try
            {
                Type type = typeof(NetAccesser).Assembly.GetType("Ixtarix.RCP.NET." + facade + "Facade");
                MethodInfo info = type == null ? null : type.GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (info == null)
                {
                    throw new Exception("服务器上没有 " + facade + "." + method + "！");
                }
                return info.Invoke(Activator.CreateInstance(type, facadeURL), new object[] { param });
            }
            catch (Exception ex)
            {
                HasError = true;
                Error = ex is TargetInvocationException ? ex.InnerException : ex;
                return null;
            }
        }
    }
}
