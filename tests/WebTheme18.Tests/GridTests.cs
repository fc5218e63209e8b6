using System.Data;
using Xunit;

namespace WebTheme18.Tests
{
    public class GridTests
    {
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
            table.AddHeader(new[] { "Order", "Amount" }, new[] { "OrderNo", "Amount" }, new[] { "80", "90" }, new[] { "", "right" }, "OrderNo", "asc", "/orders");
            for (int r = 0; r < t.Rows.Count; r++)
            {
                table.AddNewRow();
                table.Cells(t.Rows[r]["OrderNo"].ToString(), 0, Table18.IconList.TagIcon, "/orders/" + r, "blue", "data-id", r.ToString(), t.Rows[r], r,
                    new Table18.TooltipColList { TooltipCol = new[] { "Customer", "Missing" } });
                table.Cells(t.Rows[r]["Amount"].ToString(), 1, Table18.IconList.None, "");
                table.AddRowtoTable();
            }
            table.AddFooter(new Table18.FooterCollection { col = new[] { "1" }, value = new[] { "2230.5" } });
            table.AddRowEnd();
            table.AddPageBar(25, 10, 2, "/orders/OrderNo/asc");
            table.AddTable();
            string html = table.GetHtml();

            Assert.Contains("<th style=\"width:80px;\"><a href='/orders/OrderNo/desc/1' style='text-decoration:none;color: inherit;'>Order <i class='fa fa-angle-up'></i></a></th>", html);
            Assert.Contains("<th style=\"width:90px;\"><a href='/orders/Amount/asc/1' style='text-decoration:none;color: inherit;'>Amount</a></th>", html);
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
            var cols = new DataGrid18.ColumnCollection
            {
                Caption = new[] { "Order", "Amount", "Due", "Share" },
                FieldName = new[] { "OrderNo", "Amount", "Due", "Share" },
                FieldType = new[] { DataGrid18.FieldTypeList.AlphaNumeric, DataGrid18.FieldTypeList.CurrencyINR, DataGrid18.FieldTypeList.SmallDate, DataGrid18.FieldTypeList.Percentage },
                Alignment = new[] { "left", "right", "center", "right" },
                Width = new[] { "80", "auto", "90", "60" },
                TextColor = new[] { "#333", "#333", "#333", "green" }
            };
            var urls = new DataGrid18.UrlCollection { Url = new[] { "", "", "", "" }, Icons = new DataGrid18.IconList[4] };

            string html = new DataGrid18().CreateTable("Orders", cols, urls, null, "Due", "asc", "/orders", "", t, 2, 10, 1);

            Assert.Contains("<th style='width:80px'><a href='/orders/OrderNo/asc/1'>Order</a></th><th style=''>", html);
            Assert.Contains("<a href='/orders/Due/desc/1'>Due <i class='fa-angle-up fa'></i></a>", html);
            Assert.Contains("<td style='text-align:left;color:#333;'>&nbsp;SO-1</td><td style='text-align:right;color:#333;'>&nbsp;1,250.50</td>"
                + "<td style='text-align:center;color:#333;'>&nbsp;05-Mar-2026</td><td style='text-align:right;color:green;'>&nbsp;12.5 %</td></tr>", html);
            Assert.Contains("<td style='text-align:center;color:#333;'>&nbsp;01-Apr-2026</td><td style='text-align:right;color:green;'>&nbsp;80 %</td></tr></tbody>", html);
            Assert.Contains("Showing 1 to 2 of 2 entries", html);
            Assert.EndsWith("</table></div></div>", html);
        }
    }
}
