/*
 * Gives push controllers a shared base that receives the bound PushSetting options through its
 * constructor and keeps them for subclasses.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace Shop.Push.WebApi.Controllers
{
    public abstract class BaseController : ControllerBase
    {
        protected readonly IOptions<PushSetting> _appOption;
        protected BaseController(IOptions<PushSetting> appOption)
        {
            _appOption = appOption;
        }
    }
}
