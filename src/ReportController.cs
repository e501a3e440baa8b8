/*
 * Declares a controller routed under api/Report that has no actions and only passes the push
 * settings to BaseController.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using VELDAZA.Shop.Common;

namespace Shop.Push.WebApi.Controllers
{
    /// <summary>
    /// 消息（推送统计查询）控制器
    /// </summary>
    [Route("api/[controller]/[action]")]
    public class ReportController : BaseController
    {
        public ReportController(IOptions<PushSetting> appOption)
            : base(appOption)
        {
        }
    }
}
