// Stand-in for Google's geocoding web service (maps/api/geocode/xml?address=...): answers from
// the small gazetteer in stubs/gazetteer.csv, matching a part of the address with a place's city
// or pincode, in Google's XML layout; an address it cannot match answers ZERO_RESULTS.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebTheme18.Stubs
{
    public static class GeocodingService
    {
        public static string Answer(string address)
        {
            string[] parts = (address ?? "").Split(',').Select(p => p.Trim()).ToArray();
            foreach (string line in File.ReadAllLines(Path.Combine(StubServer.Folder, "gazetteer.csv")).Skip(1))
            {
                // city, state, pincode, lat, lng
                string[] place = line.Split(',');
                // A part matches only when it equals a row's city, ignoring case, or its pincode,
                // and the first matching row wins; Google's service geocodes the free text
                // instead.
                if (parts.Any(p => string.Equals(p, place[0], StringComparison.OrdinalIgnoreCase) || p == place[2]))
                    return Result(place).ToString();
            }
            return new XElement("GeocodeResponse", new XElement("status", "ZERO_RESULTS")).ToString();
        }

        static XElement Result(string[] place)
        {
            double lat = double.Parse(place[3], CultureInfo.InvariantCulture);
            double lng = double.Parse(place[4], CultureInfo.InvariantCulture);
            // The viewport is always the point plus or minus 0.1 degree, whereas Google's depends
            // on the place.
            return new XElement("GeocodeResponse",
                new XElement("status", "OK"),
                new XElement("result",
                    new XElement("type", "locality"),
                    new XElement("type", "political"),
                    new XElement("formatted_address", place[0] + ", " + place[1] + " " + place[2] + ", India"),
                    new XElement("address_component",
                        new XElement("long_name", place[0]), new XElement("short_name", place[0]),
                        new XElement("type", "locality"), new XElement("type", "political")),
                    new XElement("address_component",
                        new XElement("long_name", place[2]), new XElement("short_name", place[2]),
                        new XElement("type", "postal_code")),
                    new XElement("geometry",
                        new XElement("location", new XElement("lat", place[3]), new XElement("lng", place[4])),
                        new XElement("location_type", "APPROXIMATE"),
                        new XElement("viewport",
                            new XElement("southwest", Point(lat - 0.1, lng - 0.1)),
                            new XElement("northeast", Point(lat + 0.1, lng + 0.1))))));
        }

        static XElement[] Point(double lat, double lng)
        {
            return new[] { new XElement("lat", lat.ToString("0.0000000", CultureInfo.InvariantCulture)), new XElement("lng", lng.ToString("0.0000000", CultureInfo.InvariantCulture)) };
        }
    }
}
