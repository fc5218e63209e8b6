using System.Text;
using System.Web.Mvc;
using System.Web;

namespace WebTheme18
{
    public class Notification18
    {
        /// <summary>
        /// Emits a script that posts to Url every 50000 ms (50 seconds) and shows one desktop
        /// notification per item in the returned array. The first poll happens 50 seconds after
        /// page load, not at once. jQuery must be loaded.
        /// </summary>
        public static MvcHtmlString LoadNotification(string Title, string Icon, string Url)
        {
            MvcHtmlString t = new MvcHtmlString("");
            StringBuilder v = new StringBuilder();
            v.AppendLine("<script> $(document).ready(function () { setInterval(function () {");
            v.AppendLine("$.ajax({");
            // Title, Icon and Url are placed inside single-quoted JavaScript strings, so each is
            // JavaScript-string-encoded.
            v.AppendLine("type: 'POST', contentType: 'application/json; charset=utf-8', url: '" + HttpUtility.JavaScriptStringEncode(Url) + "', datatype: 'json',");
            v.AppendLine("success: function (data) {");
            v.AppendLine("if (data.length > 0) {");
            v.AppendLine("for (var i = 0; i < data.length; i++) { notifyUser(data[i]); }");
            v.AppendLine("} } }); }, 50000);  });");
            v.AppendLine("function notifyUser(options1) {");
            v.AppendLine("var options = {");
            v.AppendLine("body: options1, icon: '" + HttpUtility.JavaScriptStringEncode(Icon) + "' };");
            // Permission is requested before every notification; the browser only asks the user
            // once.
            v.AppendLine("Notification.requestPermission(function () {");
            v.AppendLine("var notification = new Notification('" + HttpUtility.JavaScriptStringEncode(Title) + "', options);");
            v.AppendLine("notification.onclick = function () { window.focus(); };");
            v.AppendLine("}); }");
            v.AppendLine("</script>");
            t = new MvcHtmlString(v.ToString());
            return t;
        }
    }
}
