/*
 * Passes the tab request unchanged to Tab18Module and returns its HTML, with no error handling.
 */
using System.Web;
using System.Web.Mvc;
using WebTheme18.Modules;
using static Tab18Model;

namespace WebTheme18
{
    public class Tab18
    {
        public static MvcHtmlString GetHTMLForTabs(GetTabRqstMdl getTabRqstMdl)
        {
            return Tab18Module.GetHTMLForTabs(getTabRqstMdl);
        }
    }
}
