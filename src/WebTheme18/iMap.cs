/*
 * Builds HTML fragments that show a map with the google.maps JavaScript API: a sized div, two
 * hidden inputs in one variant, and an inline script whose data comes from the caller's coordinate
 * and label lists. Each public method returns an MvcHtmlString and turns any exception into an
 * empty string, so bad input yields no map rather than an error. The shorter GetHTMLForMap
 * overloads fill in the missing label lists with empty strings, one per latitude, and forward to
 * the ten-argument overload, which does the work. The emitted script is not run at once: its entry
 * function is handed to addLoadEvent, and it writes to page globals such as map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.Mvc;

namespace WebTheme18
{
    /// <summary>
    /// All members are static and no state is kept between calls, but the generated scripts share
    /// page-level globals such as map, locations and poly with every other map rendered on the same
    /// page.
    /// </summary>
    public class iMap
    {
        /// <summary>
        /// Prepares text for a single-quoted JavaScript literal that later becomes HTML in an info
        /// window. HTML-encoding comes first so markup shows as text, and JavaScript-encoding then
        /// escapes quotes and backslashes; for example A&lt;b&gt; ends up in the browser's string
        /// as A&amp;lt;b&amp;gt;.
        /// </summary>
        private static string JsText(string value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value));
        }
        /// <summary>
        /// Escapes for a single-quoted JavaScript literal without HTML-encoding; it is used for the
        /// icon URL, which goes to the marker as a value and is not inserted as markup.
        /// </summary>
        private static string JsString(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }
        /// <summary>
        /// Parses with the invariant culture and writes the number back in round-trip form, so only
        /// a real number reaches the script; 8.50 becomes 8.5 and 1e2 becomes 100. Text that is not
        /// a number, such as 8,5, empty text or null, throws, and the caller's catch then returns
        /// an empty fragment.
        /// </summary>
        private static string JsNumber(string value)
        {
            return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Takes coordinates only. Title, Desc and ImgUrl each get one empty string per latitude,
        /// so the indexed loop in the full overload finds an entry for every point, and the empty
        /// Width and Height select the default size.
        /// </summary>
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                                , List<string> Latitude, List<string> Longitude)
        {
            try
            {
                List<string> Title = new List<string>(); List<string> Desc = new List<string>(); List<string> ImgUrl = new List<string>();
                // The loop runs Latitude.Count times; with no latitudes the lists stay empty, and
                // the full overload adds the default point to each of them.
                for (int i = 0; i <= Latitude.Count - 1; i++) { Title.Add(""); Desc.Add(""); ImgUrl.Add(""); }
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, "", "", "", "");
            }
            catch (Exception)
            {
                // This catch is reached mainly when Latitude is null, since Count is read above;
                // the forwarded call catches its own errors.
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Takes coordinates plus titles. Title needs at least as many entries as Latitude, or the
        /// full overload's indexing throws and the result is empty.
        /// </summary>
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                                , List<string> Latitude, List<string> Longitude, List<string> Title)
        {
            try
            {
                List<string> Desc = new List<string>(); List<string> ImgUrl = new List<string>();
                for (int i = 0; i <= Latitude.Count - 1; i++) { Desc.Add(""); ImgUrl.Add(""); }

                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, "", "", "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Takes descriptions as well. Only ImgUrl is padded, so every marker uses the default
        /// icon.
        /// </summary>
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                               , List<string> Latitude, List<string> Longitude, List<string> Title
                                               , List<string> Desc)
        {
            try
            {
                List<string> ImgUrl = new List<string>();
                for (int i = 0; i <= Latitude.Count - 1; i++) { ImgUrl.Add(""); }
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, "", "", "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Every per-point list is supplied; the size arguments are passed as empty, so the map is
        /// 600 by 400 pixels.
        /// </summary>
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                                , List<string> Latitude, List<string> Longitude, List<string> Title
                                                , List<string> Desc, List<string> ImgUrl)
        {
            try
            {
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, "", "", "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// Pads the lists the same way as the first overload but forwards Width and Height. These
        /// are bare numbers because the full overload appends px, so 300 gives 300px.
        /// </summary>
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                                , List<string> Latitude, List<string> Longitude
                                                , string Width, string Height)
        {
            try
            {
                List<string> Title = new List<string>(); List<string> Desc = new List<string>(); List<string> ImgUrl = new List<string>();
                for (int i = 0; i <= Latitude.Count - 1; i++) { Title.Add(""); Desc.Add(""); ImgUrl.Add(""); }
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, Width, Height, "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                                , List<string> Latitude, List<string> Longitude, List<string> Title
                                                , string Width, string Height)
        {
            try
            {
                List<string> Desc = new List<string>(); List<string> ImgUrl = new List<string>();
                for (int i = 0; i <= Latitude.Count - 1; i++) { Desc.Add(""); ImgUrl.Add(""); }
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, Width, Height, "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                               , List<string> Latitude, List<string> Longitude, List<string> Title
                                               , List<string> Desc
                                               , string Width, string Height)
        {
            try
            {
                List<string> ImgUrl = new List<string>();
                for (int i = 0; i <= Latitude.Count - 1; i++) { ImgUrl.Add(""); }
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, Width, Height, "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                                , List<string> Latitude, List<string> Longitude, List<string> Title
                                                , List<string> Desc, List<string> ImgUrl
                                                , string Width, string Height)
        {
            try
            {
                return GetHTMLForMap(ControlId, Latitude, Longitude, Title, Desc, ImgUrl, Width, Height, "", "");
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Builds the map markup. The output is the two hidden inputs, then the map div, then the
        /// script, all wrapped in one outer div. Every list is read at the indexes of Latitude, so
        /// Longitude, Title, Desc and ImgUrl need at least Latitude.Count entries; a shorter list
        /// throws and the method returns an empty string.
        /// </summary>
        public static MvcHtmlString GetHTMLForMap(string ControlId
                                               , List<string> Latitude, List<string> Longitude, List<string> Title
                                               , List<string> Desc, List<string> ImgUrl
                                               , string Width, string Height, string RtLat, string RtLng)
        {
            try
            {
                TagBuilder MainDiv = new TagBuilder("div");
                TagBuilder MapCtrl = new TagBuilder("div");
                // An empty value selects the default; any other value is treated as a bare number
                // and gets px appended, so 250 becomes 250px.
                if (Width == "") { Width = "600px"; } else { Width = Width + "px"; }
                if (Height == "") { Height = "400px"; } else { Height = Height + "px"; }
                // With no coordinates a single default point, with no title, description or image,
                // is added to the caller's own lists, so locations[0] always exists for centering.
                if (Latitude.Count == 0) { Latitude.Add("8.764166"); Title.Add(""); Desc.Add(""); ImgUrl.Add(""); }
                // This supplies the longitude paired with the default latitude added above when
                // both lists arrive empty.
                if (Longitude.Count == 0) { Longitude.Add("78.134836"); }
                MapCtrl.Attributes.Add("style", "width:" + Width + ";height:" + Height + ";");
                // The div id is what the script passes to getElementById. ControlId is also
                // spliced into JavaScript function and variable names, so it has to be usable
                // inside an identifier.
                MapCtrl.Attributes.Add("id", ControlId);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Hidden inputs with the fixed ids GetLat and GetLng, not derived from ControlId,
                // receive the position of the last click on the map through addLatLng. When they
                // sit inside a form, they post under those names.
                TagBuilder input = new TagBuilder("input");
                input.Attributes.Add("type", "hidden");
                input.Attributes.Add("ID", "GetLat");
                input.Attributes.Add("Name", "GetLat");
                input.Attributes.Add("value", "");
                TagBuilder input1 = new TagBuilder("input");
                input1.Attributes.Add("type", "hidden");
                input1.Attributes.Add("ID", "GetLng");
                input1.Attributes.Add("Name", "GetLng");
                input1.Attributes.Add("value", "");
                sb.AppendLine("<script>");
                // The entry function is named after ControlId, for example map1fun for map1, so
                // several maps on one page get distinct entry points.
                sb.AppendLine("function " + ControlId + "fun() { ");
                sb.AppendLine("var locations = [];");
                // Writes one object literal per point, with the numbers unquoted and the text in
                // single quotes, for example locations[0] = { lat: 8.5, lng: 78.1, title: 'A',
                // description: '', icon: '' }.
                for (int j = 0; j <= Latitude.Count - 1; j++)
                {
                    sb.AppendLine("locations[" + j + "] = { lat: " + JsNumber(Latitude[j]) + ", lng: " + JsNumber(Longitude[j]) + ", title: '" + JsText(Title[j]) + "', description: '" + JsText(Desc[j]) + "', icon: '" + JsString(ImgUrl[j]) + "' };");
                }
                // map is assigned without var, so it is a page global that a later map's script
                // replaces. There is one info window per control, and all of its markers reuse it.
                sb.AppendLine("map = new google.maps.Map(document.getElementById('" + ControlId + "'), { zoom: 4, center: new google.maps.LatLng(locations[0].lat, locations[0].lng) }); infowindow" + ControlId + " = new google.maps.InfoWindow();");
                sb.AppendLine("  var marker" + ControlId + ", i;");
                sb.AppendLine("  for (i = 0; i < locations.length; i++)");
                // An empty icon string leaves out the icon option, so the API's default marker is
                // drawn.
                sb.AppendLine("  { if (locations[i].icon != '')");
                sb.AppendLine("    {marker" + ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map, icon: locations[i].icon });}");
                sb.AppendLine("     else {marker" + ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map });}");
                // The immediately invoked function captures the current marker and i, so each
                // click handler shows its own point rather than the values left when the loop
                // ends.
                sb.AppendLine("    google.maps.event.addListener(marker" + ControlId + ", 'click', (function (marker" + ControlId + ", i) {return function () {");
                sb.AppendLine("   var contentString" + ControlId + " = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                // The content is always set, but the window opens only for points with a non-empty
                // title, so markers from the padded overloads do nothing when clicked.
                sb.AppendLine("    infowindow" + ControlId + ".setContent(contentString" + ControlId + ");  if (locations[i].title != '') {infowindow" + ControlId + ".open(marker" + ControlId + ".getMap(), marker" + ControlId + ");}  } } ) (marker" + ControlId + ", i) );");
                sb.AppendLine("  }");
                // Every click on the map itself calls addLatLng, which copies the clicked position
                // into the hidden inputs.
                sb.AppendLine("google.maps.event.addListener(map, 'click', addLatLng);");
                sb.AppendLine("}");
                // The function is defined at page level under a fixed name, so every map from this
                // overload writes to the same GetLat and GetLng inputs.
                sb.AppendLine("function addLatLng(event) {var myLatLng = event.latLng;var lat1 = myLatLng.lat();var ln1g = myLatLng.lng();");
                sb.AppendLine("document.getElementById('GetLat').value = lat1;document.getElementById('GetLng').value = ln1g;}");
                sb.AppendLine("</script>");
                // The entry function is passed to addLoadEvent instead of being called here, so
                // the map is built only when that hook runs it.
                sb.AppendLine("<script>addLoadEvent(" + ControlId + "fun);</script>");
                // InnerHtml is assigned without encoding, which the children need because they are
                // already markup and script.
                MainDiv.InnerHtml = input.ToString() + input1.ToString() + MapCtrl.ToString() + sb.ToString();
                return new MvcHtmlString(MainDiv.ToString());
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Shows a single point and animates it. Once per second the marker slides from its current
        /// position toward a target one degree further in both latitude and longitude, and a line
        /// is drawn between the two. Latitude and Longitude must parse as numbers, or the result is
        /// empty.
        /// </summary>
        public static MvcHtmlString GetHTMLForLiveMap(string ControlId
                                               , string Latitude, string Longitude, string Title
                                               , string Desc, string ImgUrl, string ApiUrl
                , string Width, string Height)
        {
            try
            {
                TagBuilder MainDiv = new TagBuilder("div");
                TagBuilder MapCtrl = new TagBuilder("div");
                if (Width == "") { Width = "600px"; } else { Width = Width + "px"; }
                if (Height == "") { Height = "400px"; } else { Height = Height + "px"; }
                MapCtrl.Attributes.Add("style", "width:" + Width + ";height:" + Height + ";");
                MapCtrl.Attributes.Add("id", ControlId);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("<script>");
                sb.AppendLine("function " + ControlId + "Mainfun() {");
                // These variables hold the animation state and are local to the Mainfun closure:
                // numDeltas is how many steps a move is split into, delay is the pause between
                // steps in milliseconds, and i counts the steps.
                sb.AppendLine("var numDeltas = 100;var delay = 0;var i = 0;var deltaLat;var deltaLng;var curtlocation;");
                sb.AppendLine("var locations = [];");
                sb.AppendLine("locations[0] = { lat: " + JsNumber(Latitude) + ", lng: " + JsNumber(Longitude) + ", title: '" + JsText(Title) + "', description: '" + JsText(Desc) + "', icon: '" + JsString(ImgUrl) + "' };");
                // The call works even though the definition comes later, because JavaScript hoists
                // function declarations within Mainfun.
                sb.AppendLine(ControlId + "fun();");
                sb.AppendLine("function " + ControlId + "fun()");
                sb.AppendLine("{ map = new google.maps.Map(document.getElementById('" + ControlId + "'), { zoom: 4, center: new google.maps.LatLng(locations[0].lat, locations[0].lng) });");
                sb.AppendLine("  marker" + ControlId + " = new google.maps.Marker({position: new google.maps.LatLng(locations[0].lat, locations[0].lng),map: map});");
                // The title is tested on the server against the raw Title, so an empty title gives
                // empty info-window content rather than an empty heading.
                if (Title != "")
                {
                    sb.AppendLine("var contentString = '<h4>' + locations[0].title + '</h4><p>' + locations[0].description + '</p>'");
                }
                else { sb.AppendLine("var contentString = '';"); }
                sb.AppendLine("var infowindow = new google.maps.InfoWindow({content: contentString});");
                sb.AppendLine("marker" + ControlId + ".addListener('click', function() { infowindow.open(map, marker" + ControlId + ");});");
                sb.AppendLine("}");
                // myTimer runs every 1000 ms for as long as the page stays open; each tick starts
                // a new transition, which resets the step counter.
                sb.AppendLine("setInterval(myTimer, 1000);");
                sb.AppendLine("function myTimer()");
                sb.AppendLine("{");
                // curtlocation records the marker's position before it moves. The target is that
                // position plus 1 in each coordinate, so 8.5, 78.1 gives a target of 9.5, 79.1.
                sb.AppendLine("curtlocation = { lat: locations[0].lat, lng: locations[0].lng  };");
                sb.AppendLine("var result = { lat: locations[0].lat + 1, lng: locations[0].lng + 1  };");
                sb.AppendLine("transition(result);");
                sb.AppendLine("routemake(result, curtlocation);");
                sb.AppendLine("}");
                sb.AppendLine("function transition(result)");
                sb.AppendLine("{ i = 0;");
                // Each delta is one hundredth of the distance: 0.01 degree, with numDeltas at 100.
                sb.AppendLine("  deltaLat = (result.lat - locations[0].lat) / numDeltas;");
                sb.AppendLine("  deltaLng = (result.lng - locations[0].lng) / numDeltas;");
                sb.AppendLine("  moveMarker" + ControlId + "();");
                sb.AppendLine("}");
                sb.AppendLine("function routemake(result, curtlocation) {");
                // A new polyline is created on every tick, so the segments from earlier ticks stay
                // on the map and form a trail.
                sb.AppendLine("poly" + ControlId + " = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                sb.AppendLine("var path" + ControlId + " = [curtlocation, result];");
                sb.AppendLine("poly" + ControlId + ".setPath(path" + ControlId + ");");
                sb.AppendLine("}");
                sb.AppendLine("function moveMarker" + ControlId + "()");
                // Each call adds one delta. Because i is checked before it is incremented, a
                // transition applies deltas for i from 0 to numDeltas, which is numDeltas + 1
                // times, and pans the map after every step but the last.
                sb.AppendLine("{ locations[0].lat += deltaLat;");
                sb.AppendLine("  locations[0].lng += deltaLng;");
                sb.AppendLine("  var latlng = new google.maps.LatLng(locations[0].lat, locations[0].lng);");
                sb.AppendLine("  marker" + ControlId + ".setPosition(latlng);");
                // With delay at 0, the steps are queued back to back rather than spread across the
                // second.
                sb.AppendLine("  if (i != numDeltas) {i++;setTimeout(moveMarker" + ControlId + ", delay);map.panTo(latlng);}else {}");
                sb.AppendLine("}");
                sb.AppendLine("};");
                sb.AppendLine("</script>");
                sb.AppendLine("<script>addLoadEvent(" + ControlId + "Mainfun);</script>");
                MainDiv.InnerHtml = MapCtrl.ToString() + sb.ToString();
                return new MvcHtmlString(MainDiv.ToString());
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// Draws every point as a marker and joins them in list order with one polyline, so the
        /// order of the lists is the order of the route. The lists follow the same length rule as
        /// GetHTMLForMap.
        /// </summary>
        public static MvcHtmlString GetHTMLForHistoryMap(string ControlId
                                              , List<string> Latitude, List<string> Longitude, List<string> Title
                                              , List<string> Desc, List<string> ImgUrl
                                              , string Width, string Height)
        {
            try
            {
                TagBuilder MainDiv = new TagBuilder("div");
                TagBuilder MapCtrl = new TagBuilder("div");
                if (Width == "") { Width = "600px"; } else { Width = Width + "px"; }
                if (Height == "") { Height = "400px"; } else { Height = Height + "px"; }
                // With no history a single default point is added, as GetHTMLForMap does, so
                // locations[0] exists for centering and for the start of the path.
                if (Latitude.Count == 0) { Latitude.Add("8.764166"); Title.Add(""); Desc.Add(""); ImgUrl.Add(""); }
                if (Longitude.Count == 0) { Longitude.Add("78.134836"); }
                MapCtrl.Attributes.Add("style", "width:" + Width + ";height:" + Height + ";");
                MapCtrl.Attributes.Add("id", ControlId);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("<script>");
                // locations is declared at the top level of the script rather than inside the
                // entry function, so it is a page global that a second history map's script
                // assigns as well.
                sb.AppendLine("var locations = [];");
                for (int j = 0; j <= Latitude.Count - 1; j++)
                {
                    sb.AppendLine("locations[" + j + "] = { lat: " + JsNumber(Latitude[j]) + ", lng: " + JsNumber(Longitude[j]) + ", title: '" + JsText(Title[j]) + "', description: '" + JsText(Desc[j]) + "', icon: '" + JsString(ImgUrl[j]) + "' };");
                }
                sb.AppendLine("function " + ControlId + "fun()");
                sb.AppendLine("{ map = new google.maps.Map(document.getElementById('" + ControlId + "'), { zoom: 4, center: new google.maps.LatLng(locations[0].lat, locations[0].lng) }); infowindow = new google.maps.InfoWindow();");
                sb.AppendLine("  var marker, i;");
                sb.AppendLine("  for (i = 0; i < locations.length; i++)");
                sb.AppendLine("  { if (locations[i].icon != '')");
                sb.AppendLine("    {marker = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map, icon: locations[i].icon });}");
                sb.AppendLine("     else {marker = new google.maps.Marker({position: new google.maps.LatLng(locations[i].lat, locations[i].lng),map: map });}");
                sb.AppendLine("    google.maps.event.addListener(marker, 'click', (function (marker, i) {return function () {");
                sb.AppendLine("    var contentString = '<h4>' + locations[i].title + '</h4><p>' + locations[i].description + '</p>'");
                // Unlike GetHTMLForMap, this opens the window on every click, even when the title
                // and description are empty.
                sb.AppendLine("    infowindow.setContent(contentString);infowindow.open(map, marker);} } ) (marker, i) );");
                sb.AppendLine("  }");
                // The path is drawn only after all markers exist, and it uses the same locations
                // array.
                sb.AppendLine("sethistory()");

                sb.AppendLine("}");
                sb.AppendLine("function sethistory() {");
                sb.AppendLine("poly = new google.maps.Polyline({strokeColor: '#0096df',strokeOpacity: 1.0,strokeWeight: 3,map: map,});");
                sb.AppendLine("var path = [];");
                // path[0] starts as an array holding the first location, and the remaining
                // locations are pushed after it in order; the objects are passed as they are, and
                // the line reads their lat and lng fields.
                sb.AppendLine("path[0] = [locations[0]];");
                sb.AppendLine("var i = 0;");
                // With a single point the loop is skipped, and the path holds only that one
                // position.
                sb.AppendLine("if (i < locations.length - 1) {");
                sb.AppendLine("for (i = 1; i <= locations.length - 1; i++) {path[0].push(locations[i]);}");
                sb.AppendLine("}");
                sb.AppendLine("poly.setPath(path[0]);");
                sb.AppendLine("}");
                sb.AppendLine("</script>");
                sb.AppendLine("<script>addLoadEvent(" + ControlId + "fun);</script>");
                MainDiv.InnerHtml = MapCtrl.ToString() + sb.ToString();
                return new MvcHtmlString(MainDiv.ToString());
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
    }
}
