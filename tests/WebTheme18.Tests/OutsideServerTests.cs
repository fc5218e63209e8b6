/*
 * Drives theme renderers that fetch script templates over WebRequest or geocode an address while
 * they build markup, and checks the markup they return. Each test instance starts StubServer and
 * routes the combobox script address through Unreachable. Unreachable passes requests on to
 * StubServer unless its thread-static On flag is set, in which case the fetch fails. The map tests
 * compare the coordinates expected for a resolvable address against a different pair expected for
 * an unmatched city. The last test runs TheMap inside a hand-built HttpContext with an in-process
 * session, so that an earlier answer can be reused. Tests that set On or HttpContext.Current reset
 * them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Web;
using System.Web.SessionState;
using WebTheme18.Stubs;
using Xunit;
using static Map18Model;

namespace WebTheme18.Tests
{
    /// <summary>
    /// The jobs that fetch from the theme's script server or geocode while they render, with the
    /// stand-ins in stubs/ plugged in as a host would.
    /// </summary>
    public class OutsideServerTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. RegisterPrefix
        /// returns false rather than throwing when the prefix is already registered, so only the
        /// first registration takes effect and the repeats do no harm.
        /// </summary>
        public OutsideServerTests()
        {
            StubServer.Start();
            // The exact script address is registered as the prefix, so only requests for that
            // address go through Unreachable; other addresses keep their existing creators.
            WebRequest.RegisterPrefix("https://theme.portal.example/WebTheme18/assets/js/comboid.js", new Unreachable());
        }

        [Fact]
        public void iComboboxRptTiesTheFetchedScriptToItsSelect()
        {
            // The trailing true asks for a select that submits on change. With the script
            // reachable, the output also carries the combobox initialiser bound to the select's
            // id.
            string html = iCombobox.GetComboRpt("Region", "South", new List<string> { "North", "South" }, "Region", true).ToString();
            Assert.Contains("<label class=\"filter-col\" style=\"margin-right:0;\">Region: </label>", html);
            Assert.Contains("<select class=\"form-control pointer\" id=\"Region\" name=\"Region\" onchange=\"this.form.submit();\">", html);
            Assert.Contains("<option value='South' selected='selected'>South</option>", html);
            Assert.Contains("$('#Region').combobox();", html);
            // Guards against one specific string appearing anywhere in the rendered markup.
            Assert.DoesNotContain("Malini", html);

            // Only the current thread sees this flag, so tests running in parallel on other
            // threads keep fetching normally. The call below omits the trailing argument, so its
            // select also renders without the onchange handler.
            Unreachable.On = true;
            try
            {
                string plain = iCombobox.GetComboRpt("Region", "South", new List<string> { "North", "South" }, "Region").ToString();
                Assert.Contains("<select class=\"form-control pointer\" id=\"Region\" name=\"Region\">", plain);
                // With the fetch failing, the renderer still returns the select but leaves out the
                // combobox initialiser.
                Assert.DoesNotContain("combobox()", plain);
            }
            finally
            {
                // Reset in finally because a thread-static value stays on the thread and would
                // make later tests on that thread fail their fetch.
                Unreachable.On = false;
            }
        }

        /// <summary>
        /// Makes the theme server's comboid.js unreachable for the calling thread while On is set.
        /// </summary>
        class Unreachable : IWebRequestCreate
        {
            [ThreadStatic]
            internal static bool On;

            public WebRequest Create(Uri uri)
            {
                // When On is set, the request is pointed at a file under a temp folder named
                // no-such-dir, which the test counts on being absent so the read fails. Otherwise
                // a new StubServer creates the request for the original address.
                return On ? WebRequest.CreateDefault(new Uri(Path.Combine(Path.GetTempPath(), "no-such-dir", "comboid.js"))) : new StubServer().Create(uri);
            }
        }

        [Fact]
        public void TableEdit18WritesThisTablesIdsIntoEveryFetchedScript()
        {
            // Null Data still yields one empty row with index 0, which the input assertion below
            // relies on.
            var model = new TableEdit18.GetHtmlRqstMdl { ControlId = "Lines", TableId = "tbl3", Data = null };
            // Columns are indexed by position: Item is 0, Qty 1, Unit 2 and Rate 3. Autocomplete
            // function names take the table id plus that index, so Item gives tbl3MyFunction0 and
            // Unit gives tbl3MyFunction2.
            model.Columns.Add(new TableEdit18.Column { Caption = "Item", Id = "Item", AutoCompleteUrl = "/items/search", MinLength = 2, Width = 60 });
            model.Columns.Add(new TableEdit18.Column { Caption = "Qty", Id = "Qty", Type = TableEdit18.TypeList.Number, Width = 20 });
            model.Columns.Add(new TableEdit18.Column { Caption = "Unit", Id = "Unit", AutoCompleteUrl = "/units/search", MinLength = 1, Width = 10 });
            model.Columns.Add(new TableEdit18.Column { Caption = "Rate", Id = "Rate", PostbackUrl = "/rates/find", PostEventColumnIds = "Rate", Width = 10 });

            string html = TableEdit18.GetHtml(model).ToString();

            // Input names combine ControlId, the row index and the column id, and onkeyup calls
            // the table-specific function with the row index.
            Assert.Contains("<input class='form-control inp' id='Lines[0].Item' name='Lines[0].Item' type='text' value='' onkeyup='tbl3MyFunction0(0)'>", html);
            Assert.Contains("$('#addNewtbl3').click(function (e) {", html);
            Assert.Contains("var selectdr = $(this).find('select');", html);
            // The add-row script renumbers the copied inputs to the next index and rewires their
            // onkeyup to the matching function.
            Assert.Contains("if ($(this).attr('name') === \"Lines[\" + (parseInt(suffix) + 1) + \"].Item\") {$(this).attr('onkeyup', 'tbl3MyFunction0(' + (parseInt(suffix) + 1) + ')'); }", html);
            Assert.Contains("if ($(this)[0].type == 'text') { $(this)[0].value = ''; }", html);
            Assert.Contains("$('.newcombo').scombobox({inputclass: 'width-150', fullMatch: true, disable: ''});", html);
            Assert.Contains("var $tableBody1 = $(\"#tbl3\");var rcl = $tableBody1[0].rows.length;if (rcl != 2) {trow.remove();}", html);
            Assert.Contains("var itemIndex = -1;$('#tbl3 tr').each(function () {var this_row = $(this);this_row.find('[name$=\".Item\"]').attr('name', 'Lines[' + itemIndex + '].Item');", html);
            // Line ends are made "\n" first because the fetched function body spans several lines.
            // minLength carries the column's MinLength of 2.
            Assert.Contains("function tbl3MyFunction0(index) {\n    $(\"[name = 'Lines[\" + index + \"].Item']\").autocomplete({\n        minLength: 2,", html.Replace("\r\n", "\n"));
            Assert.Contains("url: '/items/search',", html);
            Assert.Contains("data: { Item: request.term },", html);
            // None of these template markers may survive; each must have been replaced with this
            // table's ids, URLs or settings.
            foreach (string marker in new[] { "#dataTable", "//rowindexhook", "//Attrhook", "ControlId", "EntryUrl", "#MinLength#", "ColId" })
                Assert.DoesNotContain(marker, html);
            Assert.Contains("<div class='pull-right'><a href='#' id='addNewtbl3'>", html);
            Assert.Contains("function tbl3MyFunction2(index) {", html);
            Assert.Contains("url: '/units/search',", html);
            // Rate has a PostbackUrl, so it gets a POST function to that URL instead of an
            // autocomplete function.
            Assert.Contains("function MyAutoPostFunction33(e,index) {  $.ajax({url: '/rates/find',type: 'POST',dataType: 'json',data: {  },", html);
        }

        [Fact]
        public void Map18AddressMapsGeocodeOrFallBack()
        {
            // ControlId is appended to the script variable names, giving locationsshop and
            // lat1shop below.
            var known = new GetDynamicMapRqstMdl1 { ControlId = "shop", Street = "12 West Masi St", City = "Madurai", State = "Tamil Nadu", Pincode = "625001" };
            var unknown = new GetDynamicMapRqstMdl1 { ControlId = "shop", City = "Atlantis" };
            var answer = new GetDynamicMapRspnMdl { Lattitude = "ShopLat", Longitude = "ShopLng" };

            string found = Map18.GetHTMLForDynamicMap(known, answer).ToString();
            string fallback = Map18.GetHTMLForDynamicMap(unknown, answer).ToString();

            // The full address must produce this geocoded pair, while the lone unmatched city gets
            // the different pair checked below.
            Assert.Contains("locationsshop[0] = { lat: Number('9.9252007'), lng: Number('78.1197754')};", found);
            Assert.Contains("document.getElementById('ShopLat').value = lat1shop;", found);
            Assert.Contains("<input id='ShopLng' name='ShopLng' type='text'", found);
            Assert.Contains("locationsshop[0] = { lat: Number('11.1753267'), lng: Number('78.1643578')};", fallback);
        }

        [Fact]
        public void Map18DynamicMap3GeocodesOnlyWithoutALatitude()
        {
            var answer = new GetDynamicMap3RspnMdl { Lattitude = "Lat", Longitude = "Lng" };
            // Without Lattitude the city is geocoded and only the map centre is checked. With both
            // values given, they are used as they are for both centre and marker.
            string geocoded = Map18.GetHTMLForDynamicMap3(new GetDynamicMap3RqstMdl { ControlId = "site", City = "Chennai" }, answer).ToString();
            string given = Map18.GetHTMLForDynamicMap3(new GetDynamicMap3RqstMdl { ControlId = "site", City = "Chennai", Lattitude = "13.1", Longitude = "80.3" }, answer).ToString();

            Assert.Contains("center: new google.maps.LatLng(Number('13.0826802'), Number('80.2707184'))", geocoded);
            Assert.Contains("center: new google.maps.LatLng(Number('13.1'), Number('80.3'))", given);
            Assert.Contains("position: new google.maps.LatLng(Number('13.1'), Number('80.3'))", given);
        }

        [Fact]
        public void TheMapDynamicMapKeepsTheLastGoodAnswerInTheSession()
        {
            // The host's part: the web configuration that DataSet.ReadXml reaches under a request.
            AppDomain.CurrentDomain.SetData(".appPath", Directory.GetCurrentDirectory());
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appDomain", "*");
            // A bare HttpContext with an in-process session container, whose timeout is 20, gives
            // TheMap a Session to store its answer in.
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s1", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Setting Current lets the renderer find this session. It is cleared in finally so
            // later tests on the thread see no request.
            HttpContext.Current = context;
            try
            {
                var answer = new GetDynamicMapRspnMdl { Lattitude = "Lat", Longitude = "Lng" };
                string found = TheMap.GetHTMLForDynamicMap(new GetDynamicMapRqstMdl1 { ControlId = "depot", City = "Coimbatore" }, answer).ToString();
                string kept = TheMap.GetHTMLForDynamicMap(new GetDynamicMapRqstMdl1 { ControlId = "depot", City = "Atlantis" }, answer).ToString();

                Assert.Contains("locations[0] = { lat: 11.0168445, lng: 76.9558321};", found);
                // The successful geocode is saved under "lat" plus ControlId. The second call uses
                // the same control id with a city that does not resolve, so it reuses the saved
                // pair.
                Assert.Equal("11.0168445", context.Session["latdepot"]);
                Assert.Contains("locations[0] = { lat: 11.0168445, lng: 76.9558321};", kept);
                Assert.Contains("<input id='Lat' name='Lat' type='text'", kept);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
