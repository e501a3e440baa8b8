/*
 * JPush credentials bound from the PushSetting configuration section.
 */
namespace Shop.Push.WebApi
{
    /// <summary>
    /// 极光推送配置
    /// </summary>
    public class PushSetting
    {
        public string AppKey { get; set; }
        public string MasterSecret { get; set; }
    }
}
