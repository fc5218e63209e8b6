/*
 * Builds Google Maps widgets as HTML plus inline JavaScript from request models. Each method emits
 * a div with id ControlId, sized by MapWidth and MapHeight, then a script defining a function
 * named from ControlId, then a call handing that function to addLoadEvent; the page must supply
 * addLoadEvent and the Maps API. ControlId is spliced into JavaScript identifiers, so it must be a
 * valid identifier fragment. Static, live and route maps draw given positions, while the dynamic
 * map geocodes an address on the server, caches it in session and captures clicked points.
 */
using static Map18Model;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Mvc;
using static WebTheme18.TheMap;

namespace WebTheme18.Modules
{
    public class TheGoogleMapModule
    {
        /// <summary>
        /// Title and description end up inside info window HTML, so they are HTML-encoded first and
        /// then escaped for a single-quoted JavaScript literal; "Tom &amp; Jerry" becomes a literal
        /// that evaluates to "Tom &amp;amp; Jerry" and displays as Tom &amp; Jerry.
        /// </summary>
        private static string JsHtmlText(string value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value));
        }

        //STATICMAP For SINGLE && MULTIPLE MARKERS
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter, int MapZoom, MapType mapType)
        {
            // Exactly one position gives a map centred on MapCenter at MapZoom. Any other count
            // omits centre and zoom and instead fits a LatLngBounds around every marker; zero
            // positions leave nothing to extend it. Markers share one InfoWindow per ControlId, so
            // opening it on one marker moves it off the previous one.
            try
            {
                TagBuilder MapDiv = new TagBuilder("div");
                MapDiv.Attributes.Add("id", getStaticMapRqstMdl.ControlId);
                // Width and height are copied verbatim, so they need units: "100%" and "400px"
                // give style width:100%;height:400px;.
                MapDiv.Attributes.Add("style", "width:" + getStaticMapRqstMdl.MapWidth + ";height:" + getStaticMapRqstMdl.MapHeight + ";");

                StringBuilder result = new StringBuilder();
                result.AppendLine("<script>");
                // ControlId "map1" yields function map1fun, which the addLoadEvent call after the
                // script registers.
                result.AppendLine("function " + getStaticMapRqstMdl.ControlId + "fun() { ");

                result.AppendLine("var locations = [];");
                result.AppendLine("var multimarker = false;");

                for (int i = 0; i <= getStaticMapRqstMdl.Position.Count - 1; i++)
                {
                    // Each position becomes locations[i], indexed by the C# loop counter. ImgUrl
                    // is only JavaScript-escaped because it is used as a URL, and an empty one
                    // gives the default marker below.
                    result.AppendLine("locations[" + i + "] = { lat: " + getStaticMapRqstMdl.Position[i].Lattitude + ", lng: " + getStaticMapRqstMdl.Position[i].Longitude + ", title: '" + JsHtmlText(getStaticMapRqstMdl.Position[i].Title) + "', description: '" + JsHtmlText(getStaticMapRqstMdl.Position[i].Description) + "', icon: '" + HttpUtility.JavaScriptStringEncode(getStaticMapRqstMdl.Position[i].ImgUrl) + "' };");
                }

                if (getStaticMapRqstMdl.Position.Count == 1)
                {
                    // The MapType member name is written verbatim after google.maps.MapTypeId., so
                    // it must match a constant such as ROADMAP. map, bounds and loc have no var,
                    // so they are page globals that every map function on the page assigns.
                    result.AppendLine("map = new google.maps.Map(document.getElementById('" + getStaticMapRqstMdl.ControlId + "'), { zoom: " + MapZoom + ", center: new google.maps.LatLng(" + MapCenter.Lattitude + ", " + MapCenter.Longitude + "), mapTypeId:google.maps.MapTypeId." + mapType + "}); infowindow" + getStaticMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                }
                else
                {
                    result.AppendLine("map = new google.maps.Map(document.getElementById('" + getStaticMapRqstMdl.ControlId + "'), { mapTypeId:google.maps.MapTypeId." + mapType + "}); infowindow" + getStaticMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                    result.AppendLine("bounds = new google.maps.LatLngBounds();");
                    result.AppendLine("multimarker = true;");
                }

                result.AppendLine("  var marker" + getStaticMapRqstMdl.ControlId + ", i;");
                result.AppendLine("  for (i = 0; i < locations.length; i++)");
                result.AppendLine("  { if (locations[i].icon != '')");
                result.AppendLine("    {marker" + getStaticMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map, icon: locations[i].icon });}");
                result.AppendLine("     else {marker" + getStaticMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map });}");


                result.AppendLine("  if (multimarker == true) {");

                // Only in multi-marker mode does each marker's position widen the bounds.
                result.AppendLine("   loc = new google.maps.LatLng(marker" + getStaticMapRqstMdl.ControlId + ".position.lat(), marker" + getStaticMapRqstMdl.ControlId + ".position.lng());bounds.extend(loc);");

                result.AppendLine("  }");

                // One marker variable is reassigned on every pass. The function wrapped round the
                // click listener is invoked at once with the current marker and i, so each handler
                // keeps its own pair instead of seeing the last marker and i equal to
                // locations.length.
                result.AppendLine("    google.maps.event.addListener(marker" + getStaticMapRqstMdl.ControlId + ", 'click', (function (marker" + getStaticMapRqstMdl.ControlId + ", i) {return function () {");

                result.AppendLine("   var contentString" + getStaticMapRqstMdl.ControlId + " = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                // The window's content is always replaced, but it only opens when the title is not
                // empty.
                result.AppendLine("    infowindow" + getStaticMapRqstMdl.ControlId + ".setContent(contentString" + getStaticMapRqstMdl.ControlId + ");  if (locations[i].title != '') {infowindow" + getStaticMapRqstMdl.ControlId + ".open(map, marker" + getStaticMapRqstMdl.ControlId + ");}  } } ) (marker" + getStaticMapRqstMdl.ControlId + ", i) );");


                result.AppendLine("  }");

                result.AppendLine("  if (multimarker == true) {");
                // Fitting after the loop supplies the centre and zoom that the multi-marker
                // constructor left out.
                result.AppendLine("map.fitBounds(bounds);");
                result.AppendLine("map.panToBounds(bounds);");
                result.AppendLine("  }");

                result.AppendLine("}");

                result.AppendLine("</script>");

                result.AppendLine("<script>addLoadEvent(" + getStaticMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder MainDiv = new TagBuilder("div");
                MainDiv.InnerHtml = MapDiv.ToString() + result.ToString();

                return new MvcHtmlString(MainDiv.ToString());
            }
            catch
            {
                // Any exception, such as a null Position list, renders nothing rather than failing
                // the view; the other map methods do the same.
                return new MvcHtmlString("");
            }
        }
        //LIVEMAP
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, int MapZoom, MapType mapType)
        {
            // Only Position[0] is used, so an empty list throws and the method returns empty
            // markup. The script draws one marker, then polls ApiUrl on a timer. Each reply moves
            // the marker in numDeltas steps from its current spot to the reported point and draws
            // a straight segment between the two. All helper functions are nested in the ControlId
            // + "Mainfun" function and share its variables.
            try
            {
                TagBuilder MainDiv = new TagBuilder("div");
                TagBuilder MapDiv = new TagBuilder("div");
                MapDiv.Attributes.Add("style", "width:" + getLiveMapRqstMdl.MapWidth + ";height:" + getLiveMapRqstMdl.MapHeight + ";");
                MapDiv.Attributes.Add("id", getLiveMapRqstMdl.ControlId);

                StringBuilder result = new StringBuilder();

                // jQuery is included because the poll uses $.ajax; each live map on a page adds
                // this script tag again.
                result.AppendLine("<script src='https://ajax.googleapis.com/ajax/libs/jquery/3.3.1/jquery.min.js'></script>");
                result.AppendLine("<script>");
                result.AppendLine("function " + getLiveMapRqstMdl.ControlId + "Mainfun() {");
                // Animation state: i counts the steps of the current move, deltaLat and deltaLng
                // hold the per-step offset, and a delay of 0 runs the steps back to back through
                // setTimeout.
                result.AppendLine("var numDeltas = 100;var delay = 0;var i = 0;var deltaLat;var deltaLng;var curtlocation;var nextlat = '';var nextlng = '';var result;");
                result.AppendLine("var locations = [];");

                result.AppendLine("locations[0] = { lat: " + getLiveMapRqstMdl.Position[0].Lattitude + ", lng: " + getLiveMapRqstMdl.Position[0].Longitude + ", title: '" + JsHtmlText(getLiveMapRqstMdl.Position[0].Title) + "', description: '" + JsHtmlText(getLiveMapRqstMdl.Position[0].Description) + "', icon: '" + HttpUtility.JavaScriptStringEncode(getLiveMapRqstMdl.Position[0].ImgUrl) + "' };");

                // The call comes before the declaration below, which works because function
                // declarations are hoisted within Mainfun.
                result.AppendLine(getLiveMapRqstMdl.ControlId + "fun();");

                result.AppendLine("function " + getLiveMapRqstMdl.ControlId + "fun()");
                result.AppendLine("{ map = new google.maps.Map(document.getElementById('" + getLiveMapRqstMdl.ControlId + "'), { zoom: " + MapZoom + ", center: new google.maps.LatLng(locations[0].lat, locations[0].lng), mapTypeId:google.maps.MapTypeId." + mapType + " });");

                // Unlike the static map, the icon is passed here even when ImgUrl is empty.
                result.AppendLine("  marker" + getLiveMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[0].lat, locations[0].lng),map: map, icon:locations[0].icon });");
                // An empty Title gives the info window empty content; the window still opens on
                // click.
                if (getLiveMapRqstMdl.Position[0].Title == "")
                {
                    result.AppendLine("var contentString = '';");
                }
                else
                {
                    result.AppendLine("var contentString = '<h4>' + locations[0].title + '</h4><p>' + locations[0].description + '</p>'");
                }
                result.AppendLine("var infowindow = new google.maps.InfoWindow({content: contentString});");
                result.AppendLine("marker" + getLiveMapRqstMdl.ControlId + ".addListener('click', function() { infowindow.open(map, marker" + getLiveMapRqstMdl.ControlId + ");});");
                result.AppendLine("}");

                // Timmer is milliseconds written as raw text: empty gives a 10000 ms poll, and
                // "5000" gives setInterval(myTimer, 5000).
                if (getLiveMapRqstMdl.Timmer == "")
                {
                    result.AppendLine("setInterval(myTimer, 10000);");
                }
                else
                {
                    result.AppendLine("setInterval(myTimer, " + getLiveMapRqstMdl.Timmer + ");");
                }

                result.AppendLine("function myTimer()");
                result.AppendLine("{");

                // Snapshot of the marker's position before the request; it becomes the start of
                // the segment drawn for this poll.
                result.AppendLine("curtlocation = { lat: locations[0].lat, lng: locations[0].lng  };");

                result.AppendLine("");

              
                result.AppendLine("$.ajax({");
                result.AppendLine("type: 'GET',");
                result.AppendLine("contentType: 'application/string; charset=utf-16',");
                result.AppendLine("url: '" + getLiveMapRqstMdl.ApiUrl + "',");
                result.AppendLine("dataType: 'json',");
                result.AppendLine("success: function (response) {");
                result.AppendLine("var vale = response;");
                // With dataType json, jQuery parses the body, and split needs a string, so the
                // endpoint must return a JSON string such as "12.97,77.59"; res[0] is latitude and
                // res[1] longitude, both still strings.
                result.AppendLine("var res = vale.split(',');");
                result.AppendLine("nextlat = res[0];nextlng = res[1];");
                result.AppendLine("result = { lat: nextlat, lng: nextlng  };");
                result.AppendLine("transition(result);");
                result.AppendLine("routemake(result, curtlocation);");
                result.AppendLine("}");
                result.AppendLine("});");
                result.AppendLine("}");

                result.AppendLine("function transition(result)");
                result.AppendLine("{ i = 0;");
                // Spreads the move over numDeltas steps: from lat 10.0 to 10.5 with numDeltas 100,
                // deltaLat is 0.005; the subtraction coerces the string coordinate to a number.
                result.AppendLine("  deltaLat = (result.lat - locations[0].lat) / numDeltas;");
                result.AppendLine("  deltaLng = (result.lng - locations[0].lng) / numDeltas;");
                result.AppendLine("  moveMarker" + getLiveMapRqstMdl.ControlId + "();");
                result.AppendLine("}");

                result.AppendLine("function routemake(result, curtlocation) {");
                // A new Polyline is created on each poll, so segments from earlier polls stay on
                // the map and build up a trail.
                result.AppendLine("poly" + getLiveMapRqstMdl.ControlId + " = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                result.AppendLine("var path" + getLiveMapRqstMdl.ControlId + " = [curtlocation, result];");
                result.AppendLine("poly" + getLiveMapRqstMdl.ControlId + ".setPath(path" + getLiveMapRqstMdl.ControlId + ");");
                result.AppendLine("}");

                result.AppendLine("function moveMarker" + getLiveMapRqstMdl.ControlId + "()");
                // locations[0] is updated in place, so the next poll's snapshot starts where the
                // animation stopped. The chain reschedules itself with setTimeout and pans on each
                // rescheduled step, stopping on the call where i has reached numDeltas.
                result.AppendLine("{ locations[0].lat += deltaLat;");
                result.AppendLine("  locations[0].lng += deltaLng;");
                result.AppendLine("  var latlng = new google.maps.LatLng(locations[0].lat, locations[0].lng);");
                result.AppendLine("  marker" + getLiveMapRqstMdl.ControlId + ".setPosition(latlng);");
                result.AppendLine("  if (i != numDeltas) {i++;setTimeout(moveMarker" + getLiveMapRqstMdl.ControlId + ", delay);map.panTo(latlng);}else {}");
                result.AppendLine("}");
                result.AppendLine("};");
                result.AppendLine("</script>");

                result.AppendLine("<script>addLoadEvent(" + getLiveMapRqstMdl.ControlId + "Mainfun);</script>");
                MainDiv.InnerHtml = MapDiv.ToString() + result.ToString();

                return new MvcHtmlString(MainDiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        //ROUTEMAP
        public static MvcHtmlString GetHTMLForRouteMap(GetRouteMapRqstMdl getRouteMapRqstMdl, MapType mapType)
        {
            // Draws a marker for every position, fits the map to all of them and joins them with
            // one polyline in list order. The marker and click-handler code matches the static
            // map's multi-marker branch, except that the bounds always grow here.
            try
            {
                TagBuilder MapDiv = new TagBuilder("div");
                MapDiv.Attributes.Add("id", getRouteMapRqstMdl.ControlId);
                MapDiv.Attributes.Add("style", "width:" + getRouteMapRqstMdl.MapWidth + ";height:" + getRouteMapRqstMdl.MapHeight + ";");

                StringBuilder result = new StringBuilder();
                result.AppendLine("<script>");
                result.AppendLine("function " + getRouteMapRqstMdl.ControlId + "fun() { ");
                result.AppendLine("var locations = [];");

                for (int i = 0; i <= getRouteMapRqstMdl.Position.Count - 1; i++)
                {
                    result.AppendLine("locations[" + i + "] = { lat: " + getRouteMapRqstMdl.Position[i].Lattitude + ", lng: " + getRouteMapRqstMdl.Position[i].Longitude + ", title: '" + JsHtmlText(getRouteMapRqstMdl.Position[i].Title) + "', description: '" + JsHtmlText(getRouteMapRqstMdl.Position[i].Description) + "', icon: '" + HttpUtility.JavaScriptStringEncode(getRouteMapRqstMdl.Position[i].ImgUrl) + "' };");
                }
                result.AppendLine("map = new google.maps.Map(document.getElementById('" + getRouteMapRqstMdl.ControlId + "'), { mapTypeId:google.maps.MapTypeId." + mapType + "}); infowindow" + getRouteMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                result.AppendLine("bounds = new google.maps.LatLngBounds();");

                result.AppendLine("  var marker" + getRouteMapRqstMdl.ControlId + ", i;");
                result.AppendLine("  for (i = 0; i < locations.length; i++)");
                result.AppendLine("  { if (locations[i].icon != '')");
                result.AppendLine("    {marker" + getRouteMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map, icon: locations[i].icon });}");
                result.AppendLine("     else {marker" + getRouteMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map });}");
                result.AppendLine("   loc = new google.maps.LatLng(marker" + getRouteMapRqstMdl.ControlId + ".position.lat(), marker" + getRouteMapRqstMdl.ControlId + ".position.lng());bounds.extend(loc);");


                result.AppendLine("    google.maps.event.addListener(marker" + getRouteMapRqstMdl.ControlId + ", 'click', (function (marker" + getRouteMapRqstMdl.ControlId + ", i) {return function () {");

                result.AppendLine("   var contentString" + getRouteMapRqstMdl.ControlId + " = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                result.AppendLine("    infowindow" + getRouteMapRqstMdl.ControlId + ".setContent(contentString" + getRouteMapRqstMdl.ControlId + ");  if (locations[i].title != '') {infowindow" + getRouteMapRqstMdl.ControlId + ".open(map, marker" + getRouteMapRqstMdl.ControlId + ");}  } } ) (marker" + getRouteMapRqstMdl.ControlId + ", i) );");


                result.AppendLine("  }");
                result.AppendLine("map.fitBounds(bounds);map.panToBounds(bounds);");
                // sethistory is declared after this call but is hoisted within the enclosing fun
                // function.
                result.AppendLine("sethistory()");
                result.AppendLine("function sethistory() {");
                result.AppendLine("poly = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                result.AppendLine("var path = [];");
                // path[0] starts as the first location and the loop pushes the rest in order; the
                // location objects serve as path points through their lat and lng fields.
                result.AppendLine("path[0] = [locations[0]];");
                result.AppendLine("var i = 0;");
                result.AppendLine("if (i < locations.length - 1) {");
                result.AppendLine("for (i = 1; i <= locations.length - 1; i++) {path[0].push(locations[i]);}");
                result.AppendLine("}");
                result.AppendLine("poly.setPath(path[0]);");
                result.AppendLine("}");
                result.AppendLine("}");
                result.AppendLine("</script>");

                result.AppendLine("<script>addLoadEvent(" + getRouteMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder MainDiv = new TagBuilder("div");
                MainDiv.InnerHtml = MapDiv.ToString() + result.ToString();

                return new MvcHtmlString(MainDiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        //DYNAMICMAP
        public static MvcHtmlString GetHTMLForDynamicMap(GetDynamicMapRqstMdl1 getDynamicMapRqstMdl, GetDynamicMapRspnMdl getDynamicMapRspnMdl)
        {
            // Geocodes the address on the server and emits a ROADMAP at zoom 12 centred on the
            // result. Each click on the map drops a lettered marker and writes that point's
            // latitude and longitude into two text inputs whose ids and names come from
            // getDynamicMapRspnMdl.
            try
            {
                // Street "1 Main St", City "Springfield", State "IL" and Pincode "62701" give "1
                // Main St, Springfield, IL,62701"; UrlEncode below keeps the spaces and commas
                // intact in the query.
                string Address = (getDynamicMapRqstMdl.Street + ", " + getDynamicMapRqstMdl.City + ", " + getDynamicMapRqstMdl.State + "," + getDynamicMapRqstMdl.Pincode) ?? "";
                HttpContext context = HttpContext.Current;
                String url = "http://maps.google.com/maps/api/geocode/xml?address=" + HttpUtility.UrlEncode(Address) + "&sensor=false";
                WebRequest request = WebRequest.Create(url);
                DataSet ds = new DataSet();
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    // ReadXml infers tables from the reply's element nesting. The code takes the
                    // status from the first column of table 0, and latitude and longitude from the
                    // first two columns of table 5's first row.
                    ds.ReadXml(reader);
                }

                DataRow sdr = ds.Tables[0].Rows[0];
                string status = sdr.ItemArray.GetValue(0).ToString();
                string lat = "";
                string lng = "";
                if (status == "OK")
                {
                    DataRow dr = ds.Tables[5].Rows[0];
                    lat = dr.ItemArray.GetValue(0).ToString();
                    lng = dr.ItemArray.GetValue(1).ToString();
                    // Successful coordinates are cached per ControlId, for example under the keys
                    // respodm1, latdm1 and lngdm1 for ControlId "dm1".
                    context.Session["respo" + (getDynamicMapRqstMdl.ControlId ?? "")] = status;
                    context.Session["lat" + (getDynamicMapRqstMdl.ControlId ?? "")] = lat;
                    context.Session["lng" + (getDynamicMapRqstMdl.ControlId ?? "")] = lng;
                }
                else if (context.Session["respo" + (getDynamicMapRqstMdl.ControlId ?? "")].ToString() == "OK")
                {
                    lat = context.Session["lat" + (getDynamicMapRqstMdl.ControlId ?? "")].ToString();
                    lng = context.Session["lng" + (getDynamicMapRqstMdl.ControlId ?? "")].ToString();
                }
                TagBuilder MapDiv = new TagBuilder("div");
                MapDiv.Attributes.Add("id", getDynamicMapRqstMdl.ControlId);
                MapDiv.Attributes.Add("style", "width:" + getDynamicMapRqstMdl.MapWidth + ";height:" + getDynamicMapRqstMdl.MapHeight + ";");

                StringBuilder result = new StringBuilder();
                result.AppendLine("<script>");
                // These variables sit outside the ControlId function, so they are page globals:
                // labelIndex and k keep counting across clicks, and Route collects every clicked
                // point.
                result.AppendLine("var labels = 'ABCDEFGHIJKLMNOPQRSTUVWXYZ';var labelIndex = 0;var k = 0;var Route = []");
                result.AppendLine("var directionsService; var directionsDisplay;");
                result.AppendLine("function " + getDynamicMapRqstMdl.ControlId + "fun() { ");
                result.AppendLine("var locations = [];");

                result.AppendLine("locations[0] = { lat: " + lat + ", lng: " + lng + "};");

                result.AppendLine("map = new google.maps.Map(document.getElementById('" + getDynamicMapRqstMdl.ControlId + "'), { zoom: 12, center: new google.maps.LatLng(locations[0].lat, locations[0].lng), mapTypeId:google.maps.MapTypeId.ROADMAP}); infowindow" + getDynamicMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                // Each map click first drops a marker, then copies the point into the result
                // inputs.
                result.AppendLine("google.maps.event.addListener(map, 'click', function(event) {placeMarker(map, event.latLng, infowindow" + getDynamicMapRqstMdl.ControlId + ", locations);addLatLng(event);});");
                result.AppendLine("directionsDisplay = new google.maps.DirectionsRenderer({ map: map }); directionsService = new google.maps.DirectionsService;");

                result.AppendLine("}");

                // Labels cycle through the 26 letters via labelIndex modulo labels.length, so the
                // 27th click is labelled A again. The marker title holds "lat , lng" and is what
                // the info window shows on click.
                result.AppendLine("function placeMarker(map, location, infowindow, locations) { var infocontent;var infolat = location.lat();var infolng = location.lng();infocontent = infolat.toString() + ' , ' + infolng.toString();  var marker = new google.maps.Marker({ position: location, label: labels[labelIndex++ % labels.length], map: map, title: infocontent }); google.maps.event.addListener(marker, 'click', function() {infowindow.setContent(this.title);infowindow.open(map, this);});");
                // The loop only writes when i equals locations.length, and the i++ there ends it,
                // so its effect is appending the point to locations.
                result.AppendLine("for (i = 0; i <= locations.length; i++) { if (i == locations.length) {locations[i] = { lat: infolat, lng: infolng, title: infocontent };i++; } }");
                result.AppendLine("}");

                result.AppendLine("function addLatLng(event) {var myLatLng = event.latLng;var lat1 = myLatLng.lat();var ln1g = myLatLng.lng();Route[k] = { lat: lat1, lng: ln1g };k++;");

                // Each click overwrites both inputs, so they hold the last clicked point.
                result.AppendLine("document.getElementById('" + getDynamicMapRspnMdl.Lattitude + "').value = lat1;document.getElementById('" + getDynamicMapRspnMdl.Longitude + "').value = ln1g;}");

                result.AppendLine("</script>");

                result.AppendLine("<script>addLoadEvent(" + getDynamicMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder rslt = new TagBuilder("div");
                StringBuilder res = new StringBuilder();

                res.AppendLine("<br /><h4>Result</h4>");
                // Id and name both equal the configured string, so the script above finds each
                // input by id and a form posts it under that name; both start empty.
                res.AppendLine("<input id='" + getDynamicMapRspnMdl.Lattitude + "' name='" + getDynamicMapRspnMdl.Lattitude + "' type='text' style='width:48%;float:left;padding:5px' class='form-control' placeholder='Lattitude' value=''>");
                res.AppendLine("<input id='" + getDynamicMapRspnMdl.Longitude + "' name='" + getDynamicMapRspnMdl.Longitude + "' type='text' style='width:48%;float:right;padding:5px' class='form-control' placeholder='Longitude' value=''>");
                rslt.InnerHtml = res.ToString();
                TagBuilder MainDiv = new TagBuilder("div");
                MainDiv.InnerHtml = MapDiv.ToString() + result.ToString() + rslt.ToString();

                return new MvcHtmlString(MainDiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
    }
}
