// Stand-in for the outside libraries WebMain.Commons (BizPathUtil) and WebMain.Common (Utils),
// which cannot be had here. Only the members that src/ calls are written.
using System.Net;
using Fzerpns.CommonService;

namespace WebMain.Commons
{
    public static class BizPathUtil
    {
        public enum AppSettingKey
        {
            ServiceId
        }

        /// <summary>A customer's own app setting, stored under the key "name.customerId".</summary>
        public static string GetAppSettingString(string key, string customerId, string defaultValue)
        {
            return ConfigurationUtil.GetAppSettingString(key + "." + customerId, defaultValue);
        }
    }
}

namespace WebMain.Common
{
    public static class Utils
    {
        public static string HtmlDecode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }
    }
}
