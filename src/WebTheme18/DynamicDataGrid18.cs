/*
 * Renders an HTML report table from three DataTables: one describing the columns, one holding the
 * rows and one holding paging figures. The table has sortable headers, linked or popup cells, an
 * optional totals row and a pager. CreateTable clears the shared StringBuilder and writes the
 * panel, header and body into it. It then calls AddPageBar, which appends the pager to that same
 * builder, and finally closes the panel and returns the whole text. GetJavaScriptToolWindow
 * supplies the window.open script for popup cells; because the builder is instance state, one
 * instance must not run two CreateTable calls at the same time.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace WebTheme18
{
    public class DynamicDataGrid18
    {
        /// <summary>
        /// Output buffer shared by CreateTable and AddPageBar; CreateTable clears it first, so each
        /// call returns only its own table and never text left from an earlier call.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Column is a layout table read by position: its columns from index 1 onward are the grid
        /// columns, and index 0 is skipped in every loop. Row 0 holds each header text, row 1 the
        /// field name to read from Data, and row 2 the CSS text-align value. Other rows are found
        /// by their PropertyName value: 'Popup', 'Url' or 'Total'. Any exception yields an empty
        /// string.
        /// </summary>
        public string CreateTable(string TableName, string Sort, string Order, string SortUrl, DataTable Column, DataTable Data, DataTable Page)
        {
            try
            {
                sb.Clear();
                sb.Append("<div class='panel panel-default'><div class='panel-body padding-10'><div class='cn-table-title'>" + TableName + "</div>");
                sb.Append("<div class='table-responsive nomargin'><table class='table table-bordered table-striped table-hover table-vertical-middle'>");

                sb.Append("<thead><tr class='sub-nav'>");
                string TH = "";
                // The loop starts at 1, so Columns.Count - 1 columns are rendered; the no-data row
                // uses the same figure for its colspan.
                for (int clm = 1; clm <= Column.Columns.Count - 1; clm++)
                {
                    // With no SortUrl the headers are plain text; otherwise each header is a link
                    // that reloads page 1 under a chosen sort.
                    if (!string.IsNullOrEmpty(SortUrl))
                    {

                        // Row 1 gives the field name, which is compared with the current Sort
                        // field to find the active column.
                        if (Column.Rows[1][Column.Columns[clm].Caption].ToString() == Sort)
                        {
                            // Clicking the active column flips its order: with SortUrl "/Rpt",
                            // field "Name" and Order "asc", the link is "/Rpt/Name/desc/1" and the
                            // arrow points up. Any other Order value produces an "asc" link with a
                            // down arrow.
                            if (Order == "asc")
                            {
                                TH = "<a href='" + HttpUtility.HtmlAttributeEncode(SortUrl + "/" + Column.Rows[1][Column.Columns[clm].Caption].ToString() + "/desc/1")
                                    + "' style='text-decoration:none;color: inherit;'>" + Column.Rows[0][Column.Columns[clm].Caption].ToString()
                                    + " <i class='fa fa-angle-up'></i></a>";
                            }
                            else
                            {
                                TH = "<a href='" + HttpUtility.HtmlAttributeEncode(SortUrl + "/" + Column.Rows[1][Column.Columns[clm].Caption].ToString() + "/asc/1")
                                + "' style='text-decoration:none;color: inherit;'>" + Column.Rows[0][Column.Columns[clm].Caption].ToString()
                                + " <i class='fa fa-angle-down'></i></a>";
                            }
                        }
                        else
                        {
                            // Inactive columns keep the current Order, so switching to another
                            // column keeps the direction.
                            TH = "<a href='" + HttpUtility.HtmlAttributeEncode(SortUrl + "/" + Column.Rows[1][Column.Columns[clm].Caption].ToString() + "/" + Order + "/1")
                            + "' style='text-decoration:none;color: inherit;'>" + Column.Rows[0][Column.Columns[clm].Caption].ToString() + "</a>";
                        }
                    }
                    else
                    {
                        TH = Column.Rows[0][Column.Columns[clm].Caption].ToString();
                    }

                    sb.Append("<th>" + TH + "</th>");
                }
                sb.Append("</tr></thead>");

                //****Content****//
                sb.Append("<tbody class='sts-striped-cl'>");
                // Data rows and the total row are written only when Data has rows; otherwise a
                // single centred message row fills the body.
                if (Data.Rows.Count > 0)
                {
                    for (int r = 0; r <= Data.Rows.Count - 1; r++)
                    {
                        sb.Append("<tr>");
                        for (int clm = 1; clm <= Column.Columns.Count - 1; clm++)
                        {
                            // A null or empty value, including DBNull, which converts to an empty
                            // string, gives a blank cell with no alignment; links are built only
                            // for non-empty values.
                            if (!string.IsNullOrEmpty(Data.Rows[r][Column.Rows[1][Column.Columns[clm].Caption].ToString()].ToString()))
                            {
                                string TDContent = HttpUtility.HtmlEncode(Data.Rows[r][Column.Rows[1][Column.Columns[clm].Caption].ToString()].ToString());
                                string tdPopupWdHg = "";
                                string sFilter = "PropertyName = 'Popup'";
                                // The 'Popup' row, if present, holds for each column either
                                // nothing, meaning a plain link, or a "height,width" pair for a
                                // popup window.
                                DataRow[] rows = Column.Select(sFilter);
                                // When a Popup row exists but there is no Url row, or no URL for
                                // this column, TDContent stays the encoded plain value set above.
                                if (rows.Length != 0)
                                {
                                    string sFilter2 = "PropertyName = 'Url'";
                                    DataRow[] rowsUrl = Column.Select(sFilter2);
                                    if (rowsUrl.Length != 0)
                                    {
                                        // Set href value
                                        if (!string.IsNullOrEmpty(rowsUrl[0].ItemArray[clm].ToString()))
                                        {

                                            string sFinalUrl = rowsUrl[0].ItemArray[clm].ToString();
                                            string sFinalData = "";
                                            // Each piece after a '#' is taken whole as a field
                                            // name of Data, up to the next '#' or the end.
                                            // Example: "Detail/#Id" with Id 42 becomes
                                            // "Detail/42". "Detail/#Id/edit" would look up a field
                                            // named "Id/edit", so a placeholder must end the
                                            // template or be followed by another '#'. An unknown
                                            // field name throws, and the whole table comes back
                                            // empty.
                                            string[] sFindItem = rowsUrl[0].ItemArray[clm].ToString().Split('#');

                                            for (int i = 1; i <= sFindItem.Length - 1; i++)
                                            {
                                                sFinalData = Data.Rows[r][sFindItem[i]].ToString();
                                                sFinalUrl = sFinalUrl.Replace("#" + sFindItem[i], sFinalData);
                                            }
                                            // A column with no popup size is a plain link.
                                            if (string.IsNullOrEmpty(rows[0].ItemArray[clm].ToString()))
                                            {
                                                TDContent = "<a href='" + HttpUtility.HtmlAttributeEncode(sFinalUrl) + "'>" + HttpUtility.HtmlEncode(Data.Rows[r][Column.Rows[1][Column.Columns[clm].Caption].ToString()].ToString()) + "</a>";
                                            }
                                            else
                                            {
                                                // The first part goes to the Height parameter and
                                                // the second to Width, so "400,600" opens a window
                                                // 400 high and 600 wide. A value without a comma
                                                // makes arrUrl[1] throw, and the table renders as an
                                                // empty string.
                                                string[] arrUrl = rows[0].ItemArray[clm].ToString().Split(',');
                                                tdPopupWdHg = GetJavaScriptToolWindow(sFinalUrl, arrUrl[0], arrUrl[1]);

                                                // The script is HTML-attribute encoded because it
                                                // sits inside a double-quoted onclick.
                                                TDContent = "<a onclick=\"" + HttpUtility.HtmlAttributeEncode(tdPopupWdHg) + "\">" + HttpUtility.HtmlEncode(Data.Rows[r][Column.Rows[1][Column.Columns[clm].Caption].ToString()].ToString()) + "</a>";
                                            }
                                        }
                                    }

                                }
                                else
                                {

                                    // Without a Popup row, the same '#' substitution produces
                                    // plain href links.
                                    string sFilter2 = "PropertyName = 'Url'";
                                    DataRow[] rowsUrl = Column.Select(sFilter2);
                                    if (rowsUrl.Length != 0)
                                    {
                                        if (!string.IsNullOrEmpty(rowsUrl[0].ItemArray[clm].ToString()))
                                        {

                                            string sFinalUrl = rowsUrl[0].ItemArray[clm].ToString();
                                            string sFinalData = "";
                                            string[] sFindItem = rowsUrl[0].ItemArray[clm].ToString().Split('#');

                                            for (int i = 1; i <= sFindItem.Length - 1; i++)
                                            {
                                                sFinalData = Data.Rows[r][sFindItem[i]].ToString();
                                                sFinalUrl = sFinalUrl.Replace("#" + sFindItem[i], sFinalData);
                                            }
                                            TDContent = "<a href='" + HttpUtility.HtmlAttributeEncode(sFinalUrl) + "'>" + HttpUtility.HtmlEncode(Data.Rows[r][Column.Rows[1][Column.Columns[clm].Caption].ToString()].ToString()) + "</a>";
                                        }
                                    }
                                    else
                                    {

                                        TDContent = HttpUtility.HtmlEncode(Data.Rows[r][Column.Rows[1][Column.Columns[clm].Caption].ToString()].ToString());
                                    }
                                }

                                // Row 2 of Column supplies the alignment for this cell, for
                                // example left, right or center.
                                sb.Append("<td style='text-align:" + Column.Rows[2][Column.Columns[clm].Caption].ToString() + ";'>" + TDContent + "</td>");

                            }
                            else
                            {
                                sb.Append("<td>&nbsp;</td>");
                            }
                        }
                        sb.Append("</tr>");
                    }

                    //***add row for total ****//
                    string Total = "PropertyName = 'Total'";
                    // Totals are not computed: the 'Total' row of Column is written out as given,
                    // one cell per grid column, with empty entries shown as blank cells.
                    DataRow[] rowsTotal = Column.Select(Total);
                    if (rowsTotal.Length != 0)
                    {
                        sb.Append("<tr class='sub-nav'>");
                        for (int clm = 1; clm <= Column.Columns.Count - 1; clm++)
                        {
                            if (!string.IsNullOrEmpty(rowsTotal[0].ItemArray[clm].ToString()))
                            {
                                sb.Append("<td style='text-align:" + Column.Rows[2][Column.Columns[clm].Caption].ToString() + ";'>" +
                                    rowsTotal[0].ItemArray[clm].ToString() + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>&nbsp;</td>");
                            }
                        }
                        sb.Append("</tr>");
                    }
                    //***add row for total ****//
                }
                else
                {
                    // The colspan matches the number of header cells, since column 0 is never
                    // rendered.
                    sb.Append("<tr><td colspan=" + (Column.Columns.Count - 1) + " style='text-align:center;'>- No data to display -</td></tr>");
                }

                sb.Append("</tbody>");
                //****End Content****//
                sb.Append("</table></div>");
                // The pager base URL keeps the current sort, and AddPageBar appends "/page" to it.
                // It is attribute-encoded once here, so AddPageBar inserts it without further
                // encoding.
                string UrlPg = SortUrl + "/" + Sort + "/" + Order;
                // Page columns are read by position from row 0: column 0 is the page size, 1 the
                // current page and 2 the total rows.
                int TotalRows = Convert.ToInt32(Page.Rows[0][Page.Columns[2].Caption]);
                int CurrentPage = Convert.ToInt32(Page.Rows[0][Page.Columns[1].Caption]);
                int PageSize = Convert.ToInt32(Page.Rows[0][Page.Columns[0].Caption]);
                // The return value is unused; the pager reaches the output because AddPageBar
                // appends to the shared sb.
                AddPageBar(TotalRows, PageSize, CurrentPage, HttpUtility.HtmlAttributeEncode(UrlPg));
                sb.Append("</div></div>");

                return sb.ToString();
            }
            catch
            {
                // Partial, unclosed markup would break the rest of the page.
                return "";
            }
        }

        /// <summary>
        /// Appends a pagination list and a "Showing x to y of z entries" line to sb. A page size of
        /// 0 makes the integer division throw. That is caught before anything is appended, so the
        /// table then appears without a pager.
        /// </summary>
        private string AddPageBar(int TotalRows, int PageSize, int CurrentPage, string Url)
        {
            try
            {
                // A current page of 0 is treated as page 1.
                if (CurrentPage == 0)
                {
                    CurrentPage = 1;
                }
                int pagecount = 0;
                // The page count is the ceiling of TotalRows / PageSize. 45 rows at 20 per page
                // gives 2.25 against 2, so 3 pages; 40 rows gives 2.0 against 2, so 2 pages. 0
                // rows gives 0 pages, which matches no branch below and leaves the list empty.
                double dbpage = (float)TotalRows / (float)PageSize;
                int intpage = TotalRows / PageSize;
                if ((dbpage - intpage) == 0) pagecount = intpage;
                if ((dbpage - intpage) != 0) pagecount = intpage + 1;

                sb.Append("<ul class='pagination-xs right pagination'>");
                // A single page gets an empty list. For two or three pages every page is listed,
                // and a current page outside that range adds no links.
                if (pagecount == 1)
                {
                    // No Paging
                }
                else if (pagecount == 2)
                {
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/1" + "' >" + 1 + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + "' >" + 2 + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/2" + "' >" + "Next" + "</a></li>");
                    }
                    else if (CurrentPage == 2)
                    {
                        sb.Append(" <li><a href='" + Url + "/1" + "' >" + "Prev" + "</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/1" + "' >" + 1 + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/2" + "' >" + 2 + "</a></li>");
                    }
                }
                else if (pagecount == 3)
                {
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/1" + "' >" + 1 + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + "' >" + 2 + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/3" + "' >" + 3 + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/2" + "' >" + "Next" + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + pagecount + "' >" + "Last" + "</a></li> ");
                    }
                    else if (CurrentPage == 2)
                    {
                        sb.Append("  <li><a href='" + Url + "/1" + "' >" + "Prev" + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/1" + "' >" + 1 + "</a></li>");
                        sb.Append("<li  class='active'><a href='" + Url + "/2" + "' >" + 2 + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/3" + "' >" + 3 + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/3" + "' >" + "Next" + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + pagecount + "' >" + "Last" + "</a></li> ");


                    }
                    else if (CurrentPage == 3)
                    {
                        sb.Append("<li><a href='" + Url + "/1" + "' >" + "First" + "</a></li> ");
                        sb.Append("  <li ><a href='" + Url + "/2" + "' >" + "Prev" + "</a></li>");
                        sb.Append("  <li><a href='" + Url + "/1" + "' >" + 1 + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + "' >" + 2 + "</a></li>");
                        sb.Append(" <li  class='active'><a href='" + Url + "/3" + "'>" + 3 + "</a></li>");
                    }
                }
                else if (pagecount > 3)
                {
                    // With more than three pages, at most four numbered links are shown, with
                    // First/Prev and Next/Last around them depending on the position.
                    if (CurrentPage == 1)
                    {

                        // On page 1 the window is pages 1 to 4, with Next pointing to page 2.
                        sb.Append(" <li class='active'><a href='" + Url + "/" + CurrentPage + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 2) + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 3) + "' >" + (CurrentPage + 3) + "</a></li>");

                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + "Next" + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + pagecount + "' >" + "Last" + "</a></li>");
                    }
                    else if (pagecount == CurrentPage)
                    {
                        sb.Append("<li><a href='" + Url + "/1" + "' >" + "First" + "</a></li> ");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + "Prev" + "</a></li>");

                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 3) + "' >" + (CurrentPage - 3) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage - 2) + "' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/" + CurrentPage + "' >" + CurrentPage + "</a></li>");
                    }
                    else if (pagecount == (CurrentPage + 1))
                    {
                        sb.Append("<li><a href='" + Url + "/1" + "' >" + "First" + "</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + "Prev" + "</a></li>");

                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 2) + "' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + (CurrentPage - 1) + "</a></li>");

                        sb.Append(" <li class='active'><a href='" + Url + "/" + CurrentPage + "' >" + CurrentPage + "</a></li>");

                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + "Next" + "</a></li>");
                    }
                    else if (pagecount == (CurrentPage + 2))
                    {
                        sb.Append("<li><a href='" + Url + "/1" + "' >" + "First" + "</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + "Prev" + "</a></li>");

                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/" + CurrentPage + "' >" + CurrentPage + "</a></li>");

                        sb.Append(" <li ><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 2) + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + "Next" + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + pagecount + "' >" + "Last" + "</a></li> ");
                    }
                    else
                    {
                        sb.Append("<li><a href='" + Url + "/1" + "' >" + "First" + "</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + "' >" + "Prev" + "</a></li>");
                        sb.Append("  <li class='active'><a href='" + Url + "/" + CurrentPage + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + (CurrentPage + 1) + "</a></li>");

                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 2) + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 3) + "' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + "' >" + "Next" + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + pagecount + "' >" + "Last" + "</a></li> ");
                    }
                }
                sb.Append("</ul>");

                sb.Append("<div class='pull-right'>");
                // On the last, partly filled page the range end is capped at TotalRows. With 45
                // rows at 20 per page, page 3 gives "Showing 41 to 45 of 45 entries" and page 2
                // gives "21 to 40". With 0 rows, Math.Min turns the start into 0, giving "Showing
                // 0 to 0 of 0 entries".
                if ((CurrentPage * PageSize) > TotalRows)
                {
                    sb.Append("Showing " + Math.Min(((CurrentPage - 1) * PageSize) + 1, TotalRows).ToString() + " to " + TotalRows + " of " + TotalRows + " entries");
                }
                else
                {
                    sb.Append("Showing " + (((CurrentPage - 1) * PageSize) + 1).ToString() + " to " + (((CurrentPage - 1) * PageSize) + PageSize).ToString() + " of " + TotalRows + " entries");
                }
                sb.Append("</div>");
                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds the window.open script for a popup cell's onclick. The URL is JavaScript-string
        /// encoded because it sits inside single quotes in the script; Height and Width are
        /// inserted as given. The caller then HTML-attribute encodes the whole script.
        /// </summary>
        private string GetJavaScriptToolWindow(string Url, string Height, string Width)
        {
            try
            {
                string popup = "javascript:window.open('##URL##','_blank','width=##WIDTH##,height=##HEIGHT##,resizable=no,scrollbars=yes,toolbar=no,location=no,directories=no,status=no,menubar=no,copyhistory=no,pointer=yes');";
                popup = popup.Replace("##URL##", HttpUtility.JavaScriptStringEncode(Url));
                popup = popup.Replace("##HEIGHT##", Height);
                popup = popup.Replace("##WIDTH##", Width);
                return popup;
            }
            catch
            {
                return "";
            }
        }
    }
}
