using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace WebTheme18.Tests
{
    /// <summary>
    /// Builds an HtmlHelper over a model as the README example does (the view engine's part).
    /// </summary>
    static class Views
    {
        class Container : IViewDataContainer
        {
            public ViewDataDictionary ViewData { get; set; }
        }

        public static HtmlHelper<TModel> Html<TModel>(TModel model)
        {
            var viewData = new ViewDataDictionary<TModel>(model);
            var httpContext = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null)));
            var viewContext = new ViewContext { HttpContext = httpContext, RouteData = new RouteData(), ViewData = viewData, Writer = TextWriter.Null };
            return new HtmlHelper<TModel>(viewContext, new Container { ViewData = viewData });
        }

        /// <summary>The markup with its line ends made "\n", as Mono writes them.</summary>
        public static string Text(IHtmlString html)
        {
            return html.ToString().Replace("\r\n", "\n");
        }
    }
}
