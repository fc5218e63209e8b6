/*
 * Builds the markup of an HTML table as one string by appending to the sbTable field in the order
 * the methods are called. AddCells starts a new string with the wrapper divs, the heading and the
 * table tag. AddHeader writes the header row, opens the body and stores the widths, alignments and
 * headers that later calls read. Rows are then written with AddNewRow, one or more Cells calls and
 * AddRowtoTable, after which AddRowEnd, AddFooter, AddPageBar and AddTable append the closing
 * parts and GetHtml returns the result. Most methods swallow exceptions, so a failure leaves
 * whatever markup was appended before it.
 */
namespace WebTheme18
{
    public class Table18
    {
        #region Variables
        /// <summary>
        /// Markup accumulated so far. AddCells replaces it and every other method appends to it, so
        /// an element is closed only when its closing method is called.
        /// </summary>
        string sbTable = "";
        string[] WidthVal = new string[0];
        /// <summary>
        /// Alignment per column index. This is the caller's Align array itself rather than a copy,
        /// so when Cells and AddFooter write "left" into blank entries, that array changes too.
        /// Until AddHeader runs it is empty, so any Cells call fails on the index and writes
        /// nothing.
        /// </summary>
        string[] ColAlign = new string[0];
        /// <summary>
        /// Header texts, kept only so ShowNoDataToDisplay can size its colspan; before AddHeader
        /// this is empty, which gives colspan=0.
        /// </summary>
        string[] Header = new string[0];
        /// <summary>
        /// Column index of the most recent Cells call. AddFooter emits cells for 0 through this
        /// value inclusive, so with the initial 1 and no cells written the footer has two cells.
        /// </summary>
        int colCnt = 1;
        #endregion
        /// <summary>
        /// Starts a fresh table. The assignment discards any markup from earlier use of this
        /// instance, then opens the outer div, writes the TableName heading and opens the inner div
        /// and the table tag, leaving all three open for AddTable or ShowNoDataToDisplay to close.
        /// </summary>
        public void AddCells(string TableName)
        {
            try
            {
                sbTable = "<div class='table-responsive log-table'>";
                sbTable = sbTable + "<h3>" + TableName + "</h3>";
                sbTable += "<div class='theme-responsive-table'><table class='table table-bordered table-hover table-striped'>";

            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the header row and opens tbody. ColField, Width and Align are read by the same
        /// index as ColHeader, so each must be at least as long; a shorter one throws inside the
        /// try and leaves the row unclosed. Sort and Order give the current sort column and
        /// direction, and URL plus SelectTab build the links.
        /// </summary>
        public void AddHeader(string[] ColHeader, string[] ColField, string[] Width, string[] Align, string Sort, string Order, string URL, string SelectTab = "")
        {
            WidthVal = Width;
            ColAlign = Align;
            Header = ColHeader;
            // Appended before the try, so it stays even when the loop fails.
            sbTable += "<thead>";
            try
            {
                sbTable += "<tr class='sub-nav'>";

                for (int i = 0; i <= ColHeader.Length - 1; i++)
                {
                    string curHeader = "";
                    // Headers become sort links only when URL is given and the header text is
                    // non-blank; a blank header stays plain, so an empty cell gets no link.
                    if (URL != "")
                    {
                        if (ColHeader[i].ToString() != "")
                        {
                            // The sorted column links to the opposite direction and its arrow
                            // shows the current one. With URL "/Log/List", field "Date", Sort
                            // "Date" and Order "asc", the href is "/Log/List/Date/desc/1" plus
                            // SelectTab and the icon is fa-angle-up. Any Order other than "asc"
                            // counts as descending and links back to asc. Other columns keep the
                            // current Order, and every link ends in "/1", which returns to the
                            // first page.
                            if (ColField[i].ToString() == Sort)
                            {
                                //combine header text with url and short asc/ desc
                                if (Order == "asc")
                                {
                                    curHeader = "<a href='" + URL + "/" + ColField[i] + "/desc/1" + SelectTab + "' style='text-decoration:none;color: inherit;'>" + ColHeader[i].ToString() + " <i class='fa fa-angle-up'></i></a>";
                                }
                                else
                                {
                                    curHeader = "<a href='" + URL + "/" + ColField[i] + "/asc/1" + SelectTab + "' style='text-decoration:none;color: inherit;'>" + ColHeader[i].ToString() + " <i class='fa fa-angle-down'></i></a>";
                                }
                            }
                            else
                            {
                                //combine with url
                                curHeader = "<a href='" + URL + "/" + ColField[i] + "/" + Order + "/1" + SelectTab + "' style='text-decoration:none;color: inherit;'>" + ColHeader[i].ToString() + "</a>";
                            }
                        }
                        else
                        {
                            //no header text found to it will with blank one
                            curHeader = ColHeader[i].ToString();
                        }
                    }
                    else
                    {
                        //if no url given it will show plain header text
                        curHeader = ColHeader[i].ToString();
                    }
                    string width = "";
                    // Width "auto" emits no style, so the browser sizes the column. Any other
                    // value is taken as pixels, so "120" gives style="width:120px;".
                    if (WidthVal[i] == "auto")
                    {
                        width = "";
                    }
                    else
                    {
                        width = "style=\"width:" + WidthVal[i] + "px;\"";
                    }
                    sbTable = sbTable + "<th " + width + ">" + curHeader + "</th>";

                }

                // Closes the header and opens the body that rows are written into; AddRowEnd
                // closes it.
                sbTable += "</tr></thead><tbody class='sts-striped-cl'>";
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes a single centered message row spanning every header column, then closes the table
        /// and both divs itself, just as AddTable does. With no AddHeader call, Header is empty and
        /// colspan is 0.
        /// </summary>
        public void ShowNoDataToDisplay()
        {
            try
            {
                sbTable = sbTable + "<tbody class='sts-striped-cl'><tr><td colspan=" + Header.Length + " style='text-align:center;'>- No data to display -</td></tr></tbody></table></div></div>";
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens a row. Pair it with AddRowtoTable after the row's Cells calls, since neither
        /// method checks the other.
        /// </summary>
        public void AddNewRow()
        {
            sbTable += "<tr>";
        }
        /// <summary>
        /// Writes one cell: the icon from GetIcon, a space and InnerText. When Url is non-empty,
        /// these are wrapped in a link that inherits the text color. Col selects the alignment from
        /// ColAlign, and a blank entry is replaced with "left" and stored back. An index outside
        /// ColAlign throws, and the cell is silently dropped.
        /// </summary>
        public void Cells(string InnerText, int Col, IconList Icon, string Url)
        {
            try
            {
                string iconText = GetIcon(Icon);
                string finalText = "";
                if (Url != "")
                {
                    finalText = " <a href='" + Url + "' style='text-decoration:none;color: inherit;'>" + iconText + " " + InnerText + "</a>";
                }
                else
                {
                    finalText = iconText + " " + InnerText;
                }
                if (ColAlign[Col] == "")
                    ColAlign[Col] = "left";
                // Only the last Col written is kept. If the last cell written has the highest
                // index, AddFooter covers every column.
                colCnt = Col;
                sbTable = sbTable + "<td style='text-align:" + ColAlign[Col] + ";'>" + finalText + "</td>";
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same as the four-argument overload, but TextColor is set on both the link and the td, so
        /// the text takes that color with or without Url.
        /// </summary>
        public void Cells(string InnerText, int Col, IconList Icon, string Url, string TextColor)
        {
            try
            {
                string iconText = GetIcon(Icon);
                string finalText = "";
                if (Url != "")
                {
                    finalText = " <a href='" + Url + "' style='text-decoration:none;color:" + TextColor + ";'>" + iconText + " " + InnerText + "</a>";
                }
                else
                {
                    finalText = iconText + " " + InnerText;
                }
                if (ColAlign[Col] == "")
                    ColAlign[Col] = "left";
                colCnt = Col;
                sbTable = sbTable + "<td style='text-align:" + ColAlign[Col] + ";color:" + TextColor + ";'>" + finalText + "</td>";
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike the overloads above, the text is always wrapped in an anchor, with no href when
        /// Url is empty. AttrKey=AttrVal is written into that anchor exactly as given, with no
        /// quotes added.
        /// </summary>
        public void Cells(string InnerText, int Col, IconList Icon, string Url, string TextColor, string AttrKey, string AttrVal)
        {
            try
            {
                string iconText = GetIcon(Icon);
                string finalText = "";
                if (Url != "")
                {
                    finalText = " <a href='" + Url + "' style='text-decoration:none;color:" + TextColor + "'" + AttrKey + "=" + AttrVal + ">" + iconText + " " + InnerText + "</a>";
                }
                else
                {
                    finalText = " <a style='text-decoration:none;color:" + TextColor + "' " + AttrKey + "=" + AttrVal + ">" + iconText + " " + InnerText + "</a>";
                }
                if (ColAlign[Col] == "")
                    ColAlign[Col] = "left";
                colCnt = Col;
                sbTable = sbTable + "<td style='text-align:" + ColAlign[Col] + ";color:" + TextColor + ";'>" + finalText + "</td>";
            }
            catch
            {

            }
        }

        /// <summary>
        /// Produces the same markup as the seven-argument overload. The extra dtRow, dtr and
        /// tooltipColList are passed to GetIcon, so the icon's title lists column values from row
        /// dtr of dtRow's table.
        /// </summary>
        public void Cells(string InnerText, int Col, IconList Icon, string Url, string TextColor, string AttrKey, string AttrVal, System.Data.DataRow dtRow, int dtr, TooltipColList tooltipColList)
        {
            try
            {
                string iconText = GetIcon(Icon, dtRow, dtr, tooltipColList);
                string finalText = "";
                if (Url != "")
                {
                    finalText = " <a href='" + Url + "' style='text-decoration:none;color:" + TextColor + "'" + AttrKey + "=" + AttrVal + ">" + iconText + " " + InnerText + "</a>";
                }
                else
                {
                    finalText = " <a style='text-decoration:none;color:" + TextColor + "' " + AttrKey + "=" + AttrVal + ">" + iconText + " " + InnerText + "</a>";
                }
                if (ColAlign[Col] == "")
                    ColAlign[Col] = "left";
                colCnt = Col;
                sbTable = sbTable + "<td style='text-align:" + ColAlign[Col] + ";color:" + TextColor + ";'>" + finalText + "</td>";
            }
            catch
            {

            }
        }

        /// <summary>
        /// Closes the row opened by AddNewRow.
        /// </summary>
        public void AddRowtoTable()
        {
            sbTable += "</tr>";
        }

        /// <summary>
        /// Closes the tbody opened by AddHeader; call it after the last row.
        /// </summary>
        public void AddRowEnd()
        {
            sbTable += "</tbody>";

        }

        /// <summary>
        /// Appends a tfoot holding page links of the form Url + "/" + page number + SelectTab, plus
        /// a "Showing x to y of n entries" line. colspan='50' lets the single cell span up to 50
        /// columns.
        /// </summary>
        public void AddPageBar(int TotalRows, int PageSize, int CurrentPage, string Url, string SelectTab = "") 
        {
            try
            {
                // Page 0 is treated as page 1, so the links and counts below start at the first
                // page.
                if (CurrentPage == 0)
                {
                    CurrentPage = 1;
                }

                //get end of page
                int End = 0;
                // End is the page count, TotalRows divided by PageSize and rounded up. For 45 rows
                // at 10 per page the values are 4.5 and 4, a non-zero difference, so End is 5; 40
                // rows gives 4.0 and 4, so End is 4. A PageSize of 0 throws on the integer
                // division, which is caught, and nothing is appended.
                double dbpage = (float)TotalRows / (float)PageSize;
                int intpage = TotalRows / PageSize;
                if ((dbpage - intpage) == 0)
                    End = intpage;
                else if ((dbpage - intpage) != 0)
                    End = intpage + 1;
                // The footer cell is opened here, before the page links, so every case below
                // writes inside it.
                sbTable += "<tfoot><tr><td colspan='50' class='text-right'>";
                sbTable += "<ul class='page-bar'>";

                // A single page shows no links; End 0, when TotalRows is 0, matches no branch
                // either, so only the summary line follows. For two or three pages every link is
                // written out, and a CurrentPage outside that range writes none.
                if (End == 1)
                {
                    //no page - no need to show pagination
                }
                else if (End == 2)
                {
                    if (CurrentPage == 1)
                    {
                        sbTable = sbTable + " <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>";
                    }
                    else if (CurrentPage == 2)
                    {
                        sbTable = sbTable + " <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + "  <li ><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable = sbTable + "<li class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";

                    }
                }
                else if (End == 3)
                {
                    if (CurrentPage == 1)
                    {
                        sbTable = sbTable + " <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + End + SelectTab + "' >Last</a></li> ";

                    }
                    else if (CurrentPage == 2)
                    {
                        sbTable = sbTable + "  <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable = sbTable + "<li  class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/3" + SelectTab + "' >Next</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + End + SelectTab + "' >Last</a></li> ";

                    }
                    else if (CurrentPage == 3)
                    {
                        sbTable = sbTable + "<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ";
                        sbTable = sbTable + "  <li ><a href='" + Url + "/2" + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + "  <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable = sbTable + " <li  class='active'><a href='" + Url + "/3" + SelectTab + "'>3</a></li>";

                    }

                }
                else if (End > 3)
                {
                    // With more than three pages, a window of four page numbers is shown, shifted
                    // near either end. With End 10 and page 5 the general case gives First, Prev
                    // to 4, pages 5 to 8, Next to 6 and Last.
                    int CurPage = CurrentPage;
                    // On the first page the window is 1 to 4, with Next and Last but no First or
                    // Prev.
                    if (CurrentPage == 1)
                    {
                        sbTable = sbTable + " <li class='active'><a href='" + Url + "/" + CurPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >Next</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + End + SelectTab + "' >Last</a></li>";

                    }
                    else if (End == CurrentPage)
                    {
                        // On the last page the window is the final four pages, End-3 to End, with
                        // First and Prev only.
                        sbTable = sbTable + "<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ";
                        sbTable = sbTable + "  <li><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + "  <li ><a href='" + Url + "/" + (CurPage - 3) + SelectTab + "' >" + (CurrentPage - 3) + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>";
                        sbTable = sbTable + "<li class='active'><a href='" + Url + "/" + CurPage + SelectTab + "' >" + CurrentPage + "</a></li>";

                    }
                    else if (End == CurrentPage + 1)
                    {
                        // One page before the end the window is Cur-2 to Cur+1, for example 7 to
                        // 10 for page 9 of 10. Next is shown but Last is not.
                        sbTable = sbTable + "<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>";
                        sbTable = sbTable + "  <li><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + "  <li ><a href='" + Url + "/" + (CurPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>";
                        sbTable = sbTable + " <li class='active'><a href='" + Url + "/" + CurPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >Next</a></li>";

                    }
                    else if (End == CurrentPage + 2)
                    {
                        // Two pages before the end the window is Cur-1 to Cur+2, for example 7 to
                        // 10 for page 8 of 10, with both Next and Last.
                        sbTable = sbTable + "<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>";
                        sbTable = sbTable + "  <li><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + "  <li ><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>";
                        sbTable = sbTable + "<li class='active'><a href='" + Url + "/" + CurPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable = sbTable + " <li ><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >Next</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + End + SelectTab + "' >Last</a></li> ";

                    }
                    else
                    {
                        // Any other page starts the window at the current page, Cur to Cur+3.
                        sbTable = sbTable + "<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>";
                        sbTable = sbTable + "  <li><a href='" + Url + "/" + (CurPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable = sbTable + "  <li class='active'><a href='" + Url + "/" + CurPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + (CurPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>";
                        sbTable = sbTable + " <li><a href='" + Url + "/" + (CurPage + 1) + SelectTab + "' >Next</a></li>";
                        sbTable = sbTable + "<li><a href='" + Url + "/" + End + SelectTab + "' >Last</a></li> ";


                    }

                }

                sbTable += "</ul>";

                //write down the end text at right bottom corner
                if ((CurrentPage * PageSize) > TotalRows)
                {
                    // When the page would run past TotalRows it is the last, partial page: 45 rows
                    // at 10 per page on page 5 gives 50 > 45 and "Showing 41 to 45 of 45 entries".
                    // A full page takes the else branch; page 2 gives "Showing 11 to 20 of 45
                    // entries", and page 4 of exactly 40 rows gives 31 to 40.
                    sbTable = sbTable + "Showing " + (((CurrentPage - 1) * PageSize) + 1) + " to " + TotalRows + " of " + TotalRows + " entries";
                }
                else
                {
                    sbTable = sbTable + "Showing " + (((CurrentPage - 1) * PageSize) + 1) + " to " + (((CurrentPage - 1) * PageSize) + PageSize) + " of " + TotalRows + " entries";
                }
                // Closes the cell, row and tfoot; the table itself stays open for AddTable.
                sbTable += "</td></tr></tfoot>";
            }
            catch
            {
                // fail to load page navigation
            }
        }

        /// <summary>
        /// Closes the table and the two divs opened by AddCells.
        /// </summary>
        public void AddTable()
        {
            sbTable += "</table></div></div>";
        }

        /// <summary>
        /// Parallel arrays for AddFooter. col[j] holds a column index as text and value[j] the
        /// footer text for it, so value needs at least as many entries as col.
        /// </summary>
        public class FooterCollection
        {
            public string[] col;
            public string[] value;
        }
        /// <summary>
        /// Names of the columns whose values GetIcon lists in an icon's tooltip.
        /// </summary>
        public class TooltipColList
        {
            public string[] TooltipCol;
        }
        /// <summary>
        /// Appends one footer row with a cell for every column from 0 through colCnt. Each column
        /// scans all of ft.col for its index; when several entries match the last one wins, and
        /// unmatched columns get an empty cell with an empty text-align. A non-numeric col entry
        /// makes int.Parse throw, which is caught and leaves the row unclosed.
        /// </summary>
        public void AddFooter(FooterCollection ft)
        {
            try
            {
                sbTable += "<tr class='sub-nav'>";
                for (int i = 0; i <= colCnt; i++)
                {
                    string curAlign = "";
                    string FooterText = "";
                    for (int j = 0; j <= ft.col.Length - 1; j++)
                    {
                        if (i == int.Parse(ft.col[j]))
                        {
                            FooterText = ft.value[j];
                            // Matched columns take the header alignment, with a blank entry set to
                            // "left" as Cells does.
                            if (ColAlign[int.Parse(ft.col[j])] == "")
                                ColAlign[int.Parse(ft.col[j])] = "left";
                            curAlign = ColAlign[int.Parse(ft.col[j])];
                        }
                    }
                    sbTable = sbTable + "<td style='text-align:" + curAlign + ";'>" + FooterText + "</td>";

                }

                sbTable += "</tr>";
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the markup as built so far. It closes nothing, so the closing methods must
        /// already have been called for the HTML to be complete.
        /// </summary>
        public string GetHtml()
        {
            return sbTable.ToString();
        }

        #region Icon
        /// <summary>
        /// Icons that Cells can put before the text. GetIcon maps each to a Font Awesome class, and
        /// None gives no icon.
        /// </summary>
        public enum IconList
        {
            None,
            TagIcon,
            AddIcon,
            EditIcon,
            DeleteIcon,
            RemoveIcon,
            PDFIcon,
            ExcelIcon,
            DownloadIcon,
            ButtonGreen,
            ButtonRed,
            ButtonYellow,
            Exclamation,
            Success,
            GroupMailIcon,
            SingleMailIcon
        }

        /// <summary>
        /// Returns the i tag for Icon, or an empty string for None or any value without a mapping.
        /// When desc is given, the title holds one HTML-encoded "column : value" line per tooltip
        /// column, read from row j of dtrow's table; otherwise the title is empty. A null dtrow
        /// with desc set throws, which is caught, so the cell shows its text with no icon.
        /// </summary>
        private string GetIcon(IconList Icon, System.Data.DataRow dtrow = null, int j = 0, TooltipColList desc = null)
        {
            try
            {
                string s = "";
                if (Icon != IconList.None)
                {
                    if (desc != null)
                    {
                        for (int k = 0; k <= desc.TooltipCol.Length - 1; k++)
                            s = s + " " + System.Net.WebUtility.HtmlEncode(desc.TooltipCol[k]) + " : " + System.Net.WebUtility.HtmlEncode(SWC18.DataFun.GetStringFromDataTable(dtrow.Table, j, desc.TooltipCol[k])) + "\n";
                    }
                }
                if (Icon == IconList.AddIcon)
                {
                    return "<i title='" + s + "' class='fa fa-plus'></i>";
                }
                else if (Icon == IconList.ButtonGreen)
                {
                    return "<i title='" + s + "' class='fa fa-circle' style='color:green'></i>";
                }
                else if (Icon == IconList.ButtonRed)
                {
                    return "<i title='" + s + "' class='fa fa-circle' style='color:red'></i>";
                }
                else if (Icon == IconList.ButtonYellow)
                {
                    return "<i title='" + s + "' class='fa fa-circle' style='color:yellow'></i>";
                }
                else if (Icon == IconList.DeleteIcon)
                {
                    // DeleteIcon and RemoveIcon both render as fa-remove.
                    return "<i title='" + s + "' class='fa fa-remove'></i>";
                }
                else if (Icon == IconList.DownloadIcon)
                {
                    return "<i title='" + s + "' class='fa fa-download'></i>";
                }
                else if (Icon == IconList.EditIcon)
                {
                    return "<i title='" + s + "' class='fa fa-edit'></i>";
                }
                else if (Icon == IconList.ExcelIcon)
                {
                    return "<i title='" + s + "' class='fa fa-file-excel-o'></i>";
                }
                else if (Icon == IconList.PDFIcon)
                {
                    return "<i title='" + s + "' class='fa fa-file-pdf-o'></i>";
                }
                else if (Icon == IconList.RemoveIcon)
                {
                    return "<i title='" + s + "' class='fa fa-remove'></i>";
                }
                else if (Icon == IconList.TagIcon)
                {
                    return "<i title='" + s + "' class='fa fa-arrow-right'></i>";
                }
                else if (Icon == IconList.Exclamation)
                {
                    return "<i title='" + s + "' class='fa fa-exclamation' style='color:red'></i>";
                }
                else if (Icon == IconList.Success)
                {
                    return "<i title='" + s + "' class='fa fa-check' style='color:green'></i>";
                }
                else if (Icon == IconList.GroupMailIcon)
                {
                    return "<i title='" + s + "' class='fa fa-envelope' style='color:green'></i>";
                }
                else if (Icon == IconList.SingleMailIcon)
                {
                    return "<i title='" + s + "' class='fa fa-envelope-o' style='color:green'></i>";
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
