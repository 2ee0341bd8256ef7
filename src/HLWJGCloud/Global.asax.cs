/*
 * Registers one route at startup; because controller and action have no defaults, only id is
 * optional.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace HLWJGCloud
{
    /// <summary>
    /// 网站启动：注册路由
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { id = UrlParameter.Optional });
        }
    }
}
