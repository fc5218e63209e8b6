/*
 * Builds one HTML string for a Bootstrap-style panel table by appending fragments to the private
 * field sbTable. The panel has header links that change the sort, rows of cells with optional Font
 * Awesome icons, an optional footer row and a pagination bar. Callers go in order: AddCells starts
 * the panel and table, and AddHeader stores the width, align and header arrays and opens the body.
 * Each row is AddNewRow, then Cells for each column, then AddRowtoTable. After the rows come
 * AddTable or ShowNoDataToDisplay, an optional AddPageBar, and finally GetHtml. Most methods catch
 * and ignore exceptions, so bad input drops that fragment rather than failing the page.
 */
using System;

namespace WebTheme18
{
    public class iTable
    {             
        #region StringCollections

        /// <summary>
        /// The markup built so far. AddCells replaces it, every other builder method appends to it,
        /// and GetHtml appends the closing divs and returns it.
        /// </summary>
        private String sbTable = "";
        /// <summary>
        /// Per-column width, alignment and header text, indexed by column number. They stay empty
        /// until AddHeader runs, so a Cells call before that throws inside its try and writes no
        /// cell.
        /// </summary>
        private String[] WidthVal = new String[] { };
        private String[] ColAlign = new String[] { };
        private String[] Header = new String[] { };
        /// <summary>
        /// Column index of the most recent Cells call, starting at 1. AddFooter writes cells 0
        /// through colCnt, so a row whose last Cells used Col 4 gives a five-cell footer.
        /// </summary>
        private int colCnt = 1;
        #region Enums

        /// <summary>
        /// Parallel arrays for AddFooter: col[j] is a column index held as text and parsed with
        /// int.Parse, and value[j] is the text shown in that column.
        /// </summary>
        public class FooterCollection
        {
            public string[] col;
            public string[] value;
        }

        /// <summary>
        /// Choices passed to GetIcon; None yields an empty string, so the cell shows only a leading
        /// space and its text.
        /// </summary>
        public enum IconList
        {       //enum是枚举
            None,
            TagIcon,   //标签
            AddIcon,//加
            EditIcon,//编辑
            DeleteIcon,//全删除
            RemoveIcon,//删除
            PDFIcon,   //PDF
            ExcelIcon,  //excel
            DownloadIcon,//下载
            ButtonGreen,//green
            ButtonRed,//red
            ButtonYellow,//yellow
            Exclamation,
            Success
        }
        #endregion
        #endregion
        #region HtmlString

