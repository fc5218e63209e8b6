/*
 * Renders the communication records in a DataSet as a responsive, bordered HTML table for an MVC
 * view, with the same markup and column rules as Comments18Module. Rows come from the first table
 * of the request model's Data. Each record yields one row with the name and the dated post, and a
 * second row with an optional download link and the IP.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using WebTheme18.Models;
using SWC18;
namespace WebTheme18.Modules
{
    public class Communication18Module
    {
        /// <summary>
        /// The request model must carry at least one table in Data; with zero rows the result is
        /// just the title header and an empty body. No exception is caught, so any error reaches
        /// the caller.
        /// </summary>
        public static MvcHtmlString GetHTMLForCommunication(Communication18Model.GetCommunicationRqstMdl getCommentsRqstMdl)
        {
            StringBuilder SBInr = new StringBuilder();
            DataSet Dset = new DataSet();
            Dset = getCommentsRqstMdl.Data;
            SBInr.AppendLine("<div class='table-responsive post-table'>");
            SBInr.AppendLine("<table class='table table-bordered'>");
            SBInr.AppendLine("<thead>");
            SBInr.AppendLine("<tr>");
            // The single header cell spans the two columns each record row uses.
            SBInr.AppendLine("<th colspan='2'>" + getCommentsRqstMdl.Title + "</th>");
            SBInr.AppendLine("</tr>");
            SBInr.AppendLine("</thead>");
            SBInr.AppendLine("<tbody>");
            for (int i = 0; i <= Dset.Tables[0].Rows.Count - 1; i++)
            {
                SBInr.AppendLine("<tr>");
                SBInr.AppendLine("<td>" + HttpUtility.HtmlEncode(DataFun.GetStringFromDataTable(Dset.Tables[0], i, "Name")) + "</td>");
                SBInr.Append("<td>");
                // An empty Date skips the "Posted on" line entirely; a non-empty value must be
                // parseable by DateTime.Parse under the current culture or the call throws.
                if (DataFun.GetStringFromDataTable(Dset.Tables[0], i, "Date") != "")
                {
                    DateTime Datevalue = DateTime.Parse(DataFun.GetStringFromDataTable(Dset.Tables[0], i, "Date"));
                    SBInr.AppendLine("<strong>Posted on :" + Datevalue.ToString("dd-MMM-yyyy hh:mm:ss tt") + "</strong><br />");
                }
                // This closes the second cell, which was opened before the optional date so that
                // the date and the post share it.
                SBInr.AppendLine("" + HttpUtility.HtmlEncode(DataFun.GetStringFromDataTable(Dset.Tables[0], i, "Post")) + "</td>");
                SBInr.AppendLine("</tr>");
                SBInr.AppendLine("<tr>");
                // Without an attachment name an empty cell is written instead, keeping both
                // columns aligned.
                if (DataFun.GetStringFromDataTable(Dset.Tables[0], i, "Attachment") != "")
                {
                    SBInr.AppendLine("<td><a href='" + HttpUtility.HtmlEncode(DataFun.GetStringFromDataTable(Dset.Tables[0], i, "AttachmentUrl")) + "' download><i class='fa fa-download'></i>&nbsp;&nbsp;" + HttpUtility.HtmlEncode(DataFun.GetStringFromDataTable(Dset.Tables[0], i, "Attachment")) + "</a></td>");
                }
                else
                {
                    SBInr.AppendLine("<td></td>");
                }
                // The IP is HTML-encoded like every other record field.
                SBInr.AppendLine("<td class='text-right'>IP: " + HttpUtility.HtmlEncode(DataFun.GetStringFromDataTable(Dset.Tables[0], i, "IP")) + "</td>");
                SBInr.AppendLine("</tr>");
            }
            SBInr.AppendLine("</tbody>");
            SBInr.AppendLine("</table>");
            SBInr.AppendLine("</div>");
            return new MvcHtmlString(SBInr.ToString());
        }
    }
}
