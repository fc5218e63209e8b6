/*
 * Renders order data through each grid and table builder and checks the produced HTML by
 * substring, so each assertion pins one fragment of markup rather than the whole page. Table18 and
 * iTable are driven through a fixed order of calls: AddCells and AddHeader, then a row loop of
 * AddNewRow, Cells and AddRowtoTable, then footer, page bar and AddTable before GetHtml. The
 * CreateTable grids instead take column descriptions, a DataTable and paging numbers in one call.
 * DataGrid18 and the dynamic grids return an empty string when a configured field is missing from
 * the data. Orders supplies the shared two-row table that most tests extend with extra columns.
 */
using System;
using System.Data;
using Xunit;

namespace WebTheme18.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Every column is added without a type, so values are stored as strings and the amounts
        /// reach the grids as text; their sum, 1250.5 + 980 = 2230.5, is what the footer tests pass
        /// in by hand.
        /// </summary>
        static DataTable Orders()
        {
            DataTable t = new DataTable();
            t.Columns.Add("OrderNo");
            t.Columns.Add("Amount");
            t.Columns.Add("Customer");
            t.Rows.Add("SO-1", "1250.5", "Asha");
            t.Rows.Add("SO-2", "980", "Ravi");
            return t;
        }

        [Fact]
        public void Table18BuildsHeaderRowsTooltipFooterAndPageBar()
        {
            DataTable t = Orders();
            Table18 table = new Table18();
            table.AddCells("Orders");
            // Arguments run captions, field names, widths and alignments, then the current sort
            // field, direction and base URL. With OrderNo sorted asc, its header links to desc and
            // shows an up angle, while Amount links to asc with no icon. Width "80" becomes
            // width:80px, and "auto" adds no style at all.
            table.AddHeader(new[] { "Order", "Amount" }, new[] { "OrderNo", "Amount" }, new[] { "80", "auto" }, new[] { "", "right" }, "OrderNo", "asc", "/orders");
            for (int r = 0; r < t.Rows.Count; r++)
            {
                table.AddNewRow();
                // Column 0 gets a tag icon linking to /orders/{r}, blue text and a data-id
                // attribute. Passing the row lets the tooltip read Customer and Missing from it. A
                // column absent from the table, like Missing, shows an empty value in the title
                // instead of failing.
                table.Cells(t.Rows[r]["OrderNo"].ToString(), 0, Table18.IconList.TagIcon, "/orders/" + r, "blue", "data-id", r.ToString(), t.Rows[r], r,
                    new Table18.TooltipColList { TooltipCol = new[] { "Customer", "Missing" } });
                table.Cells(t.Rows[r]["Amount"].ToString(), 1, Table18.IconList.None, "");
                table.AddRowtoTable();
            }
            // Footer cells are addressed by column index given as a string: index 1 gets the
            // total. Column 0 stays empty but still takes its header alignment, which is blank and
            // yields text-align:;.
            table.AddFooter(new Table18.FooterCollection { col = new[] { "1" }, value = new[] { "2230.5" } });
            table.AddRowEnd();
            // With 25 rows in total, a page size of 10 and page 2, the range is (2-1)*10+1 = 11 to
            // 2*10 = 20. Prev points at page 1, and each page link appends /{n} to the given base
            // URL.
            table.AddPageBar(25, 10, 2, "/orders/OrderNo/asc");
            table.AddTable();
            string html = table.GetHtml();

            Assert.Contains("<th style=\"width:80px;\"><a href='/orders/OrderNo/desc/1' style='text-decoration:none;color: inherit;'>Order <i class='fa fa-angle-up'></i></a></th>", html);
            Assert.Contains("<th ><a href='/orders/Amount/asc/1' style='text-decoration:none;color: inherit;'>Amount</a></th>", html);
            // Row index 1 is the second order, so the link is /orders/1 and the tooltip carries
            // that row's customer; each tooltip line has the form " Name : value\n".
            Assert.Contains("<td style='text-align:left;color:blue;'> <a href='/orders/1' style='text-decoration:none;color:blue'data-id=1><i title=' Customer : Ravi\n Missing : \n' class='fa fa-arrow-right'></i> SO-2</a></td>", html);
            Assert.Contains("<td style='text-align:right;'> 980</td>", html);
            Assert.Contains("<tr class='sub-nav'><td style='text-align:;'></td><td style='text-align:right;'>2230.5</td></tr></tbody>", html);
            Assert.Contains("<li><a href='/orders/OrderNo/asc/1' >Prev</a></li> <li><a href='/orders/OrderNo/asc/1' >1</a></li><li  class='active'><a href='/orders/OrderNo/asc/2' >2</a></li>", html);
            Assert.Contains("Showing 11 to 20 of 25 entries", html);
            Assert.EndsWith("</table></div></div>", html);
        }

        [Fact]
        public void DataGrid18WithoutIconTooltipsRendersEveryRowFormattedByFieldType()
        {
            DataTable t = Orders();
            t.Columns.Add("Due");
            t.Columns.Add("Share");
            t.Rows[0]["Due"] = "2026-03-05"; t.Rows[0]["Share"] = "12.5";
            t.Rows[1]["Due"] = "2026-04-01"; t.Rows[1]["Share"] = "80";
            // The arrays are parallel, one entry per column, so index 3 ties Share to Percentage,
            // right alignment, width 60 and green text.
            var cols = new DataGrid18.ColumnCollection
            {
                Caption = new[] { "Order", "Amount", "Due", "Share" },
                FieldName = new[] { "OrderNo", "Amount", "Due", "Share" },
                FieldType = new[] { DataGrid18.FieldTypeList.AlphaNumeric, DataGrid18.FieldTypeList.CurrencyINR, DataGrid18.FieldTypeList.SmallDate, DataGrid18.FieldTypeList.Percentage },
                Alignment = new[] { "left", "right", "center", "right" },
                Width = new[] { "80", "auto", "90", "60" },
                TextColor = new[] { "#333", "#333", "#333", "green" }
            };
            // Icons is a fresh array, so every entry holds the enum default; with every URL empty,
            // no cell is rendered as a link.
            var urls = new DataGrid18.UrlCollection { Url = new[] { "", "", "", "" }, Icons = new DataGrid18.IconList[4] };

            DataGrid18 grid = new DataGrid18();
            // The trailing 2, 10, 1 are expected to yield "Showing 1 to 2 of 2 entries": the end
            // of the range stops at the two rows instead of the page size of 10.
            string html = grid.CreateTable("Orders", cols, urls, null, "Due", "asc", "/orders", "", t, 2, 10, 1);
            // Rendering twice on the same instance must give identical HTML, so CreateTable keeps
            // no state between calls that would change its output.
            Assert.Equal(html, grid.CreateTable("Orders", cols, urls, null, "Due", "asc", "/orders", "", t, 2, 10, 1));

            Assert.Contains("<th style='width:80px'><a href='/orders/OrderNo/asc/1'>Order</a></th><th style=''>", html);
            // Due is the sort column in asc order, so its header links to desc with an up angle;
            // this grid writes the icon classes in the order fa-angle-up fa.
            Assert.Contains("<a href='/orders/Due/desc/1'>Due <i class='fa-angle-up fa'></i></a>", html);
            // CurrencyINR turns 1250.5 into 1,250.50, with grouping and two decimals. SmallDate
            // prints day, short month name and year. Percentage appends " %" to the raw value.
            // Every cell's text is preceded by &nbsp;.
            Assert.Contains("<td style='text-align:left;color:#333;'>&nbsp;SO-1</td><td style='text-align:right;color:#333;'>&nbsp;1,250.50</td>"
                + "<td style='text-align:center;color:#333;'>&nbsp;05-Mar-2026</td><td style='text-align:right;color:green;'>&nbsp;12.5 %</td></tr>", html);
            Assert.Contains("<td style='text-align:center;color:#333;'>&nbsp;01-Apr-2026</td><td style='text-align:right;color:green;'>&nbsp;80 %</td></tr></tbody>", html);
            Assert.Contains("Showing 1 to 2 of 2 entries", html);
            Assert.EndsWith("</table></div></div>", html);
            // Pointing one column at a field the table lacks makes the whole render return an
            // empty string, not a partial table.
            cols.FieldName[3] = "Missing";
            Assert.Equal("", grid.CreateTable("Orders", cols, urls, null, "Due", "asc", "/orders", "", t, 2, 10, 1));
        }

        [Fact]
        public void iDataGridExtraColumnsTakeTheirOwnAlignmentAndWidth()
        {
            // Width "100px" is copied into the cell style as given, whereas Table18 appends px to
            // a bare number.
            var cols = new iDataGrid.ColumnCollection
            {
                Caption = new[] { "Order" }, FieldName = new[] { "OrderNo" }, Alignment = new[] { "right" }, Width = new[] { "100px" }, TextColor = new[] { "#333" },
                AdditionalColumns = new[]
                {
                    new iDataGrid.AdditionalColumnsCollection { Caption = "Edit", Text = "Edit", UrlField = "/orders/edit/", FieldName = "OrderNo", ColAlign = "center", Width = "40px" },
                    new iDataGrid.AdditionalColumnsCollection { Caption = "Note", Text = "-", ColAlign = "left", Width = "60px" },
                    new iDataGrid.AdditionalColumnsCollection { Caption = "Open", Text = "Open", TextField = "Link", ColAlign = "left", Width = "30px" }
                }
            };
            var urls = new iDataGrid.UrlCollection { Url = new[] { "" }, Icons = new iDataGrid.IconList[1] };
            DataTable t = Orders();
            t.Columns.Add("Link");
            t.Rows[0]["Link"] = "javascript:void(0)";
            t.Rows[1]["Link"] = "/customers/ravi";

            // Sort field, direction and URL are empty, and 0, 10, 1 go in as the paging numbers;
            // only the row cells are checked.
            string html = new iDataGrid().CreateTable("Orders", cols, urls, null, "", "", "", "", t, 0, 10, 1);

            // Edit joins its UrlField with the row's OrderNo to give /orders/edit/SO-2. Note has
            // no URL or text field and prints its Text plainly. Open takes its href from the row's
            // Link column. Each extra column uses its own ColAlign and Width.
            Assert.Contains("<td style='text-align:right;width:100px;color:#333;'>&nbsp;SO-2</td>"
                + "<td style='text-align:center;width:40px'><a href='/orders/edit/SO-2' style='text-decoration:none;'>&nbsp;Edit</a></td>"
                + "<td style='text-align:left;width:60px'> -</td><td style='text-align:left;width:30px'><a href='/customers/ravi' style='text-decoration:none;'> Open</a></td></tr></tbody></table>", html);
            // The first row's Link is javascript:void(0), which is rendered as href='#' instead.
            Assert.Contains("<a href='#' style='text-decoration:none;'> Open</a>", html);
        }

        [Fact]
        public void DynamicGridsShowPlainValuesBesideALinkedColumn()
        {
            // Describes the grid column by column: each column after PropertyName is one grid
            // column, and each row holds the property named in its PropertyName cell (caption,
            // field, alignment, URL, total, popup).
            DataTable column = new DataTable();
            foreach (string c in new[] { "PropertyName", "OrderNo", "Customer", "Amount" })
                column.Columns.Add(c);
            column.Rows.Add("Caption", "Order no.", "Customer", "Amount");
            column.Rows.Add("Field", "OrderNo", "Customer", "Amount");
            column.Rows.Add("Align", "left", "left", "right");
            // #OrderNo in the URL is replaced by that row's OrderNo, giving /orders/SO-1; the
            // empty URLs leave Customer and Amount as plain text.
            column.Rows.Add("Url", "/orders/#OrderNo", "", "");
            // Only Amount has a total; the blank totals render as &nbsp; cells in the footer row.
            column.Rows.Add("Total", "", "", "2230.5");
            column.Rows.Add("Popup", "", "", "");
            DataTable page = new DataTable();
            foreach (string c in new[] { "PageSize", "CurrentPage", "TotalRows" })
                page.Columns.Add(c);
            // Paging arrives as one row of strings: page size 10, current page 1, 2 rows in total.
            page.Rows.Add("10", "1", "2");

            // Both dynamic grid classes get identical inputs and must produce the same fragments.
            foreach (string html in new[]
            {
                new iDynamicDataGrid().CreateTable("Orders", "Amount", "asc", "/orders", column, Orders(), page),
                new DynamicDataGrid18().CreateTable("Orders", "Amount", "asc", "/orders", column, Orders(), page)
            })
            {
                Assert.Contains("<td style='text-align:left;'><a href='/orders/SO-1'>SO-1</a></td><td style='text-align:left;'>Asha</td><td style='text-align:right;'>1250.5</td>", html);
                Assert.Contains("<td style='text-align:left;'>Ravi</td><td style='text-align:right;'>980</td></tr>", html);
                Assert.Contains("<tr class='sub-nav'><td>&nbsp;</td><td>&nbsp;</td><td style='text-align:right;'>2230.5</td></tr>", html);
                // Sorting by Amount asc makes its header link to desc with an up angle; the URL
                // prefix before /Amount is left unchecked.
                Assert.Contains("/Amount/desc/1' style='text-decoration:none;color: inherit;'>Amount <i class='fa fa-angle-up'></i></a>", html);
            }
            // Row 1 is the Field row, so this points the Customer column at a field the orders
            // table lacks; both grids then return an empty string.
            column.Rows[1]["Customer"] = "Missing";
            Assert.Equal("", new iDynamicDataGrid().CreateTable("Orders", "Amount", "asc", "/orders", column, Orders(), page));
            Assert.Equal("", new DynamicDataGrid18().CreateTable("Orders", "Amount", "asc", "/orders", column, Orders(), page));
        }

        [Fact]
        public void TableEdit18ShowsTheImagePopupOnlyForATableWithAnImageColumn()
        {
            DataTable t = Orders();
            t.Columns.Add("Photo");
            t.Rows[0]["Photo"] = "/img/1.png";
            // Both models share the same Data. Columns is used with Add without being assigned, so
            // it must already exist after construction.
            var withImage = new TableEdit18.GetHtmlRqstMdl { ControlId = "Lines", TableId = "tbl1", Data = t };
            withImage.Columns.Add(new TableEdit18.Column { Caption = "Order", Id = "OrderNo", Width = 40 });
            // Width is written as a percentage of the table, so 60 becomes width='60%', and an
            // Image cell renders an img tag from the row's path.
            withImage.Columns.Add(new TableEdit18.Column { Caption = "Photo", Id = "Photo", Type = TableEdit18.TypeList.Image, Width = 60 });
            var plain = new TableEdit18.GetHtmlRqstMdl { ControlId = "Lines", TableId = "tbl2", Data = t, IsView = true };
            // IsRequired adds a red asterisk to the header. Currency renders the value with two
            // decimals and right-aligned, so 980 becomes 980.00.
            plain.Columns.Add(new TableEdit18.Column { Caption = "Amount", Id = "Amount", Type = TableEdit18.TypeList.Currency, Width = 50, IsRequired = true });

            string first = TableEdit18.GetHtml(withImage).ToString();
            string second = TableEdit18.GetHtml(plain).ToString();

            Assert.Contains("<td width='60%' style=''><img src='/img/1.png' style='height: 30px;' /></td>", first);
            Assert.Contains("id='DescModal'", first);
            Assert.Contains("<th style='width:50%;'>Amount<span style='color:red;'> *</span></th>", second);
            // Inputs are named ControlId[row].Id with a zero-based row index, the
            // indexed-collection form ASP.NET MVC model binding reads; row 1 is the second order.
            Assert.Contains("<input class='form-control inp' id='Lines[1].Amount' name='Lines[1].Amount' type='text' value='980.00' style='text-align:right;' >", second);
            // The description modal is only written when some column is of Image type.
            Assert.DoesNotContain("DescModal", second);
        }

        [Fact]
        public void iTableBuildsHeaderRowsFooterAndPageBar()
        {
            iTable table = new iTable();
            table.AddCells("Orders");
            // Sorting by Amount desc makes its header link back to asc with a down angle. iTable
            // writes the header width as a width attribute, and cell widths without px (width:80).
            table.AddHeader(new[] { "Order", "Amount" }, new[] { "OrderNo", "Amount" }, new[] { "80", "auto" }, new[] { "", "right" }, "Amount", "desc", "/orders");
            table.AddNewRow();
            // EditIcon renders fa fa-edit inside the link, before the text.
            table.Cells("SO-1", 0, iTable.IconList.EditIcon, "/orders/1", "blue");
            table.Cells("1250.5", 1, iTable.IconList.None, "");
            table.AddRowtoTable();
            table.AddNewRow();
            // With no URL the cell still gets an anchor, carrying only the colour and the extra
            // attribute, which is written unquoted as data-id=2.
            table.Cells("SO-2", 0, iTable.IconList.None, "", "red", "data-id", "2");
            table.Cells("980", 1, iTable.IconList.None, "");
            table.AddRowtoTable();
            table.AddFooter(new iTable.FooterCollection { col = new[] { "1" }, value = new[] { "2230.5" } });
            // 45 rows at 10 per page make 5 pages. On page 3 the range is 21 to 30, and the bar
            // includes 3 (active), 4 and 5.
            table.AddPageBar(45, 10, 3, "/orders/Amount/desc");
            table.AddTable();
            string html = table.GetHtml();

            Assert.Contains("<th  width='auto'><a href='/orders/Amount/asc/1' style='text-decoration:none;color: inherit;'>Amount <i class='fa fa-angle-down'></i></a></th>", html);
            Assert.Contains("<td style='text-align:left;width:80;color:blue;'> <a href='/orders/1' style='text-decoration:none;color:blue;'><i class='fa fa-edit'></i> SO-1</a></td><td style='text-align:right;width:auto;'> 1250.5</td>", html);
            Assert.Contains("<a style='text-decoration:none;color:red' data-id=2> SO-2</a>", html);
            Assert.Contains("<tr class='sub-nav'><td style='text-align:;'></td><td style='text-align:right;'>2230.5</td></tr>", html);
            Assert.Contains("<li class='active'><a href='/orders/Amount/desc/3' >3</a></li> <li ><a href='/orders/Amount/desc/4' >4</a></li><li><a href='/orders/Amount/desc/5' >5</a></li>", html);
            Assert.Contains("Showing 21 to 30 of 45 entries", html);

            iTable empty = new iTable();
            empty.AddCells("Empty");
            empty.AddHeader(new[] { "A", "B" }, new[] { "a", "b" }, new[] { "10", "10" }, new[] { "", "" }, "", "", "");
            // With no rows added, ShowNoDataToDisplay spans one cell across the header's column
            // count, here 2.
            empty.ShowNoDataToDisplay();
            Assert.Contains("<tr><td colspan=2 style='text-align:center;'>- No data to display -</td></tr>", empty.GetHtml());
        }

        [Fact]
        public void DataGrid18FieldTypesLinksAndTooltipsFollowTheirRules()
        {
            // now is read once, so every relative date below and each expected output built from
            // it share one reference instant.
            DateTime now = DateTime.Now;
            DataTable t = new DataTable();
            foreach (string c in new[] { "Id", "At", "Qty", "Due", "Late", "Seen", "Note", "Link" })
                t.Columns.Add(c);
            // Row one holds a parseable timestamp, a number, a due date of yesterday, a late date
            // three days back and a last activity 2 h 5 min ago. Row two holds values that do not
            // parse, a future due date, a late date of today and an activity one day old.
            t.Rows.Add("7", "2026-03-05 14:07:09", "12345.6", now.AddDays(-1).ToString("yyyy-MM-dd"), now.AddDays(-3).ToString("yyyy-MM-dd"), now.AddHours(-2).AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss"), "<b>hot</b>", "https://example.org/7");
            t.Rows.Add("8", "not a date", "x", now.AddDays(2).ToString("yyyy-MM-dd"), now.ToString("yyyy-MM-dd"), now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), "<i>ok</i>", "javascript:void(0)");
            // F assigns each of the seven columns its formatter; At is listed twice so the same
            // value renders in both 12-hour and 24-hour form.
            var F = new[] { DataGrid18.FieldTypeList.DateTime12, DataGrid18.FieldTypeList.DateTime24, DataGrid18.FieldTypeList.Numeric, DataGrid18.FieldTypeList.Overdue,
                DataGrid18.FieldTypeList.OverdueWithDays, DataGrid18.FieldTypeList.LastActivity, DataGrid18.FieldTypeList.HTML };
            // The seven data columns plus two additional columns make nine, which sets the colspan
            // of the empty-table message. Edit opens a Small popup at /edit/ plus the row Id, and
            // Site takes its link from the row's Link column.
            var cols = new DataGrid18.ColumnCollection
            {
                Caption = new[] { "At", "At24", "Qty", "Due", "Late", "Seen", "Note" },
                FieldName = new[] { "At", "At", "Qty", "Due", "Late", "Seen", "Note" },
                FieldType = F,
                Alignment = new[] { "left", "left", "right", "left", "left", "left", "left" },
                Width = new[] { "auto", "auto", "auto", "auto", "auto", "auto", "auto" },
                TextColor = new[] { "", "", "", "", "", "", "" },
                AdditionalColumns = new[] { new DataGrid18.AdditionalColumnsCollection { Caption = "Edit", Icon = DataGrid18.IconList.EditIcon, Text = "Edit", UrlField = "/edit/", FieldName = "Id", IsPopup = DataGrid18.PopupCollection.Small, ColAlign = "center" },
                    new DataGrid18.AdditionalColumnsCollection { Caption = "Site", Text = "Site", TextField = "Link", ColAlign = "left" } }
            };
            // A column with its own Url links there. The others fall back to UrlFieldForMultiple,
            // where each ##Name## listed in FieldNameForMultiple is replaced by the row value, so
            // row one gives /orders/7/qty/12345.6.
            var urls = new DataGrid18.UrlCollection
            {
                Url = new[] { "/at page", "", "", "", "", "", "" },
                IsPopup = new[] { DataGrid18.PopupCollection.Medium, DataGrid18.PopupCollection.None, DataGrid18.PopupCollection.None, DataGrid18.PopupCollection.None, DataGrid18.PopupCollection.None, DataGrid18.PopupCollection.None, DataGrid18.PopupCollection.None },
                UrlFieldForMultiple = "/orders/##Id##/qty/##Qty##",
                FieldNameForMultiple = "Id,Qty",
                Icons = new[] { DataGrid18.IconList.None, DataGrid18.IconList.Success, DataGrid18.IconList.None, DataGrid18.IconList.None, DataGrid18.IconList.None, DataGrid18.IconList.None, DataGrid18.IconList.None },
                IconDesc = new[] { null, new DataGrid18.TooltipColList { TooltipCol = new[] { "Qty" } }, null, null, null, null, null }
            };

            string html = new DataGrid18().CreateTable("Lines", cols, urls, null, "", "", "", "", t, 0, 10, 1);

            // The Medium popup opens the URL in a new window 550 wide and 600 high, with the space
            // escaped as %20.
            Assert.Contains("<a onclick=javascript:window.open('/at%20page','_blank','width=550,height=600,", html);
            Assert.Contains("color:;'>05-Mar-2026 02:07:09 PM</a>", html);
            // The Success icon renders a green check whose title lists the Qty tooltip column; it
            // sits before the link.
            Assert.Contains("<i title=' Qty : 12345.6\n' class='fa fa-check' style='color:green'></i>&nbsp;<a href='/orders/7/qty/12345.6' style='text-decoration:none;color:;'>05-Mar-2026 14:07:09</a>", html);
            // Numeric rounds 12345.6 to a whole number with grouping, giving 12,346.
            Assert.Contains(">12,346</a></td>", html);
            // A due date before today shows Overdue in red; OverdueWithDays adds the day count, 3
            // here.
            Assert.Contains("<td style='text-align:left;color:red;'>&nbsp;<a href='/orders/7/qty/12345.6' style='text-decoration:none;color:red;'>Overdue</a></td>", html);
            Assert.Contains(">Overdue (3 days)</a></td>", html);
            // LastActivity prints the time elapsed as hours and minutes, and a value one day old
            // appears below as 1d.
            Assert.Contains(">2h 5m</a></td>", html);
            Assert.Contains("><b>hot</b></a></td>", html);
            // A value that does not parse as a date is shown unchanged, and a future due date
            // shows the date itself in #333.
            Assert.Contains(">not a date</a></td>", html);
            Assert.Contains("color:#333;'>" + now.AddDays(2).ToString("dd-MMM-yyyy") + "</a></td>", html);
            Assert.Contains(">1d</a></td>", html);
            // The Small popup is 500 by 300, and the second row's Id 8 completes /edit/.
            Assert.Contains("<td style='text-align:center;'><a onclick=javascript:window.open('/edit/8','_blank','width=500,height=300,", html);
            Assert.Contains("<td style='text-align:left;'><a href='https://example.org/7' style='text-decoration:none;'> Site</a></td>", html);
            Assert.Contains("<td style='text-align:left;'><a href='#' style='text-decoration:none;'> Site</a></td>", html);

            // t.Clone() copies the columns but no rows, so the grid renders the no-data row.
            var none = new DataGrid18().CreateTable("Lines", cols, urls, null, "", "", "", "", t.Clone(), 0, 10, 1);
            Assert.Contains("<tr><td colspan=9 style='text-align:center;'>- No data to display -</td></tr>", none);
        }
    }
}
