/*
 * Builds the page header as an MVC HTML string: a header element wrapping a dark navbar with a
 * brand link and one or more dropdown menus. The first overload takes a user name and fixed Help,
 * User Profile, Change Password and Logout URLs. The second takes a request model with a logo
 * link, optional information dropdowns and a list of menu links. Both build the inner markup in a
 * StringBuilder, set it as a TagBuilder's InnerHtml and render the element, and any exception
 * returns an empty string instead of partial markup.
 */
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace WebTheme18
{
    public class Header18
    {
        /// <summary>
        /// Header
        /// </summary>
        /// <param name="ControlId">Html Tag Id and Name</param>
        /// <param name="LogoText">LogoText in leftside of Header</param>
        /// <param name="UserName">User Name in Right Side of content area</param>
        /// <param name="HelpUrl">Use this for Help file anchor</param>
        /// <param name="ProfileUrl">User Profile file anchor</param>
        /// <param name="LogOutUrl">Url to redirect while logout</param>        
        /// <param name="PasswordUrl">Change Password anchor</param>
        /// <returns>MVC Pre Formatted HTML Control(Header) to add in a view</returns>
        public static MvcHtmlString GetHTMLForHeader(string ControlId, string LogoText, string UserName, string HelpUrl, string ProfileUrl, string LogOutUrl, string PasswordUrl = "")
        {
            try
            {
                TagBuilder Header = new TagBuilder("header");
                // A null ControlId becomes an empty id attribute rather than an exception.
                Header.Attributes.Add("id", ControlId ?? "");

                StringBuilder HeaderBuilder = new StringBuilder();

                HeaderBuilder.AppendLine("<nav class='navbar navbar-expand-sm bg-dark navbar-dark'>");

                HeaderBuilder.AppendLine("");

                // LogoText is inserted as HTML, while UserName below is HTML-encoded.
                HeaderBuilder.AppendLine("<a class='navbar-brand' href='#'>" + LogoText + "</a>");

                HeaderBuilder.AppendLine("<div class='float-right w-100'>");

                HeaderBuilder.AppendLine("<ul class='navbar-nav'>");

                HeaderBuilder.AppendLine("<li class='nav-item dropdown'>");
                HeaderBuilder.AppendLine("<a class='nav-link dropdown - toggle' href='#' id='navbardrop' data-toggle='dropdown'>");
                HeaderBuilder.AppendLine("<i class='fa-user fa'></i>&nbsp;&nbsp; " + HttpUtility.HtmlEncode(UserName) + " &nbsp;&nbsp;<i class='fa-sort-desc fa' style='vertical-align: top;'></i>");
                HeaderBuilder.AppendLine("</a>");
                HeaderBuilder.AppendLine("<div class='dropdown-menu'>");
                // Only an exact empty string leaves an item out; a null URL does not equal "" and
                // still adds the item.
                if (HelpUrl != "")
                {
                    HeaderBuilder.AppendLine("<a class='dropdown-item' target='_blank' href='" + HttpUtility.HtmlAttributeEncode(HelpUrl) + "'><i class='fa fa-question-circle'></i>Help</a>");
                }
                if (ProfileUrl != "")
                {
                    // The URL goes inside a single-quoted JavaScript string within a double-quoted
                    // onclick attribute, so it is JavaScript-encoded first and then HTML-encoded.
                    // Both the profile and password items open a 600 by 550 window.
                    HeaderBuilder.AppendLine("<a class='dropdown-item' onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(ProfileUrl)) + "', '_blank', 'height=600,width=550')\" href='#'><i class='fa fa-user'></i>User Profile</a>");
                }
                if (PasswordUrl != "")
                {
                    HeaderBuilder.AppendLine("<a class='dropdown-item' onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(PasswordUrl)) + "', '_blank', 'height=600,width=550')\" href='#'><i class='fa fa-key'></i>Change Password</a>");
                }
                // Logout is always listed, even when LogOutUrl is empty.
                HeaderBuilder.AppendLine("<a class='dropdown-item' href='" + HttpUtility.HtmlAttributeEncode(LogOutUrl) + "'><i class='fa fa-sign-out'></i>Logout</a>");
                HeaderBuilder.AppendLine("</div>");
                HeaderBuilder.AppendLine("</li>");



                HeaderBuilder.AppendLine("</ul>");

                HeaderBuilder.AppendLine("</div>");

                HeaderBuilder.AppendLine("</nav>");


                // InnerHtml takes the markup as is; ToString then renders the header's own opening
                // and closing tags, with the id, around it.
                Header.InnerHtml = HeaderBuilder.ToString();
                return new MvcHtmlString(Header.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Header
        /// </summary>
        /// <param name="getHeaderRqstMdl">Control Id, Logo Text and Link, Label Text and Icon, list of links (Url, Text, Icon) and list of information icons (Icon, Count, Content)</param>        
        /// <returns>MVC Pre Formatted HTML Control(Header) to add in a view</returns>
        public static MvcHtmlString GetHTMLForHeader(Header18Model.GetHeaderRqstMdl getHeaderRqstMdl)
        {
            try
            {
                TagBuilder Header = new TagBuilder("header");
                Header.Attributes.Add("id", getHeaderRqstMdl.ControlId ?? "");

                StringBuilder HeaderBuilder = new StringBuilder();

                HeaderBuilder.AppendLine("<nav class='navbar navbar-expand-sm bg-dark navbar-dark'>");

                HeaderBuilder.AppendLine("");

                // LogoLink is attribute-encoded, but LogoText goes in as HTML.
                HeaderBuilder.AppendLine("<a class='navbar-brand' href='" + HttpUtility.HtmlAttributeEncode(getHeaderRqstMdl.LogoLink) + "'>" + getHeaderRqstMdl.LogoText + "</a>");


                HeaderBuilder.AppendLine("<div class='float-right w-100'>");

                HeaderBuilder.AppendLine("<ul class='navbar-nav'>");

                //for multiple informatio icons

                if (getHeaderRqstMdl.InfoIcons != null)
                {
                    // Each info icon becomes its own dropdown ahead of the label menu. It uses the
                    // icon class "fa-" + Icon and shows the Count in a span. Content is inserted
                    // unencoded as the menu body, so it may carry markup.
                    for (int i = 0; i <= getHeaderRqstMdl.InfoIcons.Count - 1; i++)
                    {
                        HeaderBuilder.AppendLine("<li class='nav-item dropdown'>");

                        HeaderBuilder.AppendLine("<a class='nav-link dropdown-toggle' href='#' id='navbardrop' data-toggle='dropdown'>");
                        HeaderBuilder.AppendLine("<i class='fa-" + getHeaderRqstMdl.InfoIcons[i].Icon + " fa'></i><span>" + getHeaderRqstMdl.InfoIcons[i].Count + "</span>");

                        HeaderBuilder.AppendLine("</a>");

                        HeaderBuilder.AppendLine("<div class='dropdown-menu info-drop-block'>");
                        HeaderBuilder.AppendLine(getHeaderRqstMdl.InfoIcons[i].Content);


                        HeaderBuilder.AppendLine("</div>");
                        HeaderBuilder.AppendLine("</li>");
                    }
                }

                HeaderBuilder.AppendLine("<li class='nav-item dropdown'>");
                HeaderBuilder.AppendLine("<a class='nav-link dropdown-toggle' href='#' id='navbardrop' data-toggle='dropdown'>");
                // LabelIcon is appended to "fa-", so it is an icon name without that prefix, for
                // example "user".
                HeaderBuilder.AppendLine("<i class='fa-" + getHeaderRqstMdl.LabelIcon + " fa'></i>&nbsp;&nbsp; " + HttpUtility.HtmlEncode(getHeaderRqstMdl.LabelText) + " &nbsp;&nbsp;<i class='fa-sort-desc fa' style='vertical-align: top;'></i>");
                HeaderBuilder.AppendLine("</a>");
                HeaderBuilder.AppendLine("<div class='dropdown-menu'>");

                // links must not be null: a null list throws, and the whole header renders as an
                // empty string. Each link becomes one menu item, in list order.
                for (int i = 0; i <= getHeaderRqstMdl.links.Count - 1; i++)
                {
                    // Ordinary links open in place, or in a new tab when IsNewTab is true; popup
                    // links ignore IsNewTab and always open a 600 by 550 window.
                    if (getHeaderRqstMdl.links[i].IsPopup == false)
                    {
                        string newtabstring = "";
                        if (getHeaderRqstMdl.links[i].IsNewTab == true)
                            newtabstring = "target='_blank'";

                        HeaderBuilder.AppendLine("<a class='dropdown-item' " + newtabstring + " href='" + HttpUtility.HtmlAttributeEncode(getHeaderRqstMdl.links[i].Url) + "'><i class='fa fa-" + getHeaderRqstMdl.links[i].Icon + "'></i>" + HttpUtility.HtmlEncode(getHeaderRqstMdl.links[i].Text) + "</a>");

                    }
                    else
                    {
                        // This uses the same two-step encoding as the first overload:
                        // JavaScript-string encoding for the script, then HTML encoding for the
                        // onclick attribute.
                        HeaderBuilder.AppendLine("<a class='dropdown-item' href='#' onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(getHeaderRqstMdl.links[i].Url)) + "', '_blank', 'height=600,width=550')\"><i class='fa fa-" + getHeaderRqstMdl.links[i].Icon + "'></i>" + HttpUtility.HtmlEncode(getHeaderRqstMdl.links[i].Text) + "</a>");

                    }
                }

                HeaderBuilder.AppendLine("</div>");
                HeaderBuilder.AppendLine("</li>");



                HeaderBuilder.AppendLine("</ul>");

                HeaderBuilder.AppendLine("</div>");

                HeaderBuilder.AppendLine("</nav>");


                Header.InnerHtml = HeaderBuilder.ToString();
                return new MvcHtmlString(Header.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
    }




}