        /// <summary>
        /// Assigns rather than appends, so it starts a new table and discards anything built
        /// before. TableName is inserted into the HTML as given, with no encoding.
        /// </summary>
        public void AddCells(String TableName)
        {
            try
            {
                sbTable ="<div class='panel panel-default'><div class='panel-body padding-10'><div class='cn-table-title'>" + TableName + "</div>";// 其中cn-table-title为添加的css类，自定义的

                sbTable +="<div class='table-responsive nomargin'><table class='table table-bordered table-striped table-hover table-vertical-middle'>";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ColField and Width must hold at least as many entries as ColHeader, because all three
        /// are read at the same index i. Align is kept for Cells and AddFooter. Width, Align and
        /// ColHeader are stored by reference, so the defaults that Cells writes later go into the
        /// caller's arrays.
        /// </summary>
        public void AddHeader(string[] ColHeader, string[] ColField, string[] Width, string[] Align, string Sort, string Order, string URL, string SelectTab = "")
        {
              WidthVal = Width;
              ColAlign = Align;
              Header = ColHeader;

            sbTable += "<thead>";
            try
            {
              
                sbTable +="<tr class='sub-nav'>";
                for (int i = 0; i <= ColHeader.Length - 1; i++)
                {
                    String headerVal = "";
                    // With an empty URL the headers are plain text and cannot be clicked to sort.
                    if (URL != "")
                    {
                        // Each sort link has the form URL/field/order/1 plus SelectTab, so
                        // changing the sort always goes back to page 1. On the sorted column the
                        // link flips the direction. For example, URL "/list", Sort "name" and
                        // Order "asc" give "/list/name/desc/1" with an up arrow, and any other
                        // Order gives an asc link with a down arrow.
                        if (ColField[i].ToString() == Sort)
                        {
                            if (Order == "asc")
                            {
                                headerVal ="<a href='" + URL + "/" + ColField[i] + "/desc/1" + SelectTab + "' style='text-decoration:none;color: inherit;'>" + ColHeader[i].ToString() + " <i class='fa fa-angle-up'></i></a>";
                            }
                            else
                            {
                                headerVal ="<a href='" + URL + "/" + ColField[i] + "/asc/1" + SelectTab + "' style='text-decoration:none;color: inherit;'>" + ColHeader[i].ToString() + " <i class='fa fa-angle-down'></i></a>";
                            }
                        }
                        else
                        {
                            // Other columns keep the current Order, so switching columns keeps the
                            // direction.
                            headerVal = "<a href='" + URL + "/" + ColField[i] + "/" + Order + "/1" + SelectTab + "' style='text-decoration:none;color: inherit;'>" + ColHeader[i].ToString() + "</a>";
                        }
                    }
                    else
                    {
                        headerVal = ColHeader[i].ToString();
                    }
                    String divWidth = "";
                    // An empty width leaves out the attribute. Here the width is an HTML
                    // attribute, while Cells writes it as a CSS width.
                    if (WidthVal[i] != "") divWidth = " width='" + WidthVal[i] + "'";
                    sbTable +="<th " + divWidth + ">" + headerVal + "</th>";
                }
                // Opens the body that the rows from AddNewRow, Cells and AddRowtoTable go into.
                sbTable +="</tr></thead><tbody class='sts-striped-cl'>";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes its own tbody with one row whose colspan equals the header count, so it spans
        /// every header column. It also closes the table and the table-responsive div, so it takes
        /// the place of AddTable. Without AddHeader the header array is empty and colspan is 0.
        /// </summary>
        public void ShowNoDataToDisplay()
        {
            try
            {
                sbTable +="<tbody class='sts-striped-cl'><tr><td colspan=" + this.Header.Length + " style='text-align:center;'>- No data to display -</td></tr></tbody></table></div>";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pairs with AddRowtoTable; the Cells calls go between them.
        /// </summary>
        public void AddNewRow()
        {
            sbTable += "<tr>";
        }

        /// <summary>
        /// Col indexes WidthVal and ColAlign. A Col past their length throws and is ignored, so no
        /// td is written for it. A non-empty Url wraps the icon and text in a link that inherits
        /// the text color.
        /// </summary>
        public void Cells(String InnerText, int Col, IconList Icon, String Url)
        {
            try
            {
                String icon = GetIcon(Icon);
                String readText = "";
                //增加for地址
                if (Url != "")
                    readText = " <a href='" +Url +"' style='text-decoration:none;color: inherit;'>" +icon + " " +InnerText +"</a>";
                else
                    readText = icon + " " + InnerText;

                // The defaults are stored back into the shared arrays, so later rows and AddFooter
                // see "auto" and "left" instead of the empty string.
                if (WidthVal[Col] == "") WidthVal[Col] = "auto";        //宽度自适应
                if (ColAlign[Col] == "") ColAlign[Col] = "left";        //左对齐为默认值

                // The footer width follows whichever Col was passed last, so the last cell written
                // sets the footer column count.
                colCnt = Col;
                  
                sbTable += "<td style='text-align:" + ColAlign[Col] + ";width:" + WidthVal[Col] + ";'>" +readText +"</td>";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as the four-argument form, but TextColor is applied both to the td style and to the
        /// link.
        /// </summary>
        public void Cells(String InnerText, int Col, IconList Icon, String Url, String TextColor)
        {
            try
            {
                String icon = GetIcon(Icon);
                String readText = "";
                if(Url != "")
                {
                    readText = " <a href='" + Url + "' style='text-decoration:none;color:" + TextColor + ";'>" + icon + " " + InnerText + "</a>";
                }
                else
                {
                    readText = icon + " " + InnerText;
                }

                if (WidthVal[Col] == "") WidthVal[Col] = "auto";
                if (ColAlign[Col] == "") ColAlign[Col] = "left";

                colCnt = Col;
                    

                sbTable +="<td style='text-align:"+ColAlign[Col] +";width:"+WidthVal[Col] +";color:"+ TextColor +";'>"+ readText +"</td>";
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Always wraps the text in an anchor, with no href when Url is empty, so the extra
        /// attribute has an element to sit on. AttrKey=AttrVal is written with no quotes added, so
        /// a value containing spaces must carry its own quotes.
        /// </summary>
        public void Cells(String InnerText, int Col, IconList Icon, String Url, String TextColor, String AttrKey, String AttrVal)
        {
            try
            {
                String icon = this.GetIcon(Icon);
                String readText = "";
                if (Url != "")
                {
                    readText = " <a href='" + Url + "' style='text-decoration:none;color:" + TextColor + "'" + AttrKey + "=" + AttrVal + ">" + icon + " " + InnerText + "</a>";
                }
                else
                {
                    readText = " <a style='text-decoration:none;color:" + TextColor + "' " + AttrKey + "=" + AttrVal + ">" + icon + " " + InnerText + "</a>";
                }

                if (WidthVal[Col] == "") WidthVal[Col] = "auto";
                if (ColAlign[Col] == "") ColAlign[Col] = "left";

                colCnt = Col;
                sbTable +="<td style='text-align:" + ColAlign[Col] + ";width:" + WidthVal[Col] + ";color:" + TextColor + ";'>" + readText + "</td>";
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Closes the row opened by AddNewRow.
        /// </summary>
        public void AddRowtoTable() {
            sbTable += "</tr>";
        }

        /// <summary>
        /// Closes the tbody from AddHeader, the table, and the table-responsive div opened in
        /// AddCells.
        /// </summary>
        public void AddTable()
        {
            sbTable += "</tbody></table></div>";
        }

        /// <summary>
        /// For each column from 0 to colCnt, the first entry in ft.col with a matching index
        /// supplies the text and alignment. Unmatched columns get an empty cell with an empty
        /// text-align. Example: colCnt 3, col {"1","3"} and value {"10","20"} give cells "", "10",
        /// "", "20". A non-numeric col entry makes int.Parse throw, and the rest of the row is not
        /// written.
        /// </summary>
        public void AddFooter(FooterCollection ft)
        {
            try
            {
                sbTable += "<tr class='sub-nav'>";
                for (int i = 0; i <= colCnt; i++)
                {
                    string align = "";
                    string _val = "";
                    for (int j = 0; j <= ft.col.Length - 1; j++)
                    {
                        if (i == int.Parse(ft.col[j]))
                        {
                            _val = ft.value[j];
                            if (ColAlign[int.Parse(ft.col[j])] == "") ColAlign[int.Parse(ft.col[j])] = "left";
                            align = ColAlign[int.Parse(ft.col[j])];
                            break;
                        }
                        else
                        {
                            _val = "";
                        }
                    }
                    sbTable +="<td style='text-align:" + align + ";'>" + _val + "</td>";
                }
                sbTable += "</tr>";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The total page count is TotalRows divided by PageSize, rounded up. The float result is
        /// compared with the integer quotient to decide rounding: 71 rows at 10 per page gives 7.1
        /// against 7, so 8 pages, while 70 rows gives exactly 7. A PageSize of 0 makes the integer
        /// division throw, so nothing at all is appended.
        /// </summary>
        public void AddPageBar(Int32 TotalRows, Int32 PageSize, Int32 CurrentPage, String Url, String SelectTab = "")
        {
            try
            {
                // Page 0 is treated as the first page for both the links and the "Showing" text.
                if (CurrentPage == 0)
                {
                    CurrentPage = 1;
                }
                 int Totalpage = 0;
                double dbpage = (float)(TotalRows) / (float)(PageSize);
                int intpage = TotalRows / PageSize;
                if (dbpage - intpage == 0)//_总数
                    Totalpage = intpage;

                if (dbpage - intpage != 0)
                        Totalpage = intpage + 1;//几页

                // With 0 total rows the page count is 0 and no branch matches, so the list is
                // empty. A count of 1 also adds no links. For counts of 2 and 3, a CurrentPage
                // outside that range adds nothing.
                sbTable += "<ul class='pagination-xs right pagination'>";
                //ul上面为左侧样式（页数部分）
                if (Totalpage == 1)
                {
                }
                else if (Totalpage == 2)
                {
                    // The two-page and three-page cases are written out by hand. Prev and Next
                    // point to the neighboring page, and First and Last appear only where they
                    // differ from the links already shown.
                    if (CurrentPage == 1)
                    {
                         sbTable +=" <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                         sbTable +="<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        
                        sbTable +=" <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>";
                        
                    }
                    else if (CurrentPage == 2)
                    {
                        sbTable +=" <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>";
                        sbTable +="  <li ><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                         sbTable +="<li class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                    }
                }
                else if (Totalpage == 3)
                {
                    if (CurrentPage == 1)
                    {
                        sbTable +=" <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable +="<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable +="<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>";
                        sbTable +=" <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>";
                        sbTable += "<li><a href='" + Url + "/" + Totalpage + SelectTab + "' >Last</a></li> ";
                    }
                    else if (CurrentPage == 2)
                    {
                        sbTable +="  <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>";
                        sbTable +=" <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable +="<li  class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable +="<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>";
                        sbTable +=" <li><a href='" + Url + "/3" + SelectTab + "' >Next</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + Totalpage + SelectTab + "' >Last</a></li> ";
                    }
                    else if (CurrentPage == 3)
                    {
                        sbTable +="<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ";
                        sbTable +="  <li ><a href='" + Url + "/2" + SelectTab + "' >Prev</a></li>";
                        sbTable +="  <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>";
                        sbTable +="<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>";
                        sbTable +=" <li  class='active'><a href='" + Url + "/3" + SelectTab + "'>3</a></li>";
                    }
                }
                else if (Totalpage > 3)
                {
                    //测试用例中总数为71，pagesize为10 共8页

                    if (CurrentPage == 1)
                    {
                        // With more than 3 pages, four numbered links are always shown. On page 1
                        // they are pages 1 to 4, followed by Next and Last.
                        sbTable +=" <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + Totalpage + SelectTab + "' >Last</a></li>";
                    }
                    else if (Totalpage == CurrentPage)
                    {
                        // On the last page the four links are the last four pages. For 8 pages
                        // this shows 5 to 8 after First and Prev.
                        sbTable +="<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ";
                        sbTable +="  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable +="  <li ><a href='" + Url + "/" + (CurrentPage - 3) + SelectTab + "' >" + (CurrentPage - 3) + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>";
                        sbTable +="<li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                    }
                    else if (Totalpage == CurrentPage + 1)
                    {
                        // On the second-to-last page the four links run from CurrentPage-2 to
                        // CurrentPage+1. For 8 pages on page 7 this shows 5 to 8, followed by
                        // Next.
                        sbTable +="<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>";
                        sbTable +="  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable +="  <li ><a href='" + Url + "/" + (CurrentPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>";
                        sbTable +=" <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>";
                    }
                    else if (Totalpage == CurrentPage + 2)
                    {
                        // On the third-to-last page the four links run from CurrentPage-1 to
                        // CurrentPage+2, then Next and Last. For 8 pages on page 6 this shows 5 to
                        // 8.
                        sbTable +="<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>";
                        sbTable +="  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable +="  <li ><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>";
                        sbTable +="<li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable +=" <li ><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + Totalpage + SelectTab + "' >Last</a></li> ";
                    }
                    else
                    {
                        // Otherwise the window starts at the current page. For 8 pages on page 5
                        // this shows 5 to 8, and on page 2 it shows 2 to 5, each with First, Prev,
                        // Next and Last.
                        sbTable +="<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>";
                        sbTable +="  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>";
                        sbTable +="  <li class='active'><a href='" + Url + "/" + (CurrentPage) + SelectTab + "' >" + CurrentPage + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + (CurrentPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>";
                        sbTable +=" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>";
                        sbTable +="<li><a href='" + Url + "/" + Totalpage + SelectTab + "' >Last</a></li> ";
                    }
                }

                sbTable += "</ul>";
                
                sbTable +="<div class='pull-right'>";
                // On a partial last page the upper bound is capped at TotalRows. With 71 rows at
                // 10 per page, page 8 reads "Showing 71 to 71 of 71 entries", and page 3 reads "21
                // to 30". With 0 rows this reads "Showing 1 to 0 of 0 entries".
                if (CurrentPage * PageSize > TotalRows)
                {
                    sbTable +="Showing " + ((CurrentPage - 1) * PageSize + 1).ToString() + " to " + (TotalRows.ToString()) + " of " + TotalRows + " entries";
                }
                else
                {
                    sbTable +="Showing " + ((CurrentPage - 1) * PageSize + 1).ToString() + " to " + ((CurrentPage - 1) * PageSize + PageSize).ToString() + " of " + TotalRows + " entries";
                }
                
                sbTable += "</div>";
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Closes the panel-body and panel divs opened in AddCells. Each call appends another
        /// closing pair before returning.
        /// </summary>
        public string GetHtml()
        {
            sbTable += "</div></div>";
            return sbTable.ToString();
        }

        #endregion
        #region GetIcons

        /// <summary>
        /// Maps each IconList value to a Font Awesome i tag. DeleteIcon and RemoveIcon give the
        /// same markup. None, and any value not listed here, return an empty string.
        /// </summary>
        public String GetIcon(IconList Icon)
        {
            try
            {
                if (Icon == IconList.AddIcon)
                {
                    return "<i class='fa fa-plus'></i>";
                }

                else if (Icon == IconList.ButtonGreen)
                {
                    return "<i class='fa fa-circle' style='color:green'></i>";
                }

                else if (Icon == IconList.ButtonRed)
                {
                    return "<i class='fa fa-circle' style='color:red'></i>";
                }

                else if (Icon == IconList.ButtonYellow)
                {
                    return "<i class='fa fa-circle' style='color:yellow'></i>";
                }

                else if (Icon == IconList.DeleteIcon)
                {
                    return "<i class='fa fa-remove'></i>";
                }

                else if (Icon == IconList.DownloadIcon)
                {
                    return "<i class='fa fa-download'></i>";
                }

                else if (Icon == IconList.EditIcon)
                {
                    return "<i class='fa fa-edit'></i>";
                }

                else if (Icon == IconList.ExcelIcon)
                {
                    return "<i class='fa fa-file-excel-o'></i>";
                }

                else if (Icon == IconList.PDFIcon)
                {
                    return "<i class='fa fa-file-pdf-o'></i>";
                }

                else if (Icon == IconList.RemoveIcon)
                {
                    return "<i class='fa fa-remove'></i>";
                }

                else if (Icon == IconList.TagIcon)
                {
                    return "<i class='fa fa-arrow-right'></i>";
                }
                else if (Icon == IconList.Exclamation)
                {
                    return "<i class='fa fa-exclamation' style='color:red'></i>";
                }
                else if (Icon == IconList.Success)
                {
                    return "<i class='fa fa-check' style='color:green'></i>";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        #endregion
    }
}
