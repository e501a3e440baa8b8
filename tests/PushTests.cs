/*
 * Integration tests that host the web API in memory with AppKey set to key1. Each push test calls
 * one route, then checks the JSON result and the exact payload line the client prints to the
 * console. Console output is redirected to a StringWriter so that the printed line can be matched.
 * Other tests read a fixed value list and check that an empty body produces a failed result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Shop.Push.WebApi.Tests
{
    public class PushTests : IClassFixture<WebApplicationFactory<Program>>
    {
        /// <summary>
        /// One body carries every field, so each route's model binds only the properties it
        /// declares; extras {"k":1} is later checked in the printed payload.
        /// </summary>
        private const string Body = """{"title":"T","msg":"hi","alias":["a1"],"tags":["t1"],"regIds":["r1"],"platformType":"ios","extras":{"k":1}}""";
        /// <summary>
        /// This notification tail also closes the outer object, so each expected prefix that uses
        /// it leaves its braces open.
        /// </summary>
        private const string Notify = ""","notification":{"alert":"hi","android":{"title":"T","extras":{"k":1}},"ios":{"extras":{"k":1}}}}""";
        private const string Message = ""","message":{"msg_content":"hi","title":"T","extras":{"k":1}}}""";
        private readonly HttpClient _client;

        public PushTests(WebApplicationFactory<Program> factory)
        {
            // UseSetting overrides PushSetting:AppKey, which is why every expected console line
            // starts with "JPush key1:".
            _client = factory.WithWebHostBuilder(b => b.UseSetting("PushSetting:AppKey", "key1")).CreateClient();
        }

        [Fact]
        public async Task TestGetAnswersValues()
        {
            Assert.Equal(new[] { "value1", "value2" }, await _client.GetFromJsonAsync<string[]>("api/Test/Get"));
        }

        [Theory]
        [InlineData("PushAllNotify/hi", """{"platform":"all","audience":"all","notification":{"alert":"hi"}}""")]
        [InlineData("PushAllByAlias", """{"platform":"all","audience":{"alias":["a1"]},"notification":{"alert":"hi"}}""")]
        [InlineData("PushAllByTags", """{"platform":"all","audience":{"tag":["t1"]},"notification":{"alert":"hi"}}""")]
        [InlineData("PushNotifyAllByRegIds", """{"platform":"all","audience":{"registration_id":["r1"]}""" + Notify)]
        [InlineData("PushNotifyAllByAlias", """{"platform":"all","audience":{"alias":["a1"]}""" + Notify)]
        [InlineData("PushMsgAllByRegIds", """{"platform":"all","audience":{"registration_id":["r1"]}""" + Message)]
        [InlineData("PushMsgAllByAlias", """{"platform":"all","audience":{"alias":["a1"]}""" + Message)]
        [InlineData("PushMsgAllByPlatform", "{\"platform\":\"ios\",\"audience\":\"all\"" + Message)]
        public async Task PushSendsBody(string route, string expected)
        {
            var console = new StringWriter();
            // Console.SetOut is process-wide, so the client's WriteLine inside the in-memory
            // server writes into this writer.
            Console.SetOut(console);
            // Routes containing a slash carry the message in the URL and are fetched with GET; all
            // other routes receive the shared JSON body by POST.
            var response = route.Contains('/')
                ? await _client.GetAsync("api/Push/" + route)
                : await _client.PostAsync("api/Push/" + route, new StringContent(Body, Encoding.UTF8, "application/json"));
            var result = await response.Content.ReadFromJsonAsync<JsonElement>();

            Assert.True(result.GetProperty("success").GetBoolean());
            // The stub's message ID counter is static and shared across tests, so only a positive
            // value is checked.
            Assert.True(result.GetProperty("data").GetInt64() > 0);
            // Matching through the newline makes sure the printed payload ends exactly at the
            // expected JSON, with no extra fields.
            Assert.Contains("JPush key1: " + expected + Environment.NewLine, console.ToString());
        }

        [Fact]
        public async Task PushWithoutBodyFails()
        {
            var response = await _client.PostAsync("api/Push/PushMsgAllByAlias", new StringContent("", Encoding.UTF8, "application/json"));
            var result = await response.Content.ReadFromJsonAsync<JsonElement>();

            Assert.False(result.GetProperty("success").GetBoolean());
            // An empty body is expected to fail with a message containing "Object reference", the
            // opening words of the NullReferenceException text.
            Assert.Contains("Object reference", result.GetProperty("message").GetString());
        }
    }
}
