/*
 * Builds a minimal MVC view context around a Customer model, fills a Table18 with a two-row orders
 * table, and prints one HTML page to standard output. The page combines the theme's tags, an info
 * bar, a text box, a drop-down, the table and a model-bound text box. The table calls run in a
 * fixed sequence: first the columns and header, then for each row an open call, cells by column
 * index and an add call, then the closing calls, and only after those GetHtml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using WebTheme18;
using WebTheme18.Helpers;

namespace Example
{
    public class Customer
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The view's IViewDataContainer, which MVC's view page would otherwise be.
    /// </summary>
    class Container : IViewDataContainer
    {
        public ViewDataDictionary ViewData { get; set; }
    }

    /// <summary>
    /// Writes one HTML page to standard output, calling the library as a Razor view would.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // The part of MVC's view engine: a view context whose ViewData holds the model.
            var model = new Customer { Name = "Asha Rao" };
            var viewData = new ViewDataDictionary<Customer>(model);
            // The response writes to TextWriter.Null, and so does the view context's Writer,
            // because each helper here returns its markup and the page reaches the console only
            // through Console.WriteLine.
            var httpContext = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null)));
            var viewContext = new ViewContext { HttpContext = httpContext, RouteData = new RouteData(), ViewData = viewData, Writer = TextWriter.Null };
            // Named Html so that the model-bound call at the end reads as it would in a Razor
            // view; typing the helper on Customer is what lets the lambda m => m.Name compile.
            var Html = new HtmlHelper<Customer>(viewContext, new Container { ViewData = viewData });

            var table = new Table18();
            table.AddCells("Orders");
            // Each of the four arrays holds one entry per column, two here, in column order; the
            // Cells calls below refer to these columns by index 0 and 1.
            table.AddHeader(new[] { "Order no.", "Amount" }, new[] { "OrderNo", "Amount" }, new[] { "120", "100" }, new[] { "left", "right" }, "", "", "");
            table.AddNewRow();
            table.Cells("SO-1001", 0, Table18.IconList.None, "");
            table.Cells("1,250.00", 1, Table18.IconList.None, "");
            table.AddRowtoTable();
            table.AddNewRow();
            table.Cells("SO-1002", 0, Table18.IconList.None, "");
            table.Cells("980.50", 1, Table18.IconList.None, "");
            table.AddRowtoTable();
            table.AddRowEnd();
            table.AddTable();

            Console.WriteLine("<!DOCTYPE html>");
            Console.WriteLine("<html><head><title>WebTheme18 example</title>");
            Console.WriteLine(Common18.LoadTheme());
            Console.WriteLine("</head><body>");
            Console.WriteLine(Infobar18.GetHTMLForSuccess("Order saved"));
            Console.WriteLine(TextBox18.GetHTMLForTextBox("City", TextBox18.Type.Text, "Madurai", "City", true));
            Console.WriteLine(DropDown18.GetHTMLForDropDown("Status", "Shipped", new List<string> { "Open", "Shipped", "Closed" }, "Status"));
            Console.WriteLine(table.GetHtml());
            Console.WriteLine(Html.Textboxfor(m => m.Name, model.Name, "Customer", TextboxLength: HtmlHelpers.Length.L));
            Console.WriteLine("</body></html>");
        }
    }
}
