using System.Web.Http;

namespace RaldaDor.Web
{
    public static class WebApiConfig
    {
        /// <summary>
        /// The API controllers declare their routes with [RoutePrefix] and [Route].
        /// </summary>
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
        }
    }
}
