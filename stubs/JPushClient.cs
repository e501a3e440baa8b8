// 替身：代替极光推送 SDK 的 JPushClient。极光推送服务在此无法访问，
// 发送时只把推送内容（JSON）与 AppKey 写到控制台，并返回递增的消息 ID。
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Shop.Push.Core
{
    public class JPushClient
    {
        private static long _msgId;
        private static readonly JsonSerializerOptions _jsonOptions =
            new JsonSerializerOptions { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };
        private readonly string _appKey;

        public JPushClient(string appKey, string masterSecret)
        {
            _appKey = appKey;
        }

        /// <summary>
        /// Prints the payload and returns a counter instead of sending it to JPush.
        /// </summary>
        public Task<long> SendPushAsync(object payload)
        {
            Console.WriteLine($"JPush {_appKey}: {JsonSerializer.Serialize(payload, _jsonOptions)}");
            return Task.FromResult(Interlocked.Increment(ref _msgId));
        }
    }
}
