/*
 * Request body models for the push routes. Each pairs message text with either one audience list
 * or a platform, and the regId, alias and platform models also carry a title and an extras
 * dictionary.
 */
using System.Collections.Generic;

namespace Shop.Push.WebApi.Models
{
    public class PushByAliasVM
    {
        public string Msg { get; set; }
        public List<string> Alias { get; set; }
    }

    public class PushByTagsVM
    {
        public string Msg { get; set; }
        public List<string> Tags { get; set; }
    }

    public class PushNotifyByRegIdsVM
    {
        public string Title { get; set; }
        public string Msg { get; set; }
        public List<string> RegIds { get; set; }
        /// <summary>
        /// Extras is copied as-is into the payload's extras field, so {"k":1} in the request comes
        /// out as {"k":1}.
        /// </summary>
        public Dictionary<string, object> Extras { get; set; }
    }

    /// <summary>
    /// Adds no members, so it binds exactly the same JSON as its base.
    /// </summary>
    public class PushMsgByRegIdsVM : PushNotifyByRegIdsVM
    {
    }

    public class PushNotifyByAliasVM
    {
        public string Title { get; set; }
        public string Msg { get; set; }
        public List<string> Alias { get; set; }
        public Dictionary<string, object> Extras { get; set; }
    }

    public class PushMsgByAliasVM : PushNotifyByAliasVM
    {
    }

    /// <summary>
    /// PlatformType：android、ios 或 all
    /// </summary>
    public class PushMsgByPlatformVM
    {
        public string Title { get; set; }
        public string Msg { get; set; }
        /// <summary>
        /// This value is not checked against the listed values here; PushService writes it straight
        /// into the platform field.
        /// </summary>
        public string PlatformType { get; set; }
        public Dictionary<string, object> Extras { get; set; }
    }
}
