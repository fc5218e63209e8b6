/*
 * Builds dismissible alert boxes as MvcHtmlString in four variants: info, success, warning and
 * error. The variants differ only in the alert class and the fa icon class. Each method appends
 * the same four lines to a StringBuilder: an opening div, a close button, the icon with the
 * encoded message, and the closing div.
 */
using System.Web;
using System.Web.Mvc;
using System.Text;


public class Infobar18
{
    /// <summary>
    /// This method generates Information Infobar HTML
    /// </summary>
    public static MvcHtmlString GetHTMLForInfo(string Message)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("<div class='alert alert-info alert-dismissible'>");
        // The close button carries data-dismiss='alert' for client-side dismissal, and &times;
        // renders as the × sign.
        sb.AppendLine("<button type='button' class='close' data-dismiss='alert'>&times;</button>");
        // The message is HTML-encoded before insertion, so text such as a<b becomes a&lt;b and
        // shows as literal text, while the surrounding markup stays fixed.
        sb.AppendLine("<i class='fa fa-exclamation-circle'></i><span>" + HttpUtility.HtmlEncode(Message) + "</span>");
        sb.AppendLine("</div>");

        // Wrapping in MvcHtmlString marks the string as already encoded, so a Razor @ expression
        // writes the tags as HTML instead of escaping them again.
        return new MvcHtmlString(sb.ToString());
    }
    /// <summary>
    /// This method generates Success Infobar HTML
    /// </summary>
    public static MvcHtmlString GetHTMLForSuccess(string Message)
    {
        StringBuilder sb = new StringBuilder();
        // Same layout as the info box, differing only in alert-success and fa-check-circle.
        sb.AppendLine("<div class='alert alert-success alert-dismissible'>");
        sb.AppendLine("<button type='button' class='close' data-dismiss='alert'>&times;</button>");
        sb.AppendLine("<i class='fa fa-check-circle'></i><span>" + HttpUtility.HtmlEncode(Message) + "</span>");
        sb.AppendLine("</div>");

        return new MvcHtmlString(sb.ToString());
    }
    /// <summary>
    /// This method generates Warning Infobar HTML
    /// </summary>
    public static MvcHtmlString GetHTMLForWarning(string Message)
    {
        StringBuilder sb = new StringBuilder();
        // Warning variant, with alert-warning and fa-exclamation-triangle.
        sb.AppendLine("<div class='alert alert-warning alert-dismissible'>");
        sb.AppendLine("<button type='button' class='close' data-dismiss='alert'>&times;</button>");
        sb.AppendLine("<i class='fa fa-exclamation-triangle'></i><span>" + HttpUtility.HtmlEncode(Message) + "</span>");
        sb.AppendLine("</div>");

        return new MvcHtmlString(sb.ToString());
    }
    /// <summary>
    /// This method generates Error Infobar HTML
    /// </summary>
    public static MvcHtmlString GetHTMLForError(string Message)
    {
        StringBuilder sb = new StringBuilder();

        // Error variant, with alert-danger and fa-times-circle.
        sb.AppendLine("<div class='alert alert-danger alert-dismissible'>");
        sb.AppendLine("<button type='button' class='close' data-dismiss='alert'>&times;</button>");
        sb.AppendLine("<i class='fa fa-times-circle'></i><span>" + HttpUtility.HtmlEncode(Message) + "</span>");
        sb.AppendLine("</div>");

        return new MvcHtmlString(sb.ToString());
    }
}
