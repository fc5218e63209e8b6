using System.Text;
using System.Web;
using System.Web.Mvc;
using System;

namespace WebTheme18.Modules
{
    public class Tab18Module
    {
        public static MvcHtmlString GetHTMLForTabs (Tab18Model.GetTabRqstMdl getTabRqstMdl)
        {
            try
            {
                #region------------ Navigation bar

                var nav = new TagBuilder ("nav");

                var NinerDiv = new TagBuilder ("div");
                NinerDiv.Attributes.Add ("class", "nav nav-tabs");
                NinerDiv.Attributes.Add ("id", "nav-tab");
                NinerDiv.Attributes.Add ("role", "tablist");

                var Niner = new StringBuilder ();

                #region Tab name

                for (int i = 0; i <= getTabRqstMdl.TabItem.Count - 1; i++)
                {
                    string isActive = "";
                    bool   sIsActive = false;

                    if (getTabRqstMdl.TabItem[i].IsActive)
                    {
                        isActive = "active";
                        sIsActive = true;
                    }

                    Niner.AppendLine("<a class='nav-item nav-link " + isActive + "' data-toggle='tab' role='tab' id='" + getTabRqstMdl.TabItem[i].TabId 
                        + "' href='#nav-" + getTabRqstMdl.TabItem[i].TabId + "' aria-selected='" + sIsActive.ToString() 
                        + "' title='" + HttpUtility.HtmlEncode(getTabRqstMdl.TabItem[i].Title)
                        + "'>" + HttpUtility.HtmlEncode(getTabRqstMdl.TabItem[i].Title) + "</a>");
                }

                #endregion Tab name

                NinerDiv.InnerHtml = Niner.ToString();

                #endregion------------ Navigation bar

                #region------------ Tab bar

                #region declaration

                var NineDiv  = new TagBuilder ("div");

                var Ni       = new StringBuilder ();

                #endregion declaration

                NineDiv.Attributes.Add ("class", "tab-content");
                NineDiv.Attributes.Add ("id", "nav-tabContent");

                

                #region Content inside tabs

                for (int i = 0; i <= getTabRqstMdl.TabItem.Count - 1; i++)
                {
                    string isShow = "";

                    if (getTabRqstMdl.TabItem[i].IsActive)
                    {
                        isShow = "show active";
                    }

                    var pane = new TagBuilder ("div");
                    pane.Attributes.Add ("class", "tab-pane fade form-block " + isShow);
                    pane.Attributes.Add ("id", "nav-" + getTabRqstMdl.TabItem[i].TabId);
                    pane.Attributes.Add ("role", "tabpanel");
                    pane.Attributes.Add ("aria-labelledby", getTabRqstMdl.TabItem[i].TabId);
                    pane.InnerHtml = getTabRqstMdl.TabItem[i].content;

                    Ni.AppendLine(pane.ToString ());
                }
                #endregion Content inside tabs

                NineDiv.InnerHtml = Ni.ToString ();

                #endregion------------ Tab bar

                #region PAR
                nav.InnerHtml = NinerDiv.ToString ();

                return MvcHtmlString.Create(nav.ToString () + NineDiv.ToString());
                #endregion  PAR


            }
            catch (Exception)
            {
                return MvcHtmlString.Create("");
            }
        }
    }
}
