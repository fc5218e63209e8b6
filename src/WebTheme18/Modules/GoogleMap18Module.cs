/*
 * Builds HTML fragments hosting Google Maps JavaScript maps: each public method emits a div whose
 * id is the request's ControlId and whose size comes from MapWidth and MapHeight, then inline
 * script whose setup function is queued with addLoadEvent to run after page load. Positions become
 * a JavaScript locations array via JsText, plus HtmlText where they reach info-window markup. Live
 * variants poll an API URL on a timer and animate a marker to each returned point. Dynamic
 * variants write clicked coordinates into generated inputs, two of them geocoding an address
 * first. All methods but GetHTMLForDynamicMap2 return an empty MvcHtmlString when anything throws.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using static Map18Model;
using System.Net;
using System.Web.UI.WebControls;

using System.Xml;
using System.Data;
using System.IO;
namespace WebTheme18.Modules
{
    /// <summary>
    /// Holds no state of its own; every method is static and returns a self-contained fragment, so
    /// calls can be made in any order and any number of times per page, subject to the page-level
    /// script globals noted below.
    /// </summary>
    class GoogleMap18Module
    {
        private static string JsText(object value)
        {
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Converts the value to text and HTML-encodes it, so "&lt;b&gt;" becomes
        /// "&amp;lt;b&amp;gt;" and a single quote becomes an entity; used for titles and
        /// descriptions that are later concatenated into info-window HTML, and for ids and names
        /// placed inside single-quoted attributes.
        /// </summary>
        private static string HtmlText(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        #region GetHTMLForStaticMap
        /// <summary>
        /// Plots every request position as a clickable marker; with exactly one position the view
        /// comes from the MapCenter and MapZoom arguments, otherwise the view is fitted to the
        /// bounds of all markers.
        /// </summary>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, Map18.PositionMdl MapCenter, int MapZoom, Map18.MapType mapType)
        {
            try
            {
                TagBuilder div = new TagBuilder("div");
                // The id must match the getElementById call in the script below, which is why both
                // use the same ControlId.
                div.Attributes.Add("id", getStaticMapRqstMdl.ControlId);
                // Width and height are concatenated as given into CSS, so they must carry their
                // own units, for example "100%" and "400px"; a bare number would produce an
                // invalid style value.
                div.Attributes.Add("style", "width:" + getStaticMapRqstMdl.MapWidth + ";height:" + getStaticMapRqstMdl.MapHeight + ";");
                StringBuilder scrptstr = new StringBuilder();
                scrptstr.AppendLine("<script>");
                scrptstr.AppendLine("function " + getStaticMapRqstMdl.ControlId + "fun() { ");
                scrptstr.AppendLine("var locations = [];");
                scrptstr.AppendLine("var multimarker = false;");
                // Emits one locations entry per position. Latitude and longitude are written as
                // quoted strings wrapped in Number(), so text that is not numeric becomes NaN in
                // the browser rather than a script syntax error.
                for (int j = 0; j <= getStaticMapRqstMdl.Position.Count - 1; j++)
                {
                    scrptstr.AppendLine("locations[" + j + "] = { lat: Number('" + JsText(getStaticMapRqstMdl.Position[j].Lattitude) + "'), lng: Number('" + JsText(getStaticMapRqstMdl.Position[j].Longitude) + "'), title: '" + JsText(HtmlText(getStaticMapRqstMdl.Position[j].Title)) + "', description: '" + JsText(HtmlText(getStaticMapRqstMdl.Position[j].Description)) + "', icon: '" + JsText(getStaticMapRqstMdl.Position[j].ImgUrl) + "' };");
                }

                // Only a count of exactly one uses the fixed center and zoom; zero positions, like
                // two or more, take the bounds-fitting branch.
                if (getStaticMapRqstMdl.Position.Count == 1)
                {
                    // The mapType enum value is written as its name after google.maps.MapTypeId.,
                    // so enum member names must match the API's constant names such as ROADMAP.
                    // map is assigned without var, making it a page-level global shared with other
                    // maps these methods emit.
                    scrptstr.AppendLine("map = new google.maps.Map(document.getElementById('" + getStaticMapRqstMdl.ControlId + "'), { zoom: " + MapZoom + ", center: new google.maps.LatLng(Number('" + JsText(MapCenter.Lattitude) + "'), Number('" + JsText(MapCenter.Longitude) + "')), mapTypeId:google.maps.MapTypeId." + mapType + "}); infowindow" + getStaticMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                }
                else
                {
                    // No zoom or center is given here because fitBounds at the end of the script
                    // sets the view from the markers.
                    scrptstr.AppendLine("map = new google.maps.Map(document.getElementById('" + getStaticMapRqstMdl.ControlId + "'), { mapTypeId:google.maps.MapTypeId." + mapType + "}); infowindow" + getStaticMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                    scrptstr.AppendLine("bounds = new google.maps.LatLngBounds();");
                    // Lets the browser-side loop and tail know, without re-counting, that bounds
                    // exist and must be extended and fitted.
                    scrptstr.AppendLine("multimarker = true;");
                }
                // One marker variable is reused on every pass of the loop; the click handler below
                // captures each marker through its own closure.
                scrptstr.AppendLine("  var marker" + getStaticMapRqstMdl.ControlId + ", i;");
                scrptstr.AppendLine("  for (i = 0; i < locations.length; i++)");
                // An empty icon URL falls back to the API's default marker image instead of
                // passing an empty icon.
                scrptstr.AppendLine("  { if (locations[i].icon != '')");
                scrptstr.AppendLine("    {marker" + getStaticMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map, icon: locations[i].icon });}");
                scrptstr.AppendLine("     else {marker" + getStaticMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map });}");
                scrptstr.AppendLine("  if (multimarker == true) {");
                // Each marker's position is added to the bounds only in the multi-marker case,
                // since bounds is created only in that branch.
                scrptstr.AppendLine("   loc = new google.maps.LatLng(marker" + getStaticMapRqstMdl.ControlId + ".position.lat(), marker" + getStaticMapRqstMdl.ControlId + ".position.lng());bounds.extend(loc);");
                scrptstr.AppendLine("  }");
                // The immediately invoked function binds the current marker and index, so each
                // click opens the window for its own point instead of the values left after the
                // loop ends.
                scrptstr.AppendLine("    google.maps.event.addListener(marker" + getStaticMapRqstMdl.ControlId + ", 'click', (function (marker" + getStaticMapRqstMdl.ControlId + ", i) {return function () {");
                scrptstr.AppendLine("   var contentString" + getStaticMapRqstMdl.ControlId + " = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                // All markers share one info window per map; content is always set, but the window
                // opens only when the point has a non-empty title, so untitled markers stay silent
                // on click.
                scrptstr.AppendLine("    infowindow" + getStaticMapRqstMdl.ControlId + ".setContent(contentString" + getStaticMapRqstMdl.ControlId + ");  if (locations[i].title != '') {infowindow" + getStaticMapRqstMdl.ControlId + ".open(map, marker" + getStaticMapRqstMdl.ControlId + ");}  } } ) (marker" + getStaticMapRqstMdl.ControlId + ", i) );");
                scrptstr.AppendLine("  }");
                scrptstr.AppendLine("  if (multimarker == true) {");
                // fitBounds picks a zoom and center covering every marker; panToBounds then nudges
                // the view so the bounds are in sight.
                scrptstr.AppendLine("map.fitBounds(bounds);");
                scrptstr.AppendLine("map.panToBounds(bounds);");
                scrptstr.AppendLine("  }");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("</script>");
                // Runs the setup only after the page has loaded, when the div and the Maps API
                // exist; addLoadEvent is not defined in this fragment, so the page must supply it.
                scrptstr.AppendLine("<script>addLoadEvent(" + getStaticMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder html = new TagBuilder("div");
                // InnerHtml takes the markup as raw text, so the div and script tags are nested
                // unchanged inside the outer div.
                html.InnerHtml = div.ToString() + scrptstr.ToString();
                return new MvcHtmlString(html.ToString());
            }
            catch
            {
                // Any exception while building, such as a null Position list, yields an empty
                // fragment, so the view shows nothing rather than failing.
                return new MvcHtmlString("");
            }
        }
        #endregion
        #region GetHTMLForLiveMap
        /// <summary>
        /// Shows one marker at the first position and, on a timer, fetches a new coordinate from
        /// ApiUrl, slides the marker there in small steps and draws a line segment from the
        /// previous spot.
        /// </summary>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, int MapZoom, Map18.MapType mapType)
        {
            try
            {
                TagBuilder Maindiv = new TagBuilder("div");
                TagBuilder div = new TagBuilder("div");
                div.Attributes.Add("style", "width:" + getLiveMapRqstMdl.MapWidth + ";height:" + getLiveMapRqstMdl.MapHeight + ";");
                div.Attributes.Add("id", getLiveMapRqstMdl.ControlId);
                StringBuilder scrptstr = new StringBuilder();
                // jQuery is loaded for the $.ajax call in myTimer, and it is emitted again on
                // every call of this method.
                scrptstr.AppendLine("<script src='https://ajax.googleapis.com/ajax/libs/jquery/3.3.1/jquery.min.js'></script>");
                scrptstr.AppendLine("<script>");
                // Everything below is nested inside ControlId + "Mainfun", so the counters,
                // locations and helper functions are local to one map instance and two live maps
                // do not share them.
                scrptstr.AppendLine("function " + getLiveMapRqstMdl.ControlId + "Mainfun() {");
                // numDeltas sets the animation to 100 steps per move and delay sets zero
                // milliseconds between steps; i counts steps and curtlocation holds the start
                // point of each trail segment.
                scrptstr.AppendLine("var numDeltas = 100;var delay = 0;var i = 0;var deltaLat;var deltaLng;var curtlocation;var nextlat = '';var nextlng = '';var result;");
                scrptstr.AppendLine("var locations = [];");
                // Only the first position is used; any later entries are ignored, and an empty
                // list throws here and produces the empty fragment.
                scrptstr.AppendLine("locations[0] = { lat: Number('" + JsText(getLiveMapRqstMdl.Position[0].Lattitude) + "'), lng: Number('" + JsText(getLiveMapRqstMdl.Position[0].Longitude) + "'), title: '" + JsText(HtmlText(getLiveMapRqstMdl.Position[0].Title)) + "', description: '" + JsText(HtmlText(getLiveMapRqstMdl.Position[0].Description)) + "', icon: '" + JsText(getLiveMapRqstMdl.Position[0].ImgUrl) + "' };");
                // Called before its declaration on the next line; this works because function
                // declarations are hoisted to the top of Mainfun.
                scrptstr.AppendLine(getLiveMapRqstMdl.ControlId + "fun();");
                scrptstr.AppendLine("function " + getLiveMapRqstMdl.ControlId + "fun()");
                scrptstr.AppendLine("{ map = new google.maps.Map(document.getElementById('" + getLiveMapRqstMdl.ControlId + "'), { zoom: " + MapZoom + ", center: new google.maps.LatLng(locations[0].lat, locations[0].lng), mapTypeId:google.maps.MapTypeId." + mapType + " });");
                scrptstr.AppendLine("  marker" + getLiveMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[0].lat, locations[0].lng),map: map, icon:locations[0].icon });");
                // Decided on the server: an empty Title yields empty info-window content, while
                // any other value uses the title and description markup.
                if (getLiveMapRqstMdl.Position[0].Title == "")
                {
                    scrptstr.AppendLine("var contentString = '';");
                }
                else
                {
                    scrptstr.AppendLine("var contentString = '<h4>' + locations[0].title + '</h4><p>' + locations[0].description + '</p>'");
                }
                scrptstr.AppendLine("var infowindow = new google.maps.InfoWindow({content: contentString});");
                // The window opens on click whatever its content, unlike the static map, which
                // checks the title in the browser.
                scrptstr.AppendLine("marker" + getLiveMapRqstMdl.ControlId + ".addListener('click', function() { infowindow.open(map, marker" + getLiveMapRqstMdl.ControlId + ");});");
                scrptstr.AppendLine("}");
                // An empty Timmer polls every 10000 ms (10 s); otherwise its text is used as
                // milliseconds, so "5000" polls every 5 s.
                if (getLiveMapRqstMdl.Timmer == "")
                {
                    scrptstr.AppendLine("setInterval(myTimer, 10000);");
                }
                else
                {
                    scrptstr.AppendLine("setInterval(myTimer, Number('" + JsText(getLiveMapRqstMdl.Timmer) + "'));");
                }
                scrptstr.AppendLine("function myTimer()");
                scrptstr.AppendLine("{");
                // Captures the marker's position before the request, so the trail segment drawn
                // after the response starts where the marker stood.
                scrptstr.AppendLine("curtlocation = { lat: locations[0].lat, lng: locations[0].lng  };");
                scrptstr.AppendLine("");
                // Each tick sends a GET to ApiUrl and expects a JSON string holding "lat,lng".
                scrptstr.AppendLine("$.ajax({");
                scrptstr.AppendLine("type: 'GET',");
                scrptstr.AppendLine("contentType: 'application/string; charset=utf-16',");
                scrptstr.AppendLine("url: '" + JsText(getLiveMapRqstMdl.ApiUrl) + "',");
                scrptstr.AppendLine("dataType: 'json',");
                scrptstr.AppendLine("success: function (response) {");
                scrptstr.AppendLine("var vale = response;");
                // A response of "12.5,78.1" splits into the strings "12.5" and "78.1"; they stay
                // strings, and the subtraction in transition converts them to numbers.
                scrptstr.AppendLine("var res = vale.split(',');");
                scrptstr.AppendLine("nextlat = res[0];nextlng = res[1];");
                scrptstr.AppendLine("result = { lat: nextlat, lng: nextlng  };");
                // Starts the animation toward the new point, then routemake draws the straight
                // segment from the old position to it.
                scrptstr.AppendLine("transition(result);");
                scrptstr.AppendLine("routemake(result, curtlocation);");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("});");
                scrptstr.AppendLine("}");
                // Resets the step counter and divides the distance into equal parts; moving from
                // lat 10 to 11 gives deltaLat = 1 / 100 = 0.01 per step.
                scrptstr.AppendLine("function transition(result)");
                scrptstr.AppendLine("{ i = 0;");
                scrptstr.AppendLine("  deltaLat = (result.lat - locations[0].lat) / numDeltas;");
                scrptstr.AppendLine("  deltaLng = (result.lng - locations[0].lng) / numDeltas;");
                scrptstr.AppendLine("  moveMarker" + getLiveMapRqstMdl.ControlId + "();");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("function routemake(result, curtlocation) {");
                // A new polyline is created on every tick and never removed, so the trail builds
                // up as separate segments.
                scrptstr.AppendLine("poly" + getLiveMapRqstMdl.ControlId + " = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                scrptstr.AppendLine("var path" + getLiveMapRqstMdl.ControlId + " = [curtlocation, result];");
                scrptstr.AppendLine("poly" + getLiveMapRqstMdl.ControlId + ".setPath(path" + getLiveMapRqstMdl.ControlId + ");");
                scrptstr.AppendLine("}");
                // Each call adds one delta to the stored position, moves the marker and pans the
                // map, then schedules itself again until i equals numDeltas.
                scrptstr.AppendLine("function moveMarker" + getLiveMapRqstMdl.ControlId + "()");
                scrptstr.AppendLine("{ locations[0].lat += deltaLat;");
                scrptstr.AppendLine("  locations[0].lng += deltaLng;");
                scrptstr.AppendLine("  var latlng = new google.maps.LatLng(locations[0].lat, locations[0].lng);");
                scrptstr.AppendLine("  marker" + getLiveMapRqstMdl.ControlId + ".setPosition(latlng);");
                scrptstr.AppendLine("  if (i != numDeltas) {i++;setTimeout(moveMarker" + getLiveMapRqstMdl.ControlId + ", delay);map.panTo(latlng);}else {}");
                scrptstr.AppendLine("}");
                // Closes Mainfun; the trailing semicolon is only an empty statement.
                scrptstr.AppendLine("};");
                scrptstr.AppendLine("</script>");
                // Queues Mainfun to run after page load, which builds the map and starts the
                // timer.
                scrptstr.AppendLine("<script>addLoadEvent(" + getLiveMapRqstMdl.ControlId + "Mainfun);</script>");
                Maindiv.InnerHtml = div.ToString() + scrptstr.ToString();
                return new MvcHtmlString(Maindiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        #endregion
        #region GetHTMLForLiveMapWithOriginandDestination
        /// <summary>
        /// Plots positions from index 1 onward as fixed markers, draws a walking route from
        /// position 1 to position 2, and animates a live marker for position 0 from API polling;
        /// the route reads locations[1] and locations[2], so at least three positions are expected.
        /// </summary>
        public static MvcHtmlString GetHTMLForLiveMapWithOriginandDestination(GetLiveMapRqstMdl getLiveMapRqstMdl, Map18.MapType mapType)
        {
            try
            {
                TagBuilder Maindiv = new TagBuilder("div");
                TagBuilder div = new TagBuilder("div");
                div.Attributes.Add("style", "width:" + getLiveMapRqstMdl.MapWidth + ";height:" + getLiveMapRqstMdl.MapHeight + ";");
                div.Attributes.Add("id", getLiveMapRqstMdl.ControlId);
                StringBuilder scrptstr = new StringBuilder();
                scrptstr.AppendLine("<script src='https://ajax.googleapis.com/ajax/libs/jquery/3.3.1/jquery.min.js'></script>");
                scrptstr.AppendLine("<script>");
                scrptstr.AppendLine("function " + getLiveMapRqstMdl.ControlId + "Mainfun() {");
                // As in the live map, these are local to Mainfun, but map, marker, infowindow1 and
                // marker1 below are assigned without var and so are page-level globals.
                scrptstr.AppendLine("var numDeltas = 100; var delay = 0; var i = 0; var deltaLat; var deltaLng; var curtlocation; var nextlat = ''; var nextlng = ''; var result;var locations = []; var directionsService; var directionsDisplay;");
                // Every position is emitted here, including index 0, which the setup code treats
                // separately as the moving marker.
                for (int j = 0; j <= getLiveMapRqstMdl.Position.Count - 1; j++)
                {
                    scrptstr.AppendLine("locations[" + j + "] = { lat: Number('" + JsText(getLiveMapRqstMdl.Position[j].Lattitude) + "'), lng: Number('" + JsText(getLiveMapRqstMdl.Position[j].Longitude) + "'), title: '" + JsText(HtmlText(getLiveMapRqstMdl.Position[j].Title)) + "', description: '" + JsText(HtmlText(getLiveMapRqstMdl.Position[j].Description)) + "', icon: '" + JsText(getLiveMapRqstMdl.Position[j].ImgUrl) + "' };");
                }
                // Mapfun is called before its declaration, relying on function hoisting within
                // Mainfun.
                scrptstr.AppendLine("Mapfun();");
                scrptstr.AppendLine("function Mapfun()");
                scrptstr.AppendLine("{");
                // No zoom or center is given; fitBounds after the loop sets the view from the
                // fixed markers.
                scrptstr.AppendLine("map = new google.maps.Map(document.getElementById('" + getLiveMapRqstMdl.ControlId + "'), { mapTypeId: google.maps.MapTypeId." + mapType + " }); infowindow1 = new google.maps.InfoWindow();");
                scrptstr.AppendLine("bounds = new google.maps.LatLngBounds();");
                // Starts at 1, so the moving marker at index 0 does not widen the bounds; it gets
                // its own marker after the loop.
                scrptstr.AppendLine("for (i = 1; i < locations.length; i++)");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("if (locations[i].icon != '')");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("marker1 = new google.maps.Marker({ position: new google.maps.LatLng(locations[i].lat, locations[i].lng), map: map, icon: locations[i].icon });");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("else");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("marker1 = new google.maps.Marker({ position: new google.maps.LatLng(locations[i].lat, locations[i].lng), map: map });");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("loc = new google.maps.LatLng(marker1.position.lat(), marker1.position.lng()); bounds.extend(loc);");
                // The immediately invoked function pins each marker and index so its click shows
                // its own title and description.
                scrptstr.AppendLine("google.maps.event.addListener(marker1, 'click', (function (marker1, i)");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("return function ()");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("var contentstring1 = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                scrptstr.AppendLine("infowindow1.setContent(contentstring1); if (locations[i].title != '')");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("infowindow1.open(map, marker1);");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("})(marker1, i));");
                // The renderer and service are created again on every pass of the loop, and the
                // route request uses the last pair; suppressMarkers keeps the route from adding
                // its own markers over the ones placed here.
                scrptstr.AppendLine("directionsDisplay = new google.maps.DirectionsRenderer({ map: map, suppressMarkers: true }); directionsService = new google.maps.DirectionsService;");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("map.fitBounds(bounds);map.panToBounds(bounds);");
                // The moving marker; transition and moveMarker move this one, with its own info
                // window holding the first position's text.
                scrptstr.AppendLine("marker = new google.maps.Marker({ position: new google.maps.LatLng(locations[0].lat, locations[0].lng), map: map, icon: locations[0].icon });");
                scrptstr.AppendLine("var contentString = '<h4>' + locations[0].title + '</h4><p>' + locations[0].description + '</p>'");
                scrptstr.AppendLine("var infowindow = new google.maps.InfoWindow({ content: contentString });");
                scrptstr.AppendLine("marker.addListener('click', function () { infowindow.open(map, marker); });");
                // The location objects carry lat and lng, which the directions service reads as
                // coordinate literals; the route is requested once, not on each timer tick.
                scrptstr.AppendLine("directionsService.route({origin: locations[1],destination: locations[2],travelMode: 'WALKING'},");
                // A status other than OK leaves the map without a route and raises no error.
                scrptstr.AppendLine("function (response, status) {if (status == 'OK') {directionsDisplay.setDirections(response);}});");
                scrptstr.AppendLine("}");
                // Fixed 10-second polling; Timmer is not consulted in this variant.
                scrptstr.AppendLine("setInterval(myTimer, 10000);");
                scrptstr.AppendLine("function myTimer()");
                scrptstr.AppendLine("{");
                scrptstr.AppendLine("curtlocation = { lat: locations[0].lat, lng: locations[0].lng  };");
                scrptstr.AppendLine("");
                scrptstr.AppendLine("$.ajax({");
                scrptstr.AppendLine("type: 'GET',");
                scrptstr.AppendLine("contentType: 'application/string; charset=utf-16',");
                scrptstr.AppendLine("url: '" + JsText(getLiveMapRqstMdl.ApiUrl) + "',");
                scrptstr.AppendLine("dataType: 'json',");
                scrptstr.AppendLine("success: function (response) {");
                scrptstr.AppendLine("var vale = response;");
                scrptstr.AppendLine("var res = vale.split(',');");
                scrptstr.AppendLine("nextlat = res[0];nextlng = res[1];");
                scrptstr.AppendLine("result = { lat: nextlat, lng: nextlng  };");
                // Unlike the plain live map, only the marker moves; no trail segment is drawn.
                scrptstr.AppendLine("transition(result);");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("});");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("function transition(result)");
                scrptstr.AppendLine("{ i = 0;");
                scrptstr.AppendLine("  deltaLat = (result.lat - locations[0].lat) / numDeltas;");
                scrptstr.AppendLine("  deltaLng = (result.lng - locations[0].lng) / numDeltas;");
                // moveMarker has no ControlId suffix here, which is fine because it is nested
                // inside this Mainfun.
                scrptstr.AppendLine("  moveMarker();");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("function moveMarker()");
                scrptstr.AppendLine("{ locations[0].lat += deltaLat;");
                scrptstr.AppendLine("  locations[0].lng += deltaLng;");
                scrptstr.AppendLine("  var latlng = new google.maps.LatLng(locations[0].lat, locations[0].lng);");
                scrptstr.AppendLine("  marker.setPosition(latlng);");
                // Stops when i reaches numDeltas; each step repositions the marker and pans the
                // map to keep it in view.
                scrptstr.AppendLine("  if (i != numDeltas) {i++;setTimeout(moveMarker, delay);map.panTo(latlng);}else {}");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("};");
                scrptstr.AppendLine("</script>");
                scrptstr.AppendLine("<script>addLoadEvent(" + getLiveMapRqstMdl.ControlId + "Mainfun);</script>");
                Maindiv.InnerHtml = div.ToString() + scrptstr.ToString();
                return new MvcHtmlString(Maindiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        #endregion
        #region GetHTMLForRouteMap
        /// <summary>
        /// Places a marker per position, fits the view to them all and connects them in list order
        /// with one polyline, so the order of Position sets the drawn path.
        /// </summary>
        public static MvcHtmlString GetHTMLForRouteMap(GetRouteMapRqstMdl getRouteMapRqstMdl, Map18.MapType mapType)
        {
            try
            {
                TagBuilder div = new TagBuilder("div");
                div.Attributes.Add("id", getRouteMapRqstMdl.ControlId);
                div.Attributes.Add("style", "width:" + getRouteMapRqstMdl.MapWidth + ";height:" + getRouteMapRqstMdl.MapHeight + ";");
                StringBuilder scrptstr = new StringBuilder();
                scrptstr.AppendLine("<script>");
                scrptstr.AppendLine("function " + getRouteMapRqstMdl.ControlId + "fun() { ");
                scrptstr.AppendLine("var locations = [];");
                for (int j = 0; j <= getRouteMapRqstMdl.Position.Count - 1; j++)
                {
                    scrptstr.AppendLine("locations[" + j + "] = { lat: Number('" + JsText(getRouteMapRqstMdl.Position[j].Lattitude) + "'), lng: Number('" + JsText(getRouteMapRqstMdl.Position[j].Longitude) + "'), title: '" + JsText(HtmlText(getRouteMapRqstMdl.Position[j].Title)) + "', description: '" + JsText(HtmlText(getRouteMapRqstMdl.Position[j].Description)) + "', icon: '" + JsText(getRouteMapRqstMdl.Position[j].ImgUrl) + "' };");
                }
                // map and poly are assigned without var and so are page-level globals shared with
                // other maps on the page.
                scrptstr.AppendLine("map = new google.maps.Map(document.getElementById('" + getRouteMapRqstMdl.ControlId + "'), { mapTypeId:google.maps.MapTypeId." + mapType + "}); infowindow" + getRouteMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                scrptstr.AppendLine("bounds = new google.maps.LatLngBounds();");
                scrptstr.AppendLine("  var marker" + getRouteMapRqstMdl.ControlId + ", i;");
                scrptstr.AppendLine("  for (i = 0; i < locations.length; i++)");
                scrptstr.AppendLine("  { if (locations[i].icon != '')");
                scrptstr.AppendLine("    {marker" + getRouteMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map, icon: locations[i].icon });}");
                scrptstr.AppendLine("     else {marker" + getRouteMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map });}");
                // Every marker extends the bounds here; there is no single-point branch as in the
                // static map.
                scrptstr.AppendLine("   loc = new google.maps.LatLng(marker" + getRouteMapRqstMdl.ControlId + ".position.lat(), marker" + getRouteMapRqstMdl.ControlId + ".position.lng());bounds.extend(loc);");
                scrptstr.AppendLine("    google.maps.event.addListener(marker" + getRouteMapRqstMdl.ControlId + ", 'click', (function (marker" + getRouteMapRqstMdl.ControlId + ", i) {return function () {");
                scrptstr.AppendLine("   var contentString" + getRouteMapRqstMdl.ControlId + " = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                // As in the static map, the shared info window opens only for points with a
                // non-empty title.
                scrptstr.AppendLine("    infowindow" + getRouteMapRqstMdl.ControlId + ".setContent(contentString" + getRouteMapRqstMdl.ControlId + ");  if (locations[i].title != '') {infowindow" + getRouteMapRqstMdl.ControlId + ".open(map, marker" + getRouteMapRqstMdl.ControlId + ");}  } } ) (marker" + getRouteMapRqstMdl.ControlId + ", i) );");
                scrptstr.AppendLine("  }");
                scrptstr.AppendLine("map.fitBounds(bounds);map.panToBounds(bounds);");
                // No semicolon follows, but automatic semicolon insertion ends the statement
                // before the next line's function keyword; the call works because sethistory is
                // hoisted.
                scrptstr.AppendLine("sethistory()");
                scrptstr.AppendLine("function sethistory() {");
                scrptstr.AppendLine("poly = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                // path[0] collects locations in order; three positions give [locations[0],
                // locations[1], locations[2]], and the lat and lng fields serve as coordinate
                // literals for setPath.
                scrptstr.AppendLine("var path = [];");
                scrptstr.AppendLine("path[0] = [locations[0]];");
                scrptstr.AppendLine("var i = 0;");
                // With i starting at 0 the test passes whenever there are at least two locations;
                // with one location the path holds a single point.
                scrptstr.AppendLine("if (i < locations.length - 1) {");
                scrptstr.AppendLine("for (i = 1; i <= locations.length - 1; i++) {path[0].push(locations[i]);}");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("poly.setPath(path[0]);");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("</script>");
                scrptstr.AppendLine("<script>addLoadEvent(" + getRouteMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder html = new TagBuilder("div");
                html.InnerHtml = div.ToString() + scrptstr.ToString();
                return new MvcHtmlString(html.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        #endregion
        #region GetHTMLForDynamicMap
        /// <summary>
        /// Centers a map on the first position, then lets the user click to drop lettered markers;
        /// each click's coordinates are copied into the two generated inputs and appended to Route,
        /// and the Set Route button asks for a walking route from the first click to the last.
        /// </summary>
        public static MvcHtmlString GetHTMLForDynamicMap(GetDynamicMapRqstMdl getDynamicMapRqstMdl, GetDynamicMapRspnMdl getDynamicMapRspnMdl)
        {
            try
            {
                TagBuilder div = new TagBuilder("div");
                div.Attributes.Add("id", getDynamicMapRqstMdl.ControlId);
                div.Attributes.Add("style", "width:" + getDynamicMapRqstMdl.MapWidth + ";height:" + getDynamicMapRqstMdl.MapHeight + ";");
                StringBuilder scrptstr = new StringBuilder();
                scrptstr.AppendLine("<script>");
                // Declared at script top level, so labels, labelIndex, k and Route are page-level
                // globals shared by every map this method emits on one page.
                scrptstr.AppendLine("var labels = 'ABCDEFGHIJKLMNOPQRSTUVWXYZ';var labelIndex = 0;var k = 0;var Route = []");
                scrptstr.AppendLine("var directionsService; var directionsDisplay;");
                scrptstr.AppendLine("function " + getDynamicMapRqstMdl.ControlId + "fun() { ");
                scrptstr.AppendLine("var locations = [];");
                // Only the first position is used, to center the map and place its marker.
                scrptstr.AppendLine("locations[0] = { lat: Number('" + JsText(getDynamicMapRqstMdl.Position[0].Lattitude) + "'), lng: Number('" + JsText(getDynamicMapRqstMdl.Position[0].Longitude) + "'), title: '" + JsText(HtmlText(getDynamicMapRqstMdl.Position[0].Title)) + "', description: '" + JsText(HtmlText(getDynamicMapRqstMdl.Position[0].Description)) + "', icon: '" + JsText(getDynamicMapRqstMdl.Position[0].ImgUrl) + "' };");
                // Zoom 6 and ROADMAP are fixed here; this overload takes no zoom or map type.
                scrptstr.AppendLine("map = new google.maps.Map(document.getElementById('" + getDynamicMapRqstMdl.ControlId + "'), { zoom: 6, center: new google.maps.LatLng(locations[0].lat, locations[0].lng), mapTypeId:google.maps.MapTypeId.ROADMAP}); infowindow" + getDynamicMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                scrptstr.AppendLine("marker" + getDynamicMapRqstMdl.ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[0].lat, locations[0].lng),map: map, icon: locations[0].icon });");
                scrptstr.AppendLine("marker" + getDynamicMapRqstMdl.ControlId + ".addListener('click', function() {");
                scrptstr.AppendLine("var contentString" + getDynamicMapRqstMdl.ControlId + " = '<h4>' + locations[0].title + '</h4><p>' + locations[0].description + '</p>'");
                scrptstr.AppendLine("infowindow" + getDynamicMapRqstMdl.ControlId + ".setContent(contentString" + getDynamicMapRqstMdl.ControlId + ");  if (locations[0].title != '') {infowindow" + getDynamicMapRqstMdl.ControlId + ".open(map, marker" + getDynamicMapRqstMdl.ControlId + "); }  ");
                scrptstr.AppendLine("});");
                // Every map click runs both steps: placeMarker drops a marker and appends to
                // locations, and addLatLng records the point and fills the inputs.
                scrptstr.AppendLine("google.maps.event.addListener(map, 'click', function(event) {placeMarker(map, event.latLng, infowindow" + getDynamicMapRqstMdl.ControlId + ", locations);addLatLng(event);});");
                scrptstr.AppendLine("directionsDisplay = new google.maps.DirectionsRenderer({ map: map }); directionsService = new google.maps.DirectionsService;");
                scrptstr.AppendLine("}");

                scrptstr.AppendLine("function setroute() {poly = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                scrptstr.AppendLine("var path = [];");
                scrptstr.AppendLine("if (k < 0) {}else");
                scrptstr.AppendLine("path[0] = [Route[0]];var i = 0;");
                scrptstr.AppendLine("for (i = 1; i <= Route.length - 1; i++) {path[0].push(Route[i]);}poly.setPath(path[0]);}");

                // l holds the click count k; after three clicks l is 3, so the route runs from
                // Route[0] to Route[2]. The response is passed to the renderer without checking
                // its status.
                scrptstr.AppendLine("function setRoute() { var l = k");
                scrptstr.AppendLine("directionsService.route({ origin: { lat: Route[0].lat, lng: Route[0].lng }, destination: { lat: Route[l - 1].lat, lng: Route[l - 1].lng }, travelMode: 'WALKING'},");
                scrptstr.AppendLine("function (response) { directionsDisplay.setDirections(response);});");
                scrptstr.AppendLine("}");

                // Labels cycle through the 26 letters via labelIndex++ % 26, so the 27th click
                // gets "A" again (26 % 26 = 0). The marker's title is "lat , lng", which its own
                // click shows in the shared info window.
                scrptstr.AppendLine("function placeMarker(map, location, infowindow, locations) { var infocontent;var infolat = location.lat();var infolng = location.lng();infocontent = infolat.toString() + ' , ' + infolng.toString();  var marker = new google.maps.Marker({ position: location, label: labels[labelIndex++ % labels.length], map: map, title: infocontent }); google.maps.event.addListener(marker, 'click', function() {infowindow.setContent(this.title);infowindow.open(map, this);});");
                // The loop writes only when i reaches the array's length, so its net effect is
                // appending one entry, as push would; i here is not declared and so is a
                // page-level global.
                scrptstr.AppendLine("for (i = 0; i <= locations.length; i++) { if (i == locations.length) {locations[i] = { lat: infolat, lng: infolng, title: infocontent };i++; } }");
                scrptstr.AppendLine("}");
                // Route grows one entry per click with k as the next free index, and the latest
                // click overwrites both input values.
                scrptstr.AppendLine("function addLatLng(event) {var myLatLng = event.latLng;var lat1 = myLatLng.lat();var ln1g = myLatLng.lng();Route[k] = { lat: lat1, lng: ln1g };k++;");
                // The input ids come from the response model; they are JS-encoded here and
                // HTML-encoded in the input markup so the same id text reaches both places.
                scrptstr.AppendLine("document.getElementById('" + JsText(getDynamicMapRspnMdl.Lattitude) + "').value = lat1;document.getElementById('" + JsText(getDynamicMapRspnMdl.Longitude) + "').value = ln1g;}");
                scrptstr.AppendLine("</script>");
                scrptstr.AppendLine("<script>addLoadEvent(" + getDynamicMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder rslt = new TagBuilder("div");
                StringBuilder res = new StringBuilder();
                res.AppendLine("<br /><h4>Result</h4>");
                // id and name both take the response model's field text, so a posted form carries
                // the last clicked coordinates under those names.
                res.AppendLine("<input id='" + HtmlText(getDynamicMapRspnMdl.Lattitude) + "' name='" + HtmlText(getDynamicMapRspnMdl.Lattitude) + "' type='text' style='width:48%;float:left;padding:5px' class='form-control' placeholder='Lattitude' value=''>");
                res.AppendLine("<input id='" + HtmlText(getDynamicMapRspnMdl.Longitude) + "' name='" + HtmlText(getDynamicMapRspnMdl.Longitude) + "' type='text' style='width:48%;float:right;padding:5px' class='form-control' placeholder='Longitude' value=''>");
                // The button calls the page-level setRoute, so with more than one such map on a
                // page it works on the shared Route and k.
                res.AppendLine("<button class='login-btn' onclick='setRoute()'>Set Route</button>");
                rslt.InnerHtml = res.ToString();
                TagBuilder html = new TagBuilder("div");

                // Order matters: the map div must come before the script that looks it up, and the
                // inputs follow so their ids exist by the time clicks write to them.
                html.InnerHtml = div.ToString() + scrptstr.ToString() + rslt.ToString();
                return new MvcHtmlString(html.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Geocodes the request's address on the server to center a clickable map; clicks drop
        /// lettered markers and write the coordinates into two inputs, with no route button.
        /// </summary>
        public static MvcHtmlString GetHTMLForDynamicMap(GetDynamicMapRqstMdl1 getDynamicMapRqstMdl, GetDynamicMapRspnMdl getDynamicMapRspnMdl)
        {
            try
            {
                string status = "";
                string Lat1 = "";
                string Long1 = "";
                // Joins the parts with comma separators into one address line; empty parts still
                // leave their commas in place.
                string Address = (getDynamicMapRqstMdl.Street + ", " + getDynamicMapRqstMdl.City + ", " + getDynamicMapRqstMdl.State + "," + getDynamicMapRqstMdl.Pincode) ?? "";
                // UrlEncode turns spaces into + and escapes commas so the whole address travels as
                // one query value.
                string requestUri = "http://maps.google.com/maps/api/geocode/xml?" + "address=" + HttpUtility.UrlEncode(Address) + "&sensor=false";
                var context = HttpContext.Current;
                DataSet ds = new DataSet();
                DataRow drlst;
                DataTable dt = new DataTable();
                int j = 0;
                // A blocking HTTP call made while the page renders; a network or HTTP failure
                // throws and lands in the catch, giving an empty fragment rather than the fallback
                // coordinates.
                WebRequest request = WebRequest.Create(requestUri);
                using (WebResponse response = request.GetResponse())
                using (System.IO.StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    // DTD processing is prohibited and no resolver is set, so the reader does not
                    // fetch external definitions; DataSet.ReadXml infers one table per repeating
                    // element level of the response.
                    ds.ReadXml(XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                }
                DataRow dr = ds.Tables[0].Rows[j];
                // The first column of the first row in the first inferred table is taken as the
                // geocoder's status text.
                status = dr.ItemArray.GetValue(0).ToString();
                j++;
                if (status == "OK")
                {
                    // Index 5 is the position of the coordinate table in the order ReadXml
                    // inferred tables from this response's element nesting; columns 0 and 1 are
                    // read as latitude and longitude text.
                    drlst = ds.Tables[5].Rows[0];
                    Lat1 = drlst.ItemArray.GetValue(0).ToString();
                    Long1 = drlst.ItemArray.GetValue(1).ToString();
                }
                else
                {
                    // Any status other than OK, such as no results for the address, centers the
                    // map on these fixed coordinates.
                    Lat1 = "11.1753267";
                    Long1 = "78.1643578";
                }
                TagBuilder MapDiv = new TagBuilder("div");
                MapDiv.Attributes.Add("id", getDynamicMapRqstMdl.ControlId);
                MapDiv.Attributes.Add("style", "width:" + getDynamicMapRqstMdl.MapWidth + ";height:" + getDynamicMapRqstMdl.MapHeight + ";");
                StringBuilder scrptstr = new StringBuilder();
                scrptstr.AppendLine("<script>");
                // Labels, label index and Route carry the ControlId suffix so maps on one page
                // keep them apart, while k and the directions objects on the next line stay
                // page-level and shared.
                scrptstr.AppendLine("var labels" + getDynamicMapRqstMdl.ControlId + " = 'ABCDEFGHIJKLMNOPQRSTUVWXYZ';var labelIndex" + getDynamicMapRqstMdl.ControlId + " = 0;var k = 0;var Route" + getDynamicMapRqstMdl.ControlId + " = []");
                scrptstr.AppendLine("var directionsService; var directionsDisplay;");
                scrptstr.AppendLine("function " + getDynamicMapRqstMdl.ControlId + "fun() { ");
                scrptstr.AppendLine("var locations" + getDynamicMapRqstMdl.ControlId + " = [];");
                scrptstr.AppendLine("locations" + getDynamicMapRqstMdl.ControlId + "[0] = { lat: Number('" + JsText(Lat1) + "'), lng: Number('" + JsText(Long1) + "')};");
                // Zoom 7 and ROADMAP are fixed; no marker is placed at the geocoded center.
                scrptstr.AppendLine("map" + getDynamicMapRqstMdl.ControlId + " = new google.maps.Map(document.getElementById('" + getDynamicMapRqstMdl.ControlId + "'), { zoom: 7, center: new google.maps.LatLng(locations" + getDynamicMapRqstMdl.ControlId + "[0].lat, locations" + getDynamicMapRqstMdl.ControlId + "[0].lng), mapTypeId:google.maps.MapTypeId.ROADMAP}); infowindow" + getDynamicMapRqstMdl.ControlId + " = new google.maps.InfoWindow();");
                // Each click drops a lettered marker and records the point, just as in the other
                // GetHTMLForDynamicMap overload, but through ControlId-suffixed helpers.
                scrptstr.AppendLine("google.maps.event.addListener(map" + getDynamicMapRqstMdl.ControlId + ", 'click', function(event) {placeMarker" + getDynamicMapRqstMdl.ControlId + "(map" + getDynamicMapRqstMdl.ControlId + ", event.latLng, infowindow" + getDynamicMapRqstMdl.ControlId + ", locations" + getDynamicMapRqstMdl.ControlId + ");addLatLng" + getDynamicMapRqstMdl.ControlId + "(event);});");
                scrptstr.AppendLine("directionsDisplay = new google.maps.DirectionsRenderer({ map: map" + getDynamicMapRqstMdl.ControlId + " }); directionsService = new google.maps.DirectionsService;");
                scrptstr.AppendLine("}");

                scrptstr.AppendLine("function placeMarker" + getDynamicMapRqstMdl.ControlId + "(map" + getDynamicMapRqstMdl.ControlId + ", location, infowindow, locations" + getDynamicMapRqstMdl.ControlId + ") { var infocontent" + getDynamicMapRqstMdl.ControlId + ";var infolat = location.lat();var infolng = location.lng();infocontent" + getDynamicMapRqstMdl.ControlId + " = infolat.toString() + ' , ' + infolng.toString();  var marker" + getDynamicMapRqstMdl.ControlId + " = new google.maps.Marker({ position: location, label: labels" + getDynamicMapRqstMdl.ControlId + "[labelIndex" + getDynamicMapRqstMdl.ControlId + "++ % labels" + getDynamicMapRqstMdl.ControlId + ".length], map: map" + getDynamicMapRqstMdl.ControlId + ", title: infocontent" + getDynamicMapRqstMdl.ControlId + " }); google.maps.event.addListener(marker" + getDynamicMapRqstMdl.ControlId + ", 'click', function() {infowindow.setContent(this.title);infowindow.open(map" + getDynamicMapRqstMdl.ControlId + ", this);});");
                // Appends one entry at the end of the per-map locations array in the same way as
                // the other overload.
                scrptstr.AppendLine("for (i = 0; i <= locations" + getDynamicMapRqstMdl.ControlId + ".length; i++) { if (i == locations" + getDynamicMapRqstMdl.ControlId + ".length) {locations" + getDynamicMapRqstMdl.ControlId + "[i] = { lat: infolat, lng: infolng, title: infocontent" + getDynamicMapRqstMdl.ControlId + " };i++; } }");
                scrptstr.AppendLine("}");
                // Route for this map grows by one entry per click, indexed by the shared k
                // counter.
                scrptstr.AppendLine("function addLatLng" + getDynamicMapRqstMdl.ControlId + "(event) {var myLatLng" + getDynamicMapRqstMdl.ControlId + " = event.latLng;var lat1" + getDynamicMapRqstMdl.ControlId + " = myLatLng" + getDynamicMapRqstMdl.ControlId + ".lat();var ln1g" + getDynamicMapRqstMdl.ControlId + " = myLatLng" + getDynamicMapRqstMdl.ControlId + ".lng();Route" + getDynamicMapRqstMdl.ControlId + "[k] = { lat: lat1" + getDynamicMapRqstMdl.ControlId + ", lng: ln1g" + getDynamicMapRqstMdl.ControlId + " };k++;");
                scrptstr.AppendLine("document.getElementById('" + JsText(getDynamicMapRspnMdl.Lattitude) + "').value = lat1" + getDynamicMapRqstMdl.ControlId + ";document.getElementById('" + JsText(getDynamicMapRspnMdl.Longitude) + "').value = ln1g" + getDynamicMapRqstMdl.ControlId + ";}");
                scrptstr.AppendLine("</script>");
                scrptstr.AppendLine("<script>addLoadEvent(" + getDynamicMapRqstMdl.ControlId + "fun);</script>");
                TagBuilder rslt = new TagBuilder("div");
                StringBuilder res = new StringBuilder();
                res.AppendLine("<br /><h4>Result</h4>");
                // Result inputs start empty and are filled by clicks; their ids must match the
                // ones the script looks up.
                res.AppendLine("<input id='" + HtmlText(getDynamicMapRspnMdl.Lattitude) + "' name='" + HtmlText(getDynamicMapRspnMdl.Lattitude) + "' type='text' style='width:48%;float:left;padding:5px' class='form-control' placeholder='Lattitude' value=''>");
                res.AppendLine("<input id='" + HtmlText(getDynamicMapRspnMdl.Longitude) + "' name='" + HtmlText(getDynamicMapRspnMdl.Longitude) + "' type='text' style='width:48%;float:right;padding:5px' class='form-control' placeholder='Longitude' value=''>");
                rslt.InnerHtml = res.ToString();
                TagBuilder MainDiv = new TagBuilder("div");

                MainDiv.InnerHtml = MapDiv.ToString() + scrptstr.ToString() + rslt.ToString();
                return new MvcHtmlString(MainDiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        #endregion
        #region GetHTMLForDynamicMap3
        /// <summary>
        /// Shows a single movable marker: clicking the map moves it and copies the point into two
        /// inputs prefilled with the request's coordinates; the center comes from the request when
        /// Lattitude is set, otherwise from geocoding the address.
        /// </summary>
        public static MvcHtmlString GetHTMLForDynamicMap3(GetDynamicMap3RqstMdl getDynamicMapRqstMdl, GetDynamicMap3RspnMdl getDynamicMapRspnMdl)
        {
            try
            {
                string status = "";
                string Lat1 = "";
                string Long1 = "";
                string Address = (getDynamicMapRqstMdl.Street + ", " + getDynamicMapRqstMdl.City + ", " + getDynamicMapRqstMdl.State + "," + getDynamicMapRqstMdl.Pincode) ?? "";
                // The URI is built on every call but requested only when no latitude was supplied.
                string requestUri = "http://maps.google.com/maps/api/geocode/xml?" + "address=" + HttpUtility.UrlEncode(Address) + "&sensor=false";
                // An empty Lattitude means no stored point, so the address is geocoded; otherwise
                // the supplied Lattitude and Longitude are used as given with no request.
                if (getDynamicMapRqstMdl.Lattitude == "")
                {
                    
                    DataSet ds = new DataSet();
                    DataRow drlst;
                    DataTable dt = new DataTable();
                    WebRequest request = WebRequest.Create(requestUri);
                    // As in the other overload, a failed request throws into the catch and returns
                    // an empty fragment.
                    using (WebResponse response = request.GetResponse())
                    using (System.IO.StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        ds.ReadXml(XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                    }
                    DataRow dr = ds.Tables[0].Rows[0];
                    status = dr.ItemArray.GetValue(0).ToString();
                    if (status == "OK")
                    {
                        // Reads the coordinate table by the same inferred index 5 as the other
                        // geocoding overload.
                        drlst = ds.Tables[5].Rows[0];
                        Lat1 = drlst.ItemArray.GetValue(0).ToString();
                        Long1 = drlst.ItemArray.GetValue(1).ToString();
                    }
                    else
                    {
                        // A non-OK geocoder status falls back to these fixed coordinates.
                        Lat1 = "11.1753267";
                        Long1 = "78.1643578";
                    }
                }
                else
                {
                    Lat1 = getDynamicMapRqstMdl.Lattitude;
                    Long1 = getDynamicMapRqstMdl.Longitude;
                }
                TagBuilder MapDiv = new TagBuilder("div");
                MapDiv.Attributes.Add("id", getDynamicMapRqstMdl.ControlId);
                MapDiv.Attributes.Add("style", "width:" + getDynamicMapRqstMdl.MapWidth + ";height:" + getDynamicMapRqstMdl.MapHeight + ";");
                StringBuilder scrptstr = new StringBuilder();
                scrptstr.AppendLine("<script>");
                // The setup function name is fixed rather than derived from ControlId; the map and
                // marker variables carry the suffix instead.
                scrptstr.AppendLine("function LoadMapFor() {");
                scrptstr.AppendLine("var marker" + getDynamicMapRqstMdl.ControlId + ";");
                // Zoom 12 centers on either the supplied or the geocoded point.
                scrptstr.AppendLine("map" + getDynamicMapRqstMdl.ControlId + " = new google.maps.Map(document.getElementById('" + getDynamicMapRqstMdl.ControlId + "'), { zoom: 12, center: new google.maps.LatLng(Number('" + JsText(Lat1) + "'), Number('" + JsText(Long1) + "')), mapTypeId: google.maps.MapTypeId.ROADMAP });");
                // A marker is placed at the supplied coordinates only when they were given.
                if (getDynamicMapRqstMdl.Lattitude != "")
                {
                    scrptstr.AppendLine("marker" + getDynamicMapRqstMdl.ControlId + " = new google.maps.Marker({ position: new google.maps.LatLng(Number('" + JsText(getDynamicMapRqstMdl.Lattitude) + "'), Number('" + JsText(getDynamicMapRqstMdl.Longitude) + "')), map: map" + getDynamicMapRqstMdl.ControlId + " });");
                }
                else
                {
                    // Without supplied coordinates the marker is created with no position and
                    // appears once the first click sets one.
                    scrptstr.AppendLine("marker" + getDynamicMapRqstMdl.ControlId + " = new google.maps.Marker({ map: map" + getDynamicMapRqstMdl.ControlId + " });");
                }
                // Each click moves the one marker instead of adding another, so only the latest
                // point is shown and written to the inputs.
                scrptstr.AppendLine("google.maps.event.addListener(map" + getDynamicMapRqstMdl.ControlId + ", 'click', function (e) {");
                scrptstr.AppendLine("var LatLng1 = e.latLng");
                scrptstr.AppendLine("var Lat1 = LatLng1.lat(); var Lng1 = LatLng1.lng();");
                scrptstr.AppendLine("var LatLang" + getDynamicMapRqstMdl.ControlId + " = new google.maps.LatLng(Lat1, Lng1);");
                scrptstr.AppendLine("marker" + getDynamicMapRqstMdl.ControlId + ".setPosition(LatLang" + getDynamicMapRqstMdl.ControlId + ");");
                scrptstr.AppendLine("document.getElementById('" + JsText(getDynamicMapRspnMdl.Lattitude) + "').value = Lat1");
                scrptstr.AppendLine("document.getElementById('" + JsText(getDynamicMapRspnMdl.Longitude) + "').value = Lng1");
                scrptstr.AppendLine("});");
                scrptstr.AppendLine("}");
                scrptstr.AppendLine("</script>");
                scrptstr.AppendLine("<script>addLoadEvent(LoadMapFor);</script>");
                TagBuilder rslt = new TagBuilder("div");
                StringBuilder res = new StringBuilder();
                res.AppendLine("<br /><h4>Result</h4>");
                // The inputs start with the request's coordinates, HTML-encoded, so they already
                // hold the supplied point before any click; when the address was geocoded they
                // start empty.
                res.AppendLine("<input id='" + HtmlText(getDynamicMapRspnMdl.Lattitude) + "' name='" + HtmlText(getDynamicMapRspnMdl.Lattitude) + "' type='text' style='width:48%;float:left;padding:5px' class='form-control' placeholder='Lattitude' value='" + HtmlText(getDynamicMapRqstMdl.Lattitude) + "'>");
                res.AppendLine("<input id='" + HtmlText(getDynamicMapRspnMdl.Longitude) + "' name='" + HtmlText(getDynamicMapRspnMdl.Longitude) + "' type='text' style='width:48%;float:right;padding:5px' class='form-control' placeholder='Longitude' value='" + HtmlText(getDynamicMapRqstMdl.Longitude) + "'>");
                rslt.InnerHtml = res.ToString();
                TagBuilder MainDiv = new TagBuilder("div");

                MainDiv.InnerHtml = MapDiv.ToString() + scrptstr.ToString() + rslt.ToString();
                return new MvcHtmlString(MainDiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }

        #endregion
        #region  GetHTMLForDynamicMap2
        /// <summary>
        /// Plots all positions, requests a walking route from the first through the middle ones to
        /// the last, and lets the user draw a polygon; Submit stores the positions inside it as
        /// JSON in a hidden input. Exceptions are not caught here and reach the caller.
        /// </summary>
        public static MvcHtmlString GetHTMLForDynamicMap2(GetDynamicMap2RqstMdl getDynamicMapRqstMdl, GetDynamicMap2RspnMdl getDynamicMapRspnMdl)
        {
            TagBuilder div = new TagBuilder("div");
            div.Attributes.Add("id", getDynamicMapRqstMdl.ControlId);
            div.Attributes.Add("style", "width:" + getDynamicMapRqstMdl.MapWidth + ";height:" + getDynamicMapRqstMdl.MapHeight + ";");
            StringBuilder scrptstr = new StringBuilder();
            scrptstr.AppendLine("<script>");
            // All state here is page-level: polygonarry holds the drawn polygon's vertices,
            // marposi every marker's position and data, and returnposi the positions found inside
            // the polygon.
            scrptstr.AppendLine("var locations = []; var polygonarry = []; var hiddenpolygon; var marposi = []; var returnposi = [];var polyOptions = { strokeWeight: 0, fillOpacity: 0.50 };");
            for (int j = 0; j <= getDynamicMapRqstMdl.Position.Count - 1; j++)
            {
                // Title and description get only JsText, with no HtmlText, since the info window
                // below sets them as text rather than markup.
                scrptstr.AppendLine("locations[" + j + "] = { lat: Number('" + JsText(getDynamicMapRqstMdl.Position[j].Lattitude) + "'), lng: Number('" + JsText(getDynamicMapRqstMdl.Position[j].Longitude) + "'), title: '" + JsText(getDynamicMapRqstMdl.Position[j].Title) + "', description: '" + JsText(getDynamicMapRqstMdl.Position[j].Description) + "', icon: '" + JsText(getDynamicMapRqstMdl.Position[j].ImgUrl) + "' };");
            }
            scrptstr.AppendLine("function initMap() {");
            // Created with no zoom or center; fitBounds after the loop supplies the view.
            scrptstr.AppendLine("var map = new google.maps.Map(document.getElementById('" + getDynamicMapRqstMdl.ControlId + "'));");
            scrptstr.AppendLine("infowindow = new google.maps.InfoWindow();");
            scrptstr.AppendLine("bounds = new google.maps.LatLngBounds();");
            // i, marker, infowindow, bounds and loc are assigned without var and so are page-level
            // globals.
            scrptstr.AppendLine("for (i = 0; i < locations.length; i++) {");
            scrptstr.AppendLine("if (locations[i].icon != '') {");
            scrptstr.AppendLine("marker = new google.maps.Marker({ position: new google.maps.LatLng(locations[i].lat, locations[i].lng), map: map, icon: locations[i].icon });");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("else {");
            scrptstr.AppendLine("marker = new google.maps.Marker({ position: new google.maps.LatLng(locations[i].lat, locations[i].lng), map: map });");
            scrptstr.AppendLine("}");
            // Records each marker's LatLng for the later polygon test, alongside the raw values
            // returned in the JSON.
            scrptstr.AppendLine("marposi[i] = { posit: marker.position, lat: locations[i].lat, lng: locations[i].lng, title:locations[i].title, description:locations[i].description };");
            scrptstr.AppendLine("loc = new google.maps.LatLng(marker.position.lat(), marker.position.lng()); bounds.extend(loc);");
            // The immediately invoked function binds each marker and index so a click shows that
            // point's own text.
            scrptstr.AppendLine("google.maps.event.addListener(marker, 'click', (function (marker, i) {");
            scrptstr.AppendLine("return function ()");
            scrptstr.AppendLine("{");
            // The title and description go in as text, since marposi hands them back as given.
            scrptstr.AppendLine("var contentString = document.createElement('div'); contentString.appendChild(document.createElement('h4')).textContent = locations[i].title; contentString.appendChild(document.createElement('p')).textContent = locations[i].description;");
            scrptstr.AppendLine("infowindow.setContent(contentString); if (locations[i].title != '')");
            scrptstr.AppendLine("{");
            scrptstr.AppendLine("infowindow.open(map, marker);");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("})(marker, i));");
            // Created again on each pass of the loop; the route call below uses the last pair, and
            // suppressMarkers keeps the route from adding markers over the plotted ones.
            scrptstr.AppendLine("directionsDisplay = new google.maps.DirectionsRenderer({ map: map, suppressMarkers: true }); directionsService = new google.maps.DirectionsService;");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("map.fitBounds(bounds);");
            scrptstr.AppendLine("map.panToBounds(bounds);");
            scrptstr.AppendLine("directionsService.route(");
            scrptstr.AppendLine("{");
            scrptstr.AppendLine("origin: locations[0],");
            // The destination index is computed on the server as the last position; with four
            // positions it is locations[3].
            scrptstr.AppendLine("destination: locations[" + (getDynamicMapRqstMdl.Position.Count - 1) + "],");
            String wayponum = "";
            // Builds the waypoint list from the positions between the first and last. With four
            // positions, j = 1 gives "{ location: locations[1] }," and j = 2, which equals Count -
            // 2, gives the last entry with no comma; j = 3 adds nothing. With two positions no j
            // qualifies and the list is empty.
            for (int j = 1; j <= getDynamicMapRqstMdl.Position.Count - 1; j++)
            {
                if (j == getDynamicMapRqstMdl.Position.Count - 2)
                {
                    wayponum = wayponum + "{ location: locations[" + j + "] }";
                }
                else if (j < getDynamicMapRqstMdl.Position.Count - 2)
                {
                    wayponum = wayponum + "{ location: locations[" + j + "] },";
                }
            }
            scrptstr.AppendLine("waypoints: [" + wayponum + "],");    
            scrptstr.AppendLine("travelMode: 'WALKING'");
            scrptstr.AppendLine("},");
            scrptstr.AppendLine("function (response, status) {");
            // Only an OK response is drawn; any other status leaves the map without a route.
            scrptstr.AppendLine("if (status == 'OK') {directionsDisplay.setDirections(response);}");
            scrptstr.AppendLine("});");
            //POLYGON
            scrptstr.AppendLine("var drawingManager = new google.maps.drawing.DrawingManager({");
            scrptstr.AppendLine("drawingControlOptions: {");
            scrptstr.AppendLine("position: google.maps.ControlPosition.TOP_CENTER,");
            // Only polygon drawing is offered; polyOptions draws the shape with no outline and a
            // half-transparent fill.
            scrptstr.AppendLine("drawingModes: ['polygon']");
            scrptstr.AppendLine("},");
            scrptstr.AppendLine("markerOptions: {");
            scrptstr.AppendLine("draggable: true");
            scrptstr.AppendLine("},");
            scrptstr.AppendLine("polygonOptions: polyOptions,");
            scrptstr.AppendLine("map: map");
            scrptstr.AppendLine("});");
            // When the user closes a polygon, its vertices are copied into polygonarry by index as
            // plain lat and lng pairs.
            scrptstr.AppendLine("google.maps.event.addListener(drawingManager, 'polygoncomplete', function (polygon) {");
            scrptstr.AppendLine("for (var i = 0; i < polygon.getPath().getLength(); i++) {");
            scrptstr.AppendLine("var vale = polygon.getPath().getAt(i);");
            scrptstr.AppendLine("polygonarry[i] = { lat: vale.lat(), lng: vale.lng() };");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("});");
            scrptstr.AppendLine("}");
            // Builds an invisible polygon from the stored vertices and tests each marker's
            // position with containsLocation; with five markers of which two fall inside,
            // returnposi gets those two in marker order, and their JSON is written into the hidden
            // input.
            scrptstr.AppendLine("function getcollection() {");
            scrptstr.AppendLine("hiddenpolygon = new google.maps.Polygon({ paths: polygonarry });");
            scrptstr.AppendLine("var j = 0;");
            scrptstr.AppendLine("for (var i = 0; i < marposi.length; i++) {");
            scrptstr.AppendLine("if (google.maps.geometry.poly.containsLocation(marposi[i].posit, hiddenpolygon) == true) {");
            scrptstr.AppendLine("returnposi[j] = { lat: marposi[i].lat, lng: marposi[i].lng, title: marposi[i].title, description:marposi[i].description  }");
            scrptstr.AppendLine("j++;");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("}");
            scrptstr.AppendLine("const myObjStr = JSON.stringify(returnposi);");
            // The hidden input's id comes from the response model, so the server reads the JSON
            // under that field after the form posts.
            scrptstr.AppendLine("document.getElementById('" + JsText(getDynamicMapRspnMdl.ReturnId) + "').value = myObjStr;");
            scrptstr.AppendLine("}");

            scrptstr.AppendLine("</script>");
            scrptstr.AppendLine("<script>addLoadEvent(initMap);</script>");

            // The anchor only runs getcollection; it does not submit anything itself.
            scrptstr.AppendLine("<a class='btn btn-primary' onclick='getcollection()'>Submit</a>");
            scrptstr.AppendLine("<input type='hidden' id='" + HtmlText(getDynamicMapRspnMdl.ReturnId) + "' value='' />");
            // Unlike the other methods, no outer div wraps the result; the map div, script, button
            // and hidden input are joined as siblings.
            return new MvcHtmlString(div.ToString() + scrptstr.ToString());
        }
        #endregion
    }
}
