/*
 * Renders maps through Map18, TheMap and iMap and checks the generated HTML and script by
 * substring. Static and Live build request models from coordinate strings, and each position
 * becomes a locations[i] entry in the script. Map18 wraps coordinates in Number('...'), while
 * TheMap and iMap write them bare. An empty position list falls back to one default point at
 * locations[0], and in the cases checked a missing width or height falls back to 600 or 400 px.
 */
using System.Collections.Generic;
using Xunit;
using static Map18Model;

namespace WebTheme18.Tests
{
    public class MapTests
    {
        /// <summary>
        /// latLng is read as latitude, longitude pairs; an odd count would index one past the end
        /// on the last pair.
        /// </summary>
        static GetStaticMapRqstMdl Static(string id, params string[] latLng)
        {
            var model = new GetStaticMapRqstMdl { ControlId = id };
            for (int i = 0; i < latLng.Length; i += 2)
                model.Position.Add(new LocationMdl { Lattitude = latLng[i], Longitude = latLng[i + 1] });
            return model;
        }

        /// <summary>
        /// Three positions with only the first titled; the origin and destination test routes from
        /// the second to the third.
        /// </summary>
        static GetLiveMapRqstMdl Live(string title)
        {
            var model = new GetLiveMapRqstMdl { ControlId = "bus", ApiUrl = "/bus/position" };
            model.Position.Add(new LocationMdl { Lattitude = "13.0827", Longitude = "80.2707", Title = title });
            model.Position.Add(new LocationMdl { Lattitude = "13.0500", Longitude = "80.2100" });
            model.Position.Add(new LocationMdl { Lattitude = "12.9700", Longitude = "80.2200" });
            return model;
        }

        [Fact]
        public void StaticMapsDefaultAnEmptyListAndCentreEachCallOnItsOwnPoint()
        {
            // With no positions the script still declares locations[0] at a default point, and the
            // map div uses the default size.
            string empty = Map18.GetHTMLForStaticMap(Static("m0")).ToString();
            Assert.Contains("locations[0] = { lat: Number('8.764166'), lng: Number('78.134836')", empty);
            Assert.Contains("style=\"width:600px;height:400px;\"", empty);

            // This result is discarded; it is there to show that the later call is centred on its
            // own first position and not on one left over from before.
            Map18.GetHTMLForStaticMap(Static("m1", "13.0827", "80.2707"));
            // Map18 defaults to zoom 12 and uses the given map type.
            string delhi = Map18.GetHTMLForStaticMap(Static("m2", "28.6139", "77.2090"), Map18.MapType.TERRAIN).ToString();
            Assert.Contains("{ zoom: 12, center: new google.maps.LatLng(Number('28.6139'), Number('77.2090')), mapTypeId:google.maps.MapTypeId.TERRAIN}", delhi);

            string theEmpty = TheMap.GetHTMLForStaticMap(Static("t0")).ToString();
            Assert.Contains("locations[0] = { lat: 8.764166, lng: 78.134836, title: ''", theEmpty);
            TheMap.GetHTMLForStaticMap(Static("t1", "13.0827", "80.2707"));
            // TheMap takes the zoom as a number instead, 9 here, and defaults to ROADMAP.
            string theDelhi = TheMap.GetHTMLForStaticMap(Static("t2", "28.6139", "77.2090"), 9).ToString();
            Assert.Contains("{ zoom: 9, center: new google.maps.LatLng(28.6139, 77.2090), mapTypeId:google.maps.MapTypeId.ROADMAP}", theDelhi);
        }

        [Fact]
        public void LiveMapsWithoutATitleDeclareAnEmptyInfoWindow()
        {
            foreach (string html in new[] { Map18.GetHTMLForLiveMap(Live("")).ToString(), TheMap.GetHTMLForLiveMap(Live("")).ToString() })
            {
                // Line endings are normalised first, so the check holds whether the script uses
                // \r\n or \n.
                Assert.Contains("var contentString = '';\n", html.Replace("\r\n", "\n"));
                // Both live maps poll every 10000 ms.
                Assert.Contains("setInterval(myTimer, 10000);", html);
            }
        }

        [Fact]
        public void LiveMapWithOriginAndDestinationWritesTheGivenMapType()
        {
            string html = Map18.GetHTMLForLiveMapWithOriginandDestination(Live("Bus 21"), Map18.MapType.SATELLITE).ToString();
            // The route runs from locations[1] to locations[2] with travel mode WALKING, and
            // ApiUrl becomes the url the script polls.
            Assert.Contains("{ mapTypeId: google.maps.MapTypeId.SATELLITE });", html);
            Assert.Contains("locations[2] = { lat: Number('12.9700'), lng: Number('80.2200'), title: '', description: '', icon: '' };", html);
            Assert.Contains("directionsService.route({origin: locations[1],destination: locations[2],travelMode: 'WALKING'}", html);
            Assert.Contains("url: '/bus/position',", html);
        }

        [Fact]
        public void iMapWithoutCoordinatesShowsTheDefaultPointAndTakesClicks()
        {
            // Empty latitude and longitude lists fall back to the default point; map clicks call
            // addLatLng, which writes into the GetLat element.
            string html = iMap.GetHTMLForMap("pick", new List<string>(), new List<string>()).ToString();
            Assert.Contains("locations[0] = { lat: 8.764166, lng: 78.134836, title: '', description: '', icon: '' };", html);
            Assert.Contains("google.maps.event.addListener(map, 'click', addLatLng);", html);
            Assert.Contains("document.getElementById('GetLat').value = lat1;", html);
        }

