/*
 * Builds Bootstrap-style tabs: a nav with one link per TabItem, followed by a tab-content div with
 * one pane per TabItem, returned as their concatenation. Both loops walk TabItem in the same order
 * and derive ids from TabId. A link's href "#nav-X" therefore targets the pane with id "nav-X",
 * and that pane's aria-labelledby points back to the link id X. Any exception returns an empty
 * string.
 */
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

                var tabList = new TagBuilder ("div");
                tabList.Attributes.Add ("class", "nav nav-tabs");
                tabList.Attributes.Add ("id", "nav-tab");
                tabList.Attributes.Add ("role", "tablist");

                var tabLinks = new StringBuilder ();

                #region Tab name

                for (int i = 0; i <= getTabRqstMdl.TabItem.Count - 1; i++)
                {
                    string isActive = "";
                    // aria-selected receives bool.ToString(), which is "True" or "False" with a
                    // capital first letter.
                    bool   sIsActive = false;

                    if (getTabRqstMdl.TabItem[i].IsActive)
                    {
                        isActive = "active";
                        sIsActive = true;
                    }

                    // Title is HTML-encoded both in the title attribute and as the link text,
                    // while TabId is inserted as passed.
                    tabLinks.AppendLine("<a class='nav-item nav-link " + isActive + "' data-toggle='tab' role='tab' id='" + getTabRqstMdl.TabItem[i].TabId 
                        + "' href='#nav-" + getTabRqstMdl.TabItem[i].TabId + "' aria-selected='" + sIsActive.ToString() 
                        + "' title='" + HttpUtility.HtmlEncode(getTabRqstMdl.TabItem[i].Title)
                        + "'>" + HttpUtility.HtmlEncode(getTabRqstMdl.TabItem[i].Title) + "</a>");
                }

                #endregion Tab name

                tabList.InnerHtml = tabLinks.ToString();

                #endregion------------ Navigation bar

                #region------------ Tab bar

                #region declaration

                var tabContent = new TagBuilder ("div");

                var tabPanes   = new StringBuilder ();

                #endregion declaration

                tabContent.Attributes.Add ("class", "tab-content");
                tabContent.Attributes.Add ("id", "nav-tabContent");

                

                #region Content inside tabs

                for (int i = 0; i <= getTabRqstMdl.TabItem.Count - 1; i++)
                {
                    string isShow = "";

                    // IsActive drives both the link's active class here and the pane's "show
                    // active" classes. If no item is active, no pane carries those classes.
                    if (getTabRqstMdl.TabItem[i].IsActive)
                    {
                        isShow = "show active";
                    }

                    var pane = new TagBuilder ("div");
                    pane.Attributes.Add ("class", "tab-pane fade form-block " + isShow);
                    pane.Attributes.Add ("id", "nav-" + getTabRqstMdl.TabItem[i].TabId);
                    pane.Attributes.Add ("role", "tabpanel");
                    pane.Attributes.Add ("aria-labelledby", getTabRqstMdl.TabItem[i].TabId);
                    // content is placed inside the pane as raw HTML.
                    pane.InnerHtml = getTabRqstMdl.TabItem[i].content;

                    tabPanes.AppendLine(pane.ToString ());
                }
                #endregion Content inside tabs

                tabContent.InnerHtml = tabPanes.ToString ();

                #endregion------------ Tab bar

                #region PAR
                nav.InnerHtml = tabList.ToString ();

                return MvcHtmlString.Create(nav.ToString () + tabContent.ToString());
                #endregion  PAR


            }
            catch (Exception)
            {
                return MvcHtmlString.Create("");
            }
        }
    }
}
