/*
 * Builds JPush payloads as anonymous objects, hands them to a JPushClient, and returns a
 * successful BaseResult holding the message ID. Each public method picks a platform, an audience,
 * and either a visible notification or a silent message. The private Notification and Message
 * helpers shape the body, and Send combines the four fields into one object. The stub client drops
 * null fields when it serializes, so unused notification or message parts do not appear in its
 * output.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shop.Push.Core;
using VELDAZA.Shop.Common;

namespace Shop.Push.QueryService
{
    /// <summary>
    /// 极光推送服务
    /// </summary>
    public static class PushService
    {
        /// <summary>
        /// 广播通知到所有设备
        /// </summary>
        public static Task<BaseResult> SendMsg(JPushClient client, string msg)
        {
            // The string "all" for both platform and audience targets every device; the
            // notification is only {alert}.
            return Send(client, "all", "all", new { alert = msg }, null);
        }

        public static Task<BaseResult> SendMsgByAlias(JPushClient client, string msg, List<string> alias)
        {
            // new { alias } takes the property name alias, so the audience becomes
            // {"alias":["a1"]}.
            return Send(client, "all", new { alias }, new { alert = msg }, null);
        }

        public static Task<BaseResult> SendMsgByTags(JPushClient client, string msg, List<string> tags)
        {
            // The property is renamed to tag, so the audience becomes {"tag":["t1"]}.
            return Send(client, "all", new { tag = tags }, new { alert = msg }, null);
        }

        public static Task<BaseResult> SendNotifyByRegIds(JPushClient client, string title, string msg,
            List<string> regIds, Dictionary<string, object> extras)
        {
            return Send(client, "all", new { registration_id = regIds }, Notification(title, msg, extras), null);
        }

        public static Task<BaseResult> SendNotifyByAlias(JPushClient client, string title, string msg,
            List<string> alias, Dictionary<string, object> extras)
        {
            return Send(client, "all", new { alias }, Notification(title, msg, extras), null);
        }

        /// <summary>
        /// 静默消息（不显示通知）
        /// </summary>
        public static Task<BaseResult> SendMsgByRegIds(JPushClient client, string title, string msg,
            List<string> regIds, Dictionary<string, object> extras)
        {
            return Send(client, "all", new { registration_id = regIds }, null, Message(title, msg, extras));
        }

        public static Task<BaseResult> SendMsgByAlias(JPushClient client, string title, string msg,
            List<string> alias, Dictionary<string, object> extras)
        {
            return Send(client, "all", new { alias }, null, Message(title, msg, extras));
        }

        public static Task<BaseResult> SendMsgByPlatform(JPushClient client, string title, string msg,
            string platformType, Dictionary<string, object> extras)
        {
            // platformType goes straight into the platform field; for example, "ios" yields
            // {"platform":"ios","audience":"all"}.
            return Send(client, platformType, "all", null, Message(title, msg, extras));
        }

        private static object Notification(string title, string msg, Dictionary<string, object> extras)
        {
            // The alert text is shared, the title goes only into the android block, and extras
            // appear under both android and ios.
            return new { alert = msg, android = new { title, extras }, ios = new { extras } };
        }

        private static object Message(string title, string msg, Dictionary<string, object> extras)
        {
            // A silent message puts the text in msg_content; a null title or extras becomes a null
            // property.
            return new { msg_content = msg, title, extras };
        }

        private static async Task<BaseResult> Send(JPushClient client, string platform, object audience,
            object notification, object message)
        {
            // Exceptions from the client are not caught here and propagate through the returned
            // task.
            var msgId = await client.SendPushAsync(new { platform, audience, notification, message });
            // Message stays null on success, and Data holds the client's long message ID.
            return new BaseResult { Success = true, Data = msgId };
        }
    }
}