        [Fact]
        public void RouteMapsDrawTheLineThroughEveryPosition()
        {
            var route = new GetRouteMapRqstMdl { ControlId = "rt", MapWidth = "800", MapHeight = "300" };
            // The title and description contain & and <, which appear HTML-encoded in the script,
            // so only fragments are matched.
            route.Position.Add(new LocationMdl { Lattitude = "9.92", Longitude = "78.12", Title = "Depot & yard", Description = "Gate <2>" });
            route.Position.Add(new LocationMdl { Lattitude = "10.79", Longitude = "78.70", ImgUrl = "/pin.png" });
            string html = Map18.GetHTMLForRouteMap(route, Map18.MapType.HYBRID).ToString();
            // MapWidth 800 and MapHeight 300 become the div size in px.
            Assert.Contains("<div id=\"rt\" style=\"width:800px;height:300px;\"></div>", html);
            Assert.Contains("amp; yard', description: 'Gate ", html);
            Assert.Contains("lt;2", html);
            Assert.Contains("locations[1] = { lat: Number('10.79'), lng: Number('78.70'), title: '', description: '', icon: '/pin.png' };", html);
            Assert.Contains("{ mapTypeId:google.maps.MapTypeId.HYBRID}", html);
            // The loop pushes every position from index 1 on into the polyline path.
            Assert.Contains("for (i = 1; i <= locations.length - 1; i++) {path[0].push(locations[i]);}", html);

            var other = new GetRouteMapRqstMdl { ControlId = "rt2" };
            other.Position.Add(new LocationMdl { Lattitude = "9.92", Longitude = "78.12", Title = "Depot" });
            other.Position.Add(new LocationMdl { Lattitude = "10.79", Longitude = "78.70" });
            string theRoute = TheMap.GetHTMLForRouteMap(other).ToString();
            Assert.Contains("locations[0] = { lat: 9.92, lng: 78.12, title: 'Depot', description: '', icon: '' };", theRoute);
            // TheMap registers its script as a load handler named after the ControlId plus fun.
            Assert.Contains("<script>addLoadEvent(rt2fun);</script>", theRoute);
        }

        [Fact]
        public void DynamicMapsWriteTheirPositionsAndResultFields()
        {
            var dynamic = new GetDynamicMapRqstMdl { ControlId = "dm" };
            dynamic.Position.Add(new LocationMdl { Lattitude = "9.92", Longitude = "78.12", Title = "A" });
            // The response model's Lattitude and Longitude give the element ids that the click
            // handler fills, and matching text inputs are written out.
            string html = Map18.GetHTMLForDynamicMap(dynamic, new GetDynamicMapRspnMdl { Lattitude = "PLat", Longitude = "PLng" }).ToString();
            Assert.Contains("locations[0] = { lat: Number('9.92'), lng: Number('78.12'), title: 'A', description: '', icon: '' };", html);
            Assert.Contains("document.getElementById('PLat').value = lat1;document.getElementById('PLng').value = ln1g;}", html);
            Assert.Contains("<input id='PLat' name='PLat' type='text'", html);

            var area = new GetDynamicMap2RqstMdl { ControlId = "d2" };
            area.Position.Add(new LocationMdl { Lattitude = "9.92", Longitude = "78.12", Title = "A" });
            area.Position.Add(new LocationMdl { Lattitude = "10.79", Longitude = "78.70", Title = "B" });
            // ReturnId names a hidden input that receives the picked result as a string, and each
            // marker's title is set through textContent.
            string picked = Map18.GetHTMLForDynamicMap2(area, new GetDynamicMap2RspnMdl { ReturnId = "Ret" }).ToString();
            Assert.Contains("locations[1] = { lat: Number('10.79'), lng: Number('78.70'), title: 'B', description: '', icon: '' };", picked);
            Assert.Contains("contentString.appendChild(document.createElement('h4')).textContent = locations[i].title;", picked);
            Assert.Contains("document.getElementById('Ret').value = myObjStr;", picked);
            Assert.Contains("<input type='hidden' id='Ret' value='' />", picked);
        }

        [Fact]
        public void iMapLiveAndHistoryMapsWriteTheirPoints()
        {
            // The empty width falls back to 600 and the given height 300 is used; this live map
            // polls every 1000 ms.
            string live = iMap.GetHTMLForLiveMap("bus", "9.92", "78.12", "Bus 7", "On time", "/bus.png", "/bus/pos", "", "300").ToString();
            Assert.Contains("<div id=\"bus\" style=\"width:600px;height:300px;\"></div>", live);
            Assert.Contains("locations[0] = { lat: 9.92, lng: 78.12, title: 'Bus 7', description: 'On time', icon: '/bus.png' };", live);
            Assert.Contains("setInterval(myTimer, 1000);", live);

            // Width 500 is used and the empty height falls back to 400. 78.70 is written as 78.7,
            // so history coordinates are converted to numbers before output.
            string history = iMap.GetHTMLForHistoryMap("hist", new List<string> { "9.92", "10.79" }, new List<string> { "78.12", "78.70" },
                new List<string> { "Start", "" }, new List<string> { "", "" }, new List<string> { "", "" }, "500", "").ToString();
            Assert.Contains("<div id=\"hist\" style=\"width:500px;height:400px;\"></div>", history);
            Assert.Contains("locations[1] = { lat: 10.79, lng: 78.7, title: '', description: '', icon: '' };", history);
            Assert.Contains("<script>addLoadEvent(histfun);</script>", history);
            // With no points the history map also falls back to the default point.
            Assert.Contains("locations[0] = { lat: 8.764166, lng: 78.134836, title: '', description: '', icon: '' };",
                iMap.GetHTMLForHistoryMap("h0", new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), "", "").ToString());
        }
    }
}
