/*
 * Turns three DataTables into one Bootstrap-styled HTML panel, holding a table and a page bar, and
 * returns it as a string. Column describes the grid: every loop skips its first column, and each
 * later column holds one grid column's settings, with row 0 the header text, row 1 the Data column
 * to read and row 2 the text alignment. Optional rows, found by their PropertyName value Popup,
 * Url or Total, add links, popups and a totals row. CreateTable clears the shared builder, writes
 * header, body and totals, then calls AddPageBar, which appends to the same builder before
 * CreateTable closes the panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace WebTheme18
{
    /// <summary>
    /// Summary description for iDynamicDataGrid
    /// </summary>
    public class iDynamicDataGrid
    {
        // Public Methods

        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Creates a table
        /// </summary>
        /// <param name="TableName">Name of the table</param>
        /// <param name="Sort">valus sorts the table</param>
        /// <param name="Order">asc or desc</param>
        public string CreateTable(string TableName, string Sort, string Order, string SortUrl, DataTable Column, DataTable Data, DataTable Page)
        {
            // Any exception ends the build early and returns an empty string, since a partial,
            // unclosed table would break the rest of the page.
            try
            {
                // Clearing first lets one instance build several tables; without it, the previous
                // table's markup would come before the new one in the result.
                sb.Clear();
                // Opens the panel and panel-body divs, which stay open until the final append
                // after the page bar.
                sb.Append("<div class='panel panel-default'><div class='panel-body padding-10'><div class='cn-table-title'>" + TableName + "</div>");
                sb.Append("<div class='table-responsive nomargin'><table class='table table-bordered table-striped table-hover table-vertical-middle'>");
                sb.Append("<thead><tr class='sub-nav'>");
                
                // Column index 0 is skipped here and in every later loop over Column, so grid
                // column c matches Column.Columns[c] and ItemArray[c] of the Popup, Url and Total
                // rows.
                string HeaderText = "";
                for (int i = 1; i <= (Column.Columns.Count - 1); i++)
                {
                    //if sortable is on
                    if (!string.IsNullOrEmpty(SortUrl))
                    {
                        // A column counts as the sorted one when its row 1 Data column name equals
                        // Sort exactly, with case-sensitive string equality.
                        if (Column.Rows[1][Column.Columns[i].Caption].ToString() == Sort)
                        {
                            // For the sorted column the link flips the order and the icon shows
                            // the current one. With Order "asc" it links to ".../Name/desc/1" with
                            // an up angle. Any other Order, empty included, links to asc with a
                            // down angle. Every sort link resets to page 1.
                            if (Order == "asc")
                                HeaderText = "<a href='" + HttpUtility.HtmlAttributeEncode(SortUrl + @"/" + Column.Rows[1][Column.Columns[i].Caption].ToString() + @"/desc/1") + @"' style='text-decoration:none;color: inherit;'>" + Column.Rows[0][Column.Columns[i].Caption].ToString() + @" <i class='fa fa-angle-up'></i></a>";
                            else
                                HeaderText = "<a href='" + HttpUtility.HtmlAttributeEncode(SortUrl + @"/" + Column.Rows[1][Column.Columns[i].Caption].ToString() + @"/asc/1") + @"' style='text-decoration:none;color: inherit;'>" + Column.Rows[0][Column.Columns[i].Caption].ToString() + @" <i class='fa fa-angle-down'></i></a>";
                        }
                        else
                        {
                            // Unsorted columns keep the current Order: with SortUrl "/list", key
                            // "Name" and Order "desc", the href is "/list/Name/desc/1".
                            HeaderText = "<a href='" + HttpUtility.HtmlAttributeEncode(SortUrl + @"/" + Column.Rows[1][Column.Columns[i].Caption].ToString() + @"/" + Order + @"/1") + @"' style='text-decoration:none;color: inherit;'>" + Column.Rows[0][Column.Columns[i].Caption].ToString() + @"</a>";
                        }
                    }
                    else
                    {
                        // Without a SortUrl, each header is row 0's text with no link.
                        HeaderText = Column.Rows[0][Column.Columns[i].Caption].ToString();
                    }
                    sb.Append("<th>" + HeaderText + "</th>");
                }
                sb.Append("</tr></thead>");

                //start of tbody
                sb.Append("<tbody class='sts-striped-cl'>");

                //if data exists
                if (Data.Rows.Count > 0)
                {
                    //generate tbody
                    for (int j = 0; j <= (Data.Rows.Count - 1); j++)
                    {
                        // One table row per Data row, in Data's row order; cells follow Column's
                        // column order, not Data's.
                        sb.Append("<tr>");
                        for (int c = 1; c <= (Column.Columns.Count - 1); c++)
                        {
                            // The value is looked up by the row 1 name. A DBNull value gives an
                            // empty string and falls to the blank cell below. A name missing from
                            // Data throws, and the catch turns the whole table into "".
                            if (!string.IsNullOrEmpty(Data.Rows[j][Column.Rows[1][Column.Columns[c].Caption].ToString()].ToString()))
                            {
                                //if popup is on
                                var FormattedData = HttpUtility.HtmlEncode(Data.Rows[j][Column.Rows[1][Column.Columns[c].Caption].ToString()].ToString());
                                // The Popup and Url rows are searched again for every cell, and
                                // only the first match of each is used.
                                var sFilter = "" + "PropertyName" + " = '" + "Popup" + "'" + "";
                                var foundRows = Column.Select(sFilter);
                                // With a Popup row, a cell becomes a link only when its Url entry
                                // is filled; otherwise it keeps the encoded text set just above.
                                if (foundRows.Length > 0)
                                {
                                    var sFilter2 = "" + "PropertyName" + " = '" + "Url" + "'" + "";
                                    var foundRows2 = Column.Select(sFilter2);
                                    if (foundRows2.Length > 0)
                                    {
                                        //for the links to have values
                                        if (!string.IsNullOrEmpty(foundRows2[0].ItemArray[c].ToString()))
                                        {
                                            // The template starts as the column's Url entry and
                                            // has its placeholders substituted from the current
                                            // Data row.
                                            var sFinalUrl = foundRows2[0].ItemArray[c].ToString();
                                            var sFinalData = "";
                                            // The text after each '#', up to the next '#' or the
                                            // end, is taken whole as a Data column name. Example:
                                            // "Edit.aspx?id=#ID" splits into "Edit.aspx?id=" and
                                            // "ID", and with ID 42 it becomes "Edit.aspx?id=42". A
                                            // placeholder must therefore end the template or be
                                            // followed by another '#'; "#ID&x=1" looks up a column
                                            // named "ID&x=1" and throws.
                                            string[] sFindItem = foundRows2[0].ItemArray[c].ToString().Split('#');
                                            // Index 0 is the text before the first '#', so the
                                            // loop starts at 1. A template without '#' is used
                                            // unchanged.
                                            for (int i = 1; i <= sFindItem.Length - 1; i++)
                                            {
                                                sFinalData = Data.Rows[j][sFindItem[i]].ToString();
                                                // Replace swaps every occurrence of "#name". The
                                                // assembled URL is attribute-encoded only when the
                                                // anchor is written.
                                                sFinalUrl = sFinalUrl.Replace("#" + sFindItem[i], sFinalData);
                                            }
                                              
                                            // The Popup entry for a column is "height,width" in
                                            // that order. A blank entry gives a plain link; a value
                                            // without a comma throws, and the catch returns "".
                                            if (string.IsNullOrEmpty(foundRows[0].ItemArray[c].ToString()))
                                            {
                                                // A blank Popup entry gives a plain href link, the
                                                // same as a column with no Popup row at all.
                                                FormattedData = "<a href='" + HttpUtility.HtmlAttributeEncode(sFinalUrl) + "'>" + HttpUtility.HtmlEncode(Data.Rows[j][Column.Rows[1][Column.Columns[c].Caption].ToString()].ToString()) + "</a>";
                                            }
                                            else
                                            {
                                                // Example: a Popup entry "400,600" gives height 400
                                                // and width 600. The parts are not trimmed, so
                                                // spaces pass into the script as written.
                                                string[] sPopup = foundRows[0].ItemArray[c].ToString().Split(',');
                                                string sFunction = GetJavaScriptToolWindow(sFinalUrl, sPopup[0], sPopup[1]);
                                                // The URL is JavaScript-escaped inside the script,
                                                // then the whole script is HTML-attribute-encoded,
                                                // since it sits inside a double-quoted onclick. This
                                                // anchor has no href.
                                                FormattedData = "<a onclick=\"" + HttpUtility.HtmlAttributeEncode(sFunction) + "\">" + HttpUtility.HtmlEncode(Data.Rows[j][Column.Rows[1][Column.Columns[c].Caption].ToString()].ToString()) + "</a>";
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a Popup row the same template handling runs, but the
                                    // result is always a plain href link.
                                    var sFilter2 = "" + "PropertyName" + " = '" + "Url" + "'" + "";
                                    var foundRows2 = Column.Select(sFilter2);
                                    if (foundRows2.Length > 0)
                                    {
                                        //for the links to have values
                                        if (!string.IsNullOrEmpty(foundRows2[0].ItemArray[c].ToString()))
                                        {
                                            var sFinalUrl = foundRows2[0].ItemArray[c].ToString();
                                            var sFinalData = "";
                                            string[] sFindItem = foundRows2[0].ItemArray[c].ToString().Split('#');

                                            // Same substitution as in the popup branch: each
                                            // '#'-separated token after the first is a Data column
                                            // name.
                                            for (int i = 1; i <= sFindItem.Length - 1; i++)
                                            {
                                                sFinalData = Data.Rows[j][sFindItem[i]].ToString();
                                                sFinalUrl = sFinalUrl.Replace("#" + sFindItem[i], sFinalData);
                                            }
                                            // The link text is the cell value, HTML-encoded; the
                                            // template only shapes the href.
                                            FormattedData = "<a href='" + HttpUtility.HtmlAttributeEncode(sFinalUrl) + "'>" + HttpUtility.HtmlEncode(Data.Rows[j][Column.Rows[1][Column.Columns[c].Caption].ToString()].ToString()) + "</a>";
                                        }
                                    }
                                    else
                                    {
                                        // Plain text, as every cell without its own Url keeps it;
                                        // the cell value is HTML-encoded.
                                        FormattedData = HttpUtility.HtmlEncode(Data.Rows[j][Column.Rows[1][Column.Columns[c].Caption].ToString()].ToString());
                                    }
                                }
                                // Alignment is written straight from row 2, so "right" gives
                                // text-align:right. Only filled cells get it.
                                sb.Append("<td style='text-align:" + Column.Rows[2][Column.Columns[c].Caption].ToString() + ";'>" + FormattedData + "</td>");
                            }
                            else
                            {
                                // An empty value renders as a single non-breaking space with
                                // default alignment.
                                sb.Append("<td>&nbsp;</td>");
                            }

                        }
                        //loop thru all data in the row
                        sb.Append("</tr>");
                    }

                    //find if theres actually a total row to display
                    var sTotalFilter = "" + "PropertyName" + " = '" + "Total" + "'" + "";
                    // Totals are looked for only when Data has rows, so an empty grid never shows
                    // a totals row.
                    var foundTotalRows = Column.Select(sTotalFilter);
                    if (foundTotalRows.Length > 0)
                    {
                        sb.Append("<tr class='sub-nav'>");
                        for (int c = 1; c <= (Column.Columns.Count - 1); c++)
                        {
                            // Total entries are fixed text stored in Column, not sums computed
                            // from Data. They are written unencoded, with the column's alignment,
                            // and a blank entry gives an empty cell.
                            if (!(string.IsNullOrEmpty(foundTotalRows[0].ItemArray[c].ToString())))
                            {
                                sb.Append("<td style='text-align:" + Column.Rows[2][Column.Columns[c].Caption].ToString() + ";'>" + foundTotalRows[0].ItemArray[c].ToString() + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>&nbsp;</td>");
                            }

                        }
                        sb.Append("</tr>");
                    }
                }
                else    //if record data is 0
                {
                    // The colspan equals the number of shown columns, which is Column's count less
                    // the skipped first one: five Column columns give colspan=4.
                    sb.Append("<tr><td colspan=" + (Column.Columns.Count - 1) + " style='text-align:center;'>- No data to display -</td></tr>");
                }

                //end of tbody
                sb.Append("</tbody>");

                //close table outsideheader 
                sb.Append("</table></div>");


                //create the url for sorting
                string url = HttpUtility.HtmlAttributeEncode(SortUrl + @"/" + Sort + @"/" + Order);
                // Page is read by position from row 0: column 2 holds the total row count, column
                // 0 the page size and column 1 the current page. Convert.ToInt32 throws on DBNull
                // or non-numeric text, which ends in the "" result.
                int totalrows = System.Convert.ToInt32(Page.Rows[0][Page.Columns[2].Caption]);
                int pagesize = System.Convert.ToInt32(Page.Rows[0][Page.Columns[0].Caption]);
                int currentpage = System.Convert.ToInt32(Page.Rows[0][Page.Columns[1].Caption]);

                // The page bar appends to the same builder and its return value is not used. The
                // builder is an instance field, cleared at the start of each CreateTable.
                AddPageBar(totalrows, pagesize, currentpage, url);

                // Closes the panel-body and panel divs opened at the start.
                sb.Append("</div></div>");
                return sb.ToString();
            }
            catch
            {
                // The partial markup is discarded from the result but stays in the builder until
                // the next CreateTable clears it.
                return "";
            }
        }

        // Private Methods

        /// <summary>
        /// Creates pagination
        /// </summary>
        private string AddPageBar(int TotalRows, int PageSize, int CurrentPage, string Url)
        {
            try
            {
                // Page 0 is treated as page 1 for both the links and the "Showing" text.
                if (CurrentPage == 0)
                {
                    CurrentPage = 1;
                }

                int totalpage = 0;

                // The page count is the row count divided by the page size, rounded up. Example:
                // 25 rows at 10 per page gives 2.5 against 2, so 3 pages; 20 rows gives 2.0
                // against 2, so 2 pages. A page size of 0 makes the integer division throw before
                // the list opens, so the catch returns with no page bar, and CreateTable still
                // closes its divs.
                double dbpage = (float)TotalRows / (float)PageSize;
                int intpage = TotalRows / PageSize;
                if (dbpage - intpage == 0) totalpage = intpage;
                if (dbpage - intpage != 0) totalpage = intpage + 1;

                //STARTOF NAV
                // < 1 >  < 2 > < 3 >  < 4 >  > 5 >      NAV THIS RANGE DEPENDS ON currentpage

                sb.Append(@"<ul class='pagination-xs right pagination'>");

                // kapag 1 lang ang page
                if (totalpage == 1)
                {
                }
                // kapag 2 ang page
                else if (totalpage == 2)
                {
                    // One page, or zero pages when TotalRows is 0, matches no filled branch and
                    // leaves the list empty. In the two- and three-page cases, a current page
                    // outside the range appends nothing.
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + @"/1' >1</a></li>");
                        sb.Append("<li><a href='" + Url + @"/2' >2</a></li>");
                        sb.Append(" <li><a href='" + Url + @"/2' >Next</a></li>");
                    }
                    if (CurrentPage == 2)
                    {
                        sb.Append(" <li><a href='" + Url + @"/1' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + @"/1' >1</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + @"/2' >2</a></li>");
                    }
                }
                //kapag 3 ang page
                else if (totalpage == 3)
                {
                    // With three pages, First appears only on page 3 and Last only on pages 1 and
                    // 2. Next from page 2 goes to 3.
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + @"/1' >1</a></li>");
                        sb.Append("<li><a href='" + Url + @"/2' >2</a></li>");
                        sb.Append("<li><a href='" + Url + @"/3' >3</a></li>");
                        sb.Append(" <li><a href='" + Url + @"/2' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + @"/" + totalpage + @"' >Last</a></li> ");
                    }
                    if (CurrentPage == 2)
                    {
                        sb.Append("  <li><a href='" + Url + @"/1' >Prev</a></li>");
                        sb.Append(" <li><a href='" + Url + @"/1' >1</a></li>");
                        sb.Append("<li  class='active'><a href='" + Url + @"/2' >2</a></li>");
                        sb.Append("<li><a href='" + Url + @"/3' >3</a></li>");
                        sb.Append(" <li><a href='" + Url + @"/3' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + @"/" + totalpage + @"' >Last</a></li> ");
                    }

                    if (CurrentPage == 3)
                    {
                        sb.Append("<li><a href='" + Url + @"/1' >First</a></li> ");
                        sb.Append("  <li ><a href='" + Url + @"/2' >Prev</a></li>");
                        sb.Append("  <li><a href='" + Url + @"/1' >1</a></li>");
                        sb.Append("<li><a href='" + Url + @"/2' >2</a></li>");
                        sb.Append(" <li  class='active'><a href='" + Url + @"/3'>3</a></li>");
                    }

                }
                //if the page > 3 this will run
                else if (totalpage > 3)
                {
                    // From four pages up, the bar always shows four numbered links, and
                    // CurrentPage's position picks the window. At page 1 it shows 1 to 4, with
                    // Next to 2 and Last.
                    int prev = CurrentPage;
                    if (CurrentPage == 1)
                    {
                        sb.Append(@" <li class='active'><a href='" + Url + @"/" + prev + @"' >" + CurrentPage + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev + 1) + @"' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev + 2) + @"' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev + 3) + @"' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev + 1) + @"' >Next</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + totalpage + @"' >Last</a></li>");
                    }
                    else if (totalpage == CurrentPage)
                    {
                        // On the last page the window is the last four, e.g. 4 to 7 of 7, with
                        // First and Prev but no Next.
                        sb.Append(@"<li><a href='" + Url + @"/1' >First</a></li> ");
                        sb.Append(@"  <li><a href='" + Url + @"/" + (prev - 1) + @"' >Prev</a></li>");
                        sb.Append(@"  <li ><a href='" + Url + @"/" + (prev - 3) + @"' >" + (CurrentPage - 3) + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev - 2) + @"' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev - 1) + @"' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append(@"<li class='active'><a href='" + Url + @"/" + prev + @"' >" + CurrentPage + "</a></li>");
                    }
                    else if (totalpage == CurrentPage + 1)
                    {
                        // One page before the last, e.g. page 6 of 7, shows 4 to 7 and Next to 7,
                        // without Last.
                        sb.Append(@"<li><a href='" + Url + @"/1' >First</a></li>");
                        sb.Append(@"  <li><a href='" + Url + @"/" + (prev - 1) + @"' >Prev</a></li>");
                        sb.Append(@"  <li ><a href='" + Url + @"/" + (prev - 2) + @"' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev - 1) + @"' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append(@" <li class='active'><a href='" + Url + @"/" + prev + @"' >" + CurrentPage + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev + 1) + @"' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev + 1) + @"' >Next</a></li>");
                    }
                    else if (totalpage == CurrentPage + 2)
                    {
                        // Two pages before the last, e.g. page 5 of 7, shows 4 to 7 with Next to 6
                        // and Last.
                        sb.Append(@"<li><a href='" + Url + @"/1' >First</a></li>");
                        sb.Append(@"  <li><a href='" + Url + @"/" + (prev - 1) + @"' >Prev</a></li>");
                        sb.Append(@"  <li ><a href='" + Url + @"/" + (prev - 1) + @"' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append(@"<li class='active'><a href='" + Url + @"/" + prev + @"' >" + CurrentPage + "</a></li>");
                        sb.Append(@" <li ><a href='" + Url + @"/" + (prev + 1) + @"' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev + 2) + @"' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev + 1) + @"' >Next</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + totalpage + @"' >Last</a></li> ");
                    }
                    else
                    {
                        // Any other page starts the window at itself. Page 2 of 7 shows 2 to 5,
                        // with Prev to 1, Next to 3, First and Last. A CurrentPage above the page
                        // count also lands here and lists numbers past the end.
                        sb.Append(@"<li><a href='" + Url + @"/1' >First</a></li>");
                        sb.Append(@"  <li><a href='" + Url + @"/" + (prev - 1) + @"' >Prev</a></li>");
                        sb.Append(@"  <li class='active'><a href='" + Url + @"/" + prev + @"' >" + CurrentPage + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev + 1) + @"' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev + 2) + @"' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + (prev + 3) + @"' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(@" <li><a href='" + Url + @"/" + (prev + 1) + @"' >Next</a></li>");
                        sb.Append(@"<li><a href='" + Url + @"/" + totalpage + @"' >Last</a></li> ");
                    }
                }
                sb.Append(@"</ul>");
                //ENDOF NAV
                sb.Append(@"<div class='pull-right'>");
                // On a page that reaches past the total, the end of the range is clamped to
                // TotalRows. Example with 25 rows at 10 per page: page 3 gives 30 > 25, so
                // "Showing 21 to 25 of 25 entries"; page 2 gives "Showing 11 to 20 of 25 entries".
                if ((CurrentPage * PageSize) > TotalRows)
                {
                    // Min keeps the start from passing the total: with 0 rows on page 1 the text
                    // reads "Showing 0 to 0 of 0 entries".
                    sb.Append(@"Showing " + Math.Min((CurrentPage - 1) * PageSize + 1, TotalRows) + " to " + TotalRows + " of " + TotalRows + " entries");
                }
                else
                {
                    sb.Append(@"Showing " + ((CurrentPage - 1) * PageSize + 1) + " to " + ((CurrentPage - 1) * PageSize + PageSize) + " of " + TotalRows + " entries");
                }

                sb.Append(@"</div>");

                // The return is the whole builder, table included, not just the bar. On failure
                // the catch returns whatever had been appended so far.
                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
        }//End of AddPageBar

        /// <summary>
        /// Builds the inline window.open call for a popup link. The URL is
        /// JavaScript-string-escaped for its single-quoted argument, while height and width go in
        /// as given. Example: height "400" and width "600" give "width=600,height=400" in the
        /// feature string, opened in a new window with no toolbar, location bar or menus.
        /// </summary>
        private string GetJavaScriptToolWindow(string Url, string Height, string Width)
        {
            try
            {
                string script = @"javascript:window.open('##URL##','_blank','width=##WIDTH##,height=##HEIGHT##,resizable=no,scrollbars=yes,toolbar=no,location=no,directories=no,status=no,menubar=no,copyhistory=no,pointer=yes');";
                // The URL is escaped before the size tokens are replaced.
                script = script.Replace("##URL##", HttpUtility.JavaScriptStringEncode(Url));
                script = script.Replace("##HEIGHT##", Height);
                script = script.Replace("##WIDTH##", Width);
                return script;

            }
            catch
            {
                // Any failure yields an empty script, so the caller writes an empty onclick.
                return "";
            }
        }//End of GetJavaScriptToolWindow
    }
}
