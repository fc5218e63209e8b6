/*
 * Emits a script that, once the page is ready, POSTs to Url every 50 seconds, with the first
 * request 50 seconds after load. It shows a browser notification for each item in the returned
 * array, using Title as heading, Icon as image and the item as body. It relies on jQuery being on
 * the page.
 */
using System.Text;
using System.Web.Mvc;
using System.Web;

namespace WebTheme18
{
    public class Notification18
    {
        public static MvcHtmlString LoadNotification(string Title, string Icon, string Url)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script> $(document).ready(function () { setInterval(function () {");
            sb.AppendLine("$.ajax({");
            // Url, Icon and Title go into single-quoted JavaScript literals, so each one is
            // JavaScript-string-encoded.
            sb.AppendLine("type: 'POST', contentType: 'application/json; charset=utf-8', url: '" + HttpUtility.JavaScriptStringEncode(Url) + "', datatype: 'json',");
            sb.AppendLine("success: function (data) {");
            sb.AppendLine("if (data.length > 0) {");
            sb.AppendLine("for (var i = 0; i < data.length; i++) { notifyUser(data[i]); }");
            sb.AppendLine("} } }); }, 50000);  });");
            sb.AppendLine("function notifyUser(options1) {");
            sb.AppendLine("var options = {");
            sb.AppendLine("body: options1, icon: '" + HttpUtility.JavaScriptStringEncode(Icon) + "' };");
            sb.AppendLine("Notification.requestPermission(function () {");
            sb.AppendLine("var notification = new Notification('" + HttpUtility.JavaScriptStringEncode(Title) + "', options);");
            sb.AppendLine("notification.onclick = function () { window.focus(); };");
            sb.AppendLine("}); }");
            sb.AppendLine("</script>");
            return new MvcHtmlString(sb.ToString());
        }
    }
}
