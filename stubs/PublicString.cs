// 替身：代替厂商框架 Ixtarix.Common 中的 PublicString（原框架不在此处，也无法取得）。
namespace Ixtarix.Common
{
    public static class PublicString
    {
        //当前登录用户
        public static string UserGuid = "";
    }
}
