/*
 * Returns a fixed pair of strings from GET api/Test/Get without requiring authentication, and
 * otherwise only forwards the push settings to BaseController through its constructor.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using VELDAZA.Shop.Common;

namespace Shop.Push.WebApi.Controllers
{
    [Route("api/[controller]/[action]")]
    public class TestController : BaseController
    {
        [HttpGet]
        [AllowAnonymous]
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        public TestController(IOptions<PushSetting> appOption)
            : base(appOption)
        {
        }
    }
}
