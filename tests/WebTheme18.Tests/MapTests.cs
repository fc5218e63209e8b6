using System.Collections.Generic;
using Xunit;
using static Map18Model;

namespace WebTheme18.Tests
{
    public class MapTests
    {
        static GetStaticMapRqstMdl Static(string id, params string[] latLng)
        {
            var model = new GetStaticMapRqstMdl { ControlId = id };
            for (int i = 0; i < latLng.Length; i += 2)
                model.Position.Add(new LocationMdl { Lattitude = latLng[i], Longitude = latLng[i + 1] });
            return model;
        }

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
            string empty = Map18.GetHTMLForStaticMap(Static("m0")).ToString();
            Assert.Contains("locations[0] = { lat: Number('8.764166'), lng: Number('78.134836')", empty);
            Assert.Contains("style=\"width:600px;height:400px;\"", empty);

            Map18.GetHTMLForStaticMap(Static("m1", "13.0827", "80.2707"));
            string delhi = Map18.GetHTMLForStaticMap(Static("m2", "28.6139", "77.2090"), Map18.MapType.TERRAIN).ToString();
            Assert.Contains("{ zoom: 12, center: new google.maps.LatLng(Number('28.6139'), Number('77.2090')), mapTypeId:google.maps.MapTypeId.TERRAIN}", delhi);

            string theEmpty = TheMap.GetHTMLForStaticMap(Static("t0")).ToString();
            Assert.Contains("locations[0] = { lat: 8.764166, lng: 78.134836, title: ''", theEmpty);
            TheMap.GetHTMLForStaticMap(Static("t1", "13.0827", "80.2707"));
            string theDelhi = TheMap.GetHTMLForStaticMap(Static("t2", "28.6139", "77.2090"), 9).ToString();
            Assert.Contains("{ zoom: 9, center: new google.maps.LatLng(28.6139, 77.2090), mapTypeId:google.maps.MapTypeId.ROADMAP}", theDelhi);
        }

        [Fact]
        public void LiveMapsWithoutATitleDeclareAnEmptyInfoWindow()
        {
            foreach (string html in new[] { Map18.GetHTMLForLiveMap(Live("")).ToString(), TheMap.GetHTMLForLiveMap(Live("")).ToString() })
            {
                Assert.Contains("var contentString = '';\n", html.Replace("\r\n", "\n"));
                Assert.Contains("setInterval(myTimer, 10000);", html);
            }
        }

        [Fact]
        public void LiveMapWithOriginAndDestinationWritesTheGivenMapType()
        {
            string html = Map18.GetHTMLForLiveMapWithOriginandDestination(Live("Bus 21"), Map18.MapType.SATELLITE).ToString();
            Assert.Contains("{ mapTypeId: google.maps.MapTypeId.SATELLITE });", html);
            Assert.Contains("locations[2] = { lat: Number('12.9700'), lng: Number('80.2200'), title: '', description: '', icon: '' };", html);
            Assert.Contains("directionsService.route({origin: locations[1],destination: locations[2],travelMode: 'WALKING'}", html);
            Assert.Contains("url: '/bus/position',", html);
        }

        [Fact]
        public void iMapWithoutCoordinatesShowsTheDefaultPointAndTakesClicks()
        {
            string html = iMap.GetHTMLForMap("pick", new List<string>(), new List<string>()).ToString();
            Assert.Contains("locations[0] = { lat: 8.764166, lng: 78.134836, title: '', description: '', icon: '' };", html);
            Assert.Contains("google.maps.event.addListener(map, 'click', addLatLng);", html);
            Assert.Contains("document.getElementById('GetLat').value = lat1;", html);
        }
    }
}
