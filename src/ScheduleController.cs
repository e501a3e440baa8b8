/*
 * Declares a controller routed under api/Schedule that has no actions and only passes the push
 * settings to BaseController.
 */
using Microsoft.AspNetCore.Mvc;
using Shop.Push.QueryService;
using Shop.Push.Core;
using Microsoft.Extensions.Options;
using VELDAZA.Shop.Common;

namespace Shop.Push.WebApi.Controllers
{
    [Route("api/[controller]/[action]")]
    public class ScheduleController : BaseController
    {
        public ScheduleController(IOptions<PushSetting> appOption)
            : base(appOption)
        {
        }
    }
}
