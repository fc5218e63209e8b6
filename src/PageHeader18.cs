/*
 * Renders a page header as a div holding an h5 title and a btn-group, with one button per entry in
 * the Buttons list, in list order.
 */
using WebTheme18.Modules;
using System.Web.Mvc;
using System.Text;
using static WebTheme18.Models.PageHeader18Model;
using System.Collections.Generic;


public class PageHeader18
{
    /// <summary>
    /// This method generates PageHeader18 HTML
    /// </summary>
    /// <param name="getPageHeaderRqstMdl">Page header request model with title and buttons</param>
    /// <returns></returns>
    public static MvcHtmlString GetHTMLForPageHeader(GetPageHeaderRqstMdl getPageHeaderRqstMdl)
    {
        StringBuilder sbPageHeader = new StringBuilder();
        TagBuilder tbPageHeader = new TagBuilder("div");
        tbPageHeader.Attributes.Add(new KeyValuePair<string, string>("class", "PageHeader18"));
        // Title is inserted as written, without encoding, so any markup in it is rendered as HTML.
        sbPageHeader.AppendLine("<h5>" + getPageHeaderRqstMdl.Title + "</h5>");
        sbPageHeader.AppendLine("<div class='btn-group'>");

        for (int i = 0; i <= getPageHeaderRqstMdl.Buttons.Count - 1; i++)
        {
            TagBuilder tbbtn = new TagBuilder("button");
            // TagBuilder encodes attribute values when it renders, so Type, Name and Value are
            // escaped, while InnerHtml set from Text is not.
            tbbtn.Attributes.Add(new KeyValuePair<string, string>("type", getPageHeaderRqstMdl.Buttons[i].Type));
            tbbtn.Attributes.Add(new KeyValuePair<string, string>("name", getPageHeaderRqstMdl.Buttons[i].Name));
            tbbtn.Attributes.Add(new KeyValuePair<string, string>("class", "btn btn-primary"));
            tbbtn.Attributes.Add(new KeyValuePair<string, string>("value", getPageHeaderRqstMdl.Buttons[i].Value));
            // An empty OnClick leaves the onclick attribute off entirely.
            if (getPageHeaderRqstMdl.Buttons[i].OnClick != "")
            {
                tbbtn.Attributes.Add(new KeyValuePair<string, string>("onclick", getPageHeaderRqstMdl.Buttons[i].OnClick));
            }
            tbbtn.InnerHtml = getPageHeaderRqstMdl.Buttons[i].Text;
            sbPageHeader.AppendLine(tbbtn.ToString());
        }
        sbPageHeader.AppendLine("</div>");
        // The accumulated string becomes the div's content, and ToString then wraps it in the div
        // with its PageHeader18 class.
        tbPageHeader.InnerHtml = sbPageHeader.ToString();
        return new MvcHtmlString(tbPageHeader.ToString());
    }
}
