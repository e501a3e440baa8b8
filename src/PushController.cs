/*
 * Exposes HTTP actions, routed as api/Push/{action}, that hand push requests to static PushService
 * methods. The constructor builds a JPushClient from the configured key and secret. Every action
 * passes that client, plus fields of its request model, to the matching send method. The targets
 * are all devices, aliases, tags, registration IDs or a platform. Each action awaits the service
 * and returns its BaseResult. Any exception thrown inside the try block becomes a BaseResult
 * through DefaultCommandMessage.Exception, so failures come back as a result.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Shop.Push.WebApi.Models;
using Shop.Push.QueryService;
using Shop.Push.Core;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using VELDAZA.Shop.Common;

namespace Shop.Push.WebApi.Controllers
{
    /// <summary>
    /// 消息推送控制器
    /// </summary>
    [Route("api/[controller]/[action]")]
    public class PushController : BaseController
    {
        /// <summary>
        /// ASP.NET Core creates a controller per request by default, so one client is built for
        /// each request and shared by that request's action.
        /// </summary>
        private readonly JPushClient _client;
        public PushController(IOptions<PushSetting> appOption)
            : base(appOption)
        {
            // AppKey and MasterSecret are read from the _appOption settings inherited from the
            // base class.
            _client = new JPushClient(_appOption.Value.AppKey, _appOption.Value.MasterSecret);
        }

        /// <summary>
        /// 推送通知[作废]   
        /// 传入文本消息通知所有设备
        /// </summary>
        /// <param name="msg">文本消息</param>
        [HttpGet("{msg}")]
        [AllowAnonymous]
        public async Task<BaseResult> PushAllNotify(string msg)
        {
            // The action template is appended to the controller route, so the text comes from the
            // URL path: GET api/Push/PushAllNotify/hello sends "hello".
            try
            {
                // 广播到所有设备，新闻资讯使用
                var result = await PushService.SendMsg(_client, msg);
                return result;
            }
            catch (Exception ex)
            {
                // The exception and its message are both handed over, and the resulting BaseResult
                // is returned in place of the service result.
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据别名推送替代PushAllNotify  
        /// 传入文本消息通知所有设备
        /// 400物流信息哦
        /// </summary>
        /// <param name="viewModel">文本消息</param>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushAllByAlias([FromBody]PushByAliasVM viewModel)
        {
            // If the body is missing or cannot be bound, viewModel can be null, and reading
            // viewModel.Msg then throws inside this try, so the catch below reports it.
            try
            {
                // This overload forwards only Msg and Alias, whereas PushMsgAllByAlias calls the
                // overload that also carries Title and Extras.
                var result = await PushService.SendMsgByAlias(_client, viewModel.Msg, viewModel.Alias);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据标签分组推送通知   
        /// 传入文本消息通知已注册设备
        /// 200优惠券信息
        /// </summary>
        /// <param name="viewModel">文本消息</param>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushAllByTags([FromBody]PushByTagsVM viewModel)
        {
            try
            {
                // This follows the alias action's pattern, with Tags in place of Alias as the
                // target list.
                var result = await PushService.SendMsgByTags(_client, viewModel.Msg, viewModel.Tags);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据注册ID进行新闻资讯推送通知
        /// 300新闻资讯
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushNotifyAllByRegIds([FromBody]PushNotifyByRegIdsVM viewModel)
        {
            try
            {
                // This is the notification form: Title, Msg, RegIds and Extras go to
                // SendNotifyByRegIds, while PushMsgAllByRegIds sends the same fields through
                // SendMsgByRegIds.
                var result = await PushService.SendNotifyByRegIds(_client, viewModel.Title, viewModel.Msg,
                viewModel.RegIds, viewModel.Extras);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据别名进行新闻资讯推送通知
        /// 300新闻资讯
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushNotifyAllByAlias([FromBody]PushNotifyByAliasVM viewModel)
        {
            try
            {
                // Arguments follow the order client, title, message, target, extras, as in the
                // other four-field send calls.
                var result = await PushService.SendNotifyByAlias(_client, viewModel.Title, viewModel.Msg,
                viewModel.Alias, viewModel.Extras);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据注册ID推送静默消息（一个消息文本） 
        /// 100系统消息
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushMsgAllByRegIds([FromBody]PushMsgByRegIdsVM viewModel)
        {
            try
            {
                var result = await PushService.SendMsgByRegIds(_client, viewModel.Title, viewModel.Msg,
                viewModel.RegIds, viewModel.Extras);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据别名推送系统消息（一个消息文本）
        /// 100系统消息
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushMsgAllByAlias([FromBody]PushMsgByAliasVM viewModel)
        {
            try
            {
                var result = await PushService.SendMsgByAlias(_client, viewModel.Title, viewModel.Msg,
                viewModel.Alias, viewModel.Extras);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }

        /// <summary>
        /// 根据平台设备推送系统消息
        /// 100系统消息
        /// 500通知
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<BaseResult> PushMsgAllByPlatform([FromBody]PushMsgByPlatformVM viewModel)
        {
            try
            {
                // PlatformType selects the devices by platform instead of an ID or alias list.
                var result = await PushService.SendMsgByPlatform(_client, viewModel.Title, viewModel.Msg,
                viewModel.PlatformType, viewModel.Extras);
                return result;
            }
            catch (Exception ex)
            {
                return DefaultCommandMessage.Exception(ex, ex.Message);
            }
        }
    }
}
