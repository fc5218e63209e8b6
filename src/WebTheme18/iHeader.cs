/*
 * Builds the page header as an HTML string: logo text on the left and a user drop-down menu on the
 * right. The menu's Help, Profile, Settings and Change Password items appear only when their URL
 * arguments are non-empty, and a Log Out link always follows them. All markup goes into one
 * StringBuilder owned by the instance, so repeated AddHeader calls also return the earlier
 * headers.
 */
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Mvc;
using System.Web.Routing;


namespace WebTheme18
{
    public class iHeader
    {
        /// <summary>
        /// Never cleared, so each AddHeader call appends to whatever earlier calls on this instance
        /// wrote.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        /// <summary>
        /// On an exception, the catch returns whatever was appended before it, which may be a
        /// partial header.
        /// </summary>
        public string AddHeader(string LogoText, string UserName, string LogOutUrl, string HelpUrl = "", string UserProfile = "", string UserSettings = "", string ChangeUserPassword = "")
        {
            try
            {
                sb.Append("<header id='header'><span class='logo pull-left' style='color:white;height:32px;padding-top:7px;font-size:20px;'>" + HttpUtility.HtmlEncode(LogoText) + "</span>");
                sb.Append("<nav><ul class='nav pull-right'><li class='dropdown pull-left'>");
                sb.Append("<a href='#' class='dropdown-toggle' data-toggle='dropdown' data-hover='dropdown' data-close-others='true' dropdown-toggle><i class='fa fa-user fa-lg'></i>");
                sb.Append("<span class='user-name'><span class='hidden-xs'> " + HttpUtility.HtmlEncode(UserName) + "</span></span><i class='fa fa-angle-down'></i></a>");
                sb.Append("<ul class='dropdown-menu hold-on-click'>");
                // Only the exact empty string hides an item, and Help opens in a new tab.
                if (HelpUrl != "")
                sb.Append("<li><a href='" + HttpUtility.HtmlEncode(HelpUrl) + "' target='_blank'><i class='fa fa-question-circle'></i>Help</a></li>");
                // The URL is first made a safe JavaScript string, then HTML-encoded because the
                // script sits inside a double-quoted attribute. The browser decodes the entities
                // before running window.open in a 500 by 500 window.
                if (UserProfile != "")
                sb.Append("<li><a onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(UserProfile)) + "', '_blank', 'height=500,width=500')\"><i class='fa fa-user-edit'></i>Profile</a></li>");
                if (UserSettings != "")
                    sb.Append("<li><a onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(UserSettings)) + "', '_blank', 'height=500,width=500')\"><i class='fa fa-cog'></i>Settings</a></li>");
                if (ChangeUserPassword != "")
                    sb.Append("<li><a onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(ChangeUserPassword)) + "', '_blank', 'height=500,width=500')\"><i class='fa fa-key'></i>Change Password</a></li>");
                sb.Append("<li><a href='" + HttpUtility.HtmlEncode(LogOutUrl) + "'><i class='fa fa-sign-out'></i>Log Out</a></li>");
                sb.Append("</ul>");
                sb.Append("</li></ul></nav></header>");

                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
        }
    }
}
