using System.Web;
using System.Web.Mvc;
using static Map18Model;

namespace WebTheme18 
{
    /// <summary>
    /// Represents map in portal
    /// </summary>
    public class TheMap
    {
        /// <summary>
        /// Represents map zoom property
        /// </summary>
        public static int MapZoom = 12;
        /// <summary>
        /// Represents map center property
        /// </summary>
        public static PositionMdl MapCenter = new PositionMdl();
        /// <summary>
        /// Represents a map position
        /// </summary>
        public class PositionMdl
        {
            public string Lattitude = "";
            public string Longitude = "";
        }
        /// <summary>
        /// Represents map type
        /// </summary>
        public enum MapType
        {
            HYBRID,
            ROADMAP,
            SATELLITE,
            TERRAIN
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl)
        {
            // Any exception from the full overload is swallowed, and the page gets empty markup in
            // place of the map.
            try
            {
                // This uses the shared center and zoom with a road map, the defaults for every
                // shorter overload.
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="MapCenter"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter)
        {
            try
            {
                // A center with an empty latitude is replaced, for this call only, by the first
                // position; the object passed in is not modified.
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="MapZoom"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, int MapZoom)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, MapType mapType)
        {
            try
            {
                // Only the map type comes from the caller; the center and zoom are the shared
                // static values.
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="MapCenter"></param>
        /// <param name="MapZoom"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter, int MapZoom)
        {
            try
            {
                // The type defaults to a road map when the caller supplies the center and zoom.
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="MapCenter"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter, MapType mapType)
        {
            try
            {
                // The zoom is the shared static value, 12 unless changed elsewhere.
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="MapZoom"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, int MapZoom, MapType mapType)
        {
            try
            {
                // The center is the shared static MapCenter; while its latitude is empty, each
                // call centres on its own first position.
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents static map property
        /// </summary>
        /// <param name="getStaticMapRqstMdl"></param>
        /// <param name="MapCenter"></param>
        /// <param name="MapZoom"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter, int MapZoom, MapType mapType) 
        {
            // Widths arrive as bare numbers and the unit is appended here, e.g. "800" becomes
            // "800px"; empty falls back to 600px. The request model is changed in place, so the
            // caller's object carries the suffixed value afterwards.
            if (getStaticMapRqstMdl.MapWidth == "") getStaticMapRqstMdl.MapWidth = "600px";
            else getStaticMapRqstMdl.MapWidth = getStaticMapRqstMdl.MapWidth + "px";

            // Same rule for height: "300" becomes "300px", and empty gives 400px.
            if (getStaticMapRqstMdl.MapHeight == "") getStaticMapRqstMdl.MapHeight = "400px";
            else getStaticMapRqstMdl.MapHeight = getStaticMapRqstMdl.MapHeight + "px";

            if (getStaticMapRqstMdl.Position.Count == 0)
            {
                getStaticMapRqstMdl.Position.Add(new LocationMdl { Lattitude = "8.764166", Longitude = "78.134836" });
            }

            // With no latitude on the center, the map centres on the first position. The shorter
            // overloads pass the shared static MapCenter, so it is replaced here, not written.
            if (MapCenter.Lattitude == "")
            {
                MapCenter = new PositionMdl { Lattitude = getStaticMapRqstMdl.Position[0].Lattitude,
                    Longitude = getStaticMapRqstMdl.Position[0].Longitude };
            }

            // All sizing and centring defaults must be settled before this call, since the module
            // receives the values as they now stand.
            return Modules.TheGoogleMapModule.GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
        }
        /// <summary>
        /// Represents live map property
        /// </summary>
        /// <param name="getLiveMapRqstMdl"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl)
        {
            try
            {
                // Like the static overloads, any failure yields empty markup and no exception.
                return GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents live map property
        /// </summary>
        /// <param name="getLiveMapRqstMdl"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, MapType mapType)
        {
            try
            {
                return GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, mapType);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents live map property
        /// </summary>
        /// <param name="getLiveMapRqstMdl"></param>
        /// <param name="MapZoom"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, int MapZoom)
        {
            try
            {
                return GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents live map property
        /// </summary>
        /// <param name="getLiveMapRqstMdl"></param>
        /// <param name="MapZoom"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, int MapZoom, MapType mapType)
        {
            // Live maps follow the same size rule as static maps: a bare number gets "px", and
            // empty gives 600 by 400.
            if (getLiveMapRqstMdl.MapWidth == "") getLiveMapRqstMdl.MapWidth = "600px";
            else getLiveMapRqstMdl.MapWidth = getLiveMapRqstMdl.MapWidth + "px";

            if (getLiveMapRqstMdl.MapHeight == "") getLiveMapRqstMdl.MapHeight = "400px";
            else getLiveMapRqstMdl.MapHeight = getLiveMapRqstMdl.MapHeight + "px";

            // No center is computed for live maps; only the zoom and the type are passed on.
            return Modules.TheGoogleMapModule.GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, mapType);
        }
        /// <summary>
        /// Represents route map property
        /// </summary>
        /// <param name="getRouteMapRqstMdl"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForRouteMap(GetRouteMapRqstMdl getRouteMapRqstMdl)
        {
            try
            {
                // Route maps take no zoom or center, only the type, which defaults to a road map.
                return GetHTMLForRouteMap(getRouteMapRqstMdl, MapType.ROADMAP);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Represents route map property
        /// </summary>
        /// <param name="getRouteMapRqstMdl"></param>
        /// <param name="mapType"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForRouteMap(GetRouteMapRqstMdl getRouteMapRqstMdl, MapType mapType)
        {
            // Same size rule as the other map kinds; the request model is changed in place.
            if (getRouteMapRqstMdl.MapWidth == "") getRouteMapRqstMdl.MapWidth = "600px";
            else getRouteMapRqstMdl.MapWidth = getRouteMapRqstMdl.MapWidth + "px";

            if (getRouteMapRqstMdl.MapHeight == "") getRouteMapRqstMdl.MapHeight = "400px";
            else getRouteMapRqstMdl.MapHeight = getRouteMapRqstMdl.MapHeight + "px";

            return Modules.TheGoogleMapModule.GetHTMLForRouteMap(getRouteMapRqstMdl, mapType);
        }
        /// <summary>
        /// Represents dynamic map property
        /// </summary>
        /// <param name="getDynamicMapRqstMdl"></param>
        /// <param name="getDynamicMapRspnMdl"></param>
        /// <returns></returns>
        public static MvcHtmlString GetHTMLForDynamicMap(GetDynamicMapRqstMdl1 getDynamicMapRqstMdl, GetDynamicMapRspnMdl getDynamicMapRspnMdl)
        {
            // Only here is null handled like empty, so a null width still gets the 600px default.
            if (string.IsNullOrEmpty(getDynamicMapRqstMdl.MapWidth)) getDynamicMapRqstMdl.MapWidth = "600px";
            else getDynamicMapRqstMdl.MapWidth = getDynamicMapRqstMdl.MapWidth + "px";

            if (string.IsNullOrEmpty(getDynamicMapRqstMdl.MapHeight)) getDynamicMapRqstMdl.MapHeight = "400px";
            else getDynamicMapRqstMdl.MapHeight = getDynamicMapRqstMdl.MapHeight + "px";

            // This overload has no try/catch, so exceptions from the module reach the caller.
            return Modules.TheGoogleMapModule.GetHTMLForDynamicMap(getDynamicMapRqstMdl, getDynamicMapRspnMdl);
        }
    }
}
