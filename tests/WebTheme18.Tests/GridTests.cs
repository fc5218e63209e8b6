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
    }
}
