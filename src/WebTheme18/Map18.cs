/*
 * Normalises map requests and hands them to GoogleMap18Module, which builds the HTML. The shorter
 * overloads fill any argument left out from the shared static MapCenter and MapZoom and from
 * MapType.ROADMAP, then call the fullest overload, and they return an empty MvcHtmlString if
 * anything throws. The full overloads and the dynamic-map methods let exceptions through. Before
 * delegating, every full method rewrites the request's width and height in place as CSS pixel
 * values, and the static map also gets a default position and centre.
 */
using System.Web.Mvc;
using System.Web;
using static Map18Model;

namespace WebTheme18
{
    public class Map18
    {
        /// <summary>
        /// Centre coordinates held as strings. An empty Lattitude is how the static map tells that
        /// no centre was given, so new instances start empty.
        /// </summary>
        public class PositionMdl
        {
            public string Lattitude = "";
            public string Longitude = "";
        }
        public enum MapType
        {
            HYBRID,
            ROADMAP,
            SATELLITE,
            TERRAIN
        }
        /// <summary>
        /// Shared by every request in the process: the shorter overloads read this zoom whenever
        /// the caller gives none, so changing it alters all later maps that omit a zoom.
        /// </summary>
        public static int MapZoom = 12;
        /// <summary>
        /// Shared default centre. While its Lattitude stays empty, each static-map overload that
        /// passes it ends up centred on the request's first position instead.
        /// </summary>
        public static PositionMdl MapCenter = new PositionMdl();
      

        /// <summary>
        /// Uses the shared centre and zoom and a road map. Any exception, such as one from a null
        /// request, yields empty HTML instead of an error.
        /// </summary>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl)
        {
            try
            {
                 return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        /// <summary>
        /// The MapCenter parameter hides the static field of the same name, so the centre passed
        /// here reaches the full overload instead of the shared one.
        /// </summary>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, int MapZoom)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, MapType mapType)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter,int MapZoom)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter, MapType mapType)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, int MapZoom, MapType mapType)
        {
            try
            {
                return GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
            }
            catch { return new MvcHtmlString(""); }
        }
        /// <summary>
        /// There is no try/catch here, so failures reach the caller. Shared fields are not written,
        /// but the request object is: width and height get a px suffix, and Position may gain an
        /// entry.
        /// </summary>
        public static MvcHtmlString GetHTMLForStaticMap(GetStaticMapRqstMdl getStaticMapRqstMdl, PositionMdl MapCenter, int MapZoom, MapType mapType)
        {
            // MapWidth is taken as a bare number, so "800" becomes "800px"; an empty value becomes
            // "600px". A null value is not equal to "", so it becomes "px".
            if (getStaticMapRqstMdl.MapWidth == "") getStaticMapRqstMdl.MapWidth = "600px";else getStaticMapRqstMdl.MapWidth = getStaticMapRqstMdl.MapWidth + "px";
            // Height follows the same rule with a 400px default, so "300" becomes "300px".
            if (getStaticMapRqstMdl.MapHeight == "") getStaticMapRqstMdl.MapHeight = "400px"; else getStaticMapRqstMdl.MapHeight = getStaticMapRqstMdl.MapHeight + "px";
            // A request with no positions gets one fixed default position, so the Position[0] read
            // below always has an element.
            if(getStaticMapRqstMdl.Position.Count == 0)
            { getStaticMapRqstMdl.Position.Add(new LocationMdl { Lattitude = "8.764166", Longitude = "78.134836" }); }
            // An empty latitude means no centre was supplied, so the map is centred on the first
            // position in the request, without writing into the centre passed in.
            if (MapCenter.Lattitude == "")
            {
                MapCenter = new PositionMdl { Lattitude = getStaticMapRqstMdl.Position[0].Lattitude,
                    Longitude = getStaticMapRqstMdl.Position[0].Longitude };
            }
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForStaticMap(getStaticMapRqstMdl, MapCenter, MapZoom, mapType);
        }
        /// <summary>
        /// Live-map overloads mirror the static ones but take no centre. The short forms fill in
        /// the shared zoom and road map and return empty HTML on any exception.
        /// </summary>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl)
        {
            try
            {
                return GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, MapType mapType)
        {
            try
            {
                return GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, mapType);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, int MapZoom)
        {
            try
            {
                return GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        /// <summary>
        /// Only the size is normalised here, and exceptions are not caught.
        /// </summary>
        public static MvcHtmlString GetHTMLForLiveMap(GetLiveMapRqstMdl getLiveMapRqstMdl, int MapZoom, MapType mapType)
        {
            if (getLiveMapRqstMdl.MapWidth == "") getLiveMapRqstMdl.MapWidth = "600px";else getLiveMapRqstMdl.MapWidth = getLiveMapRqstMdl.MapWidth + "px";
            if (getLiveMapRqstMdl.MapHeight == "") getLiveMapRqstMdl.MapHeight = "400px"; else getLiveMapRqstMdl.MapHeight = getLiveMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForLiveMap(getLiveMapRqstMdl, MapZoom, mapType);
        }

        /// <summary>
        /// No shorter overload or try/catch wraps this one, so the caller must give a map type and
        /// handle failures. Zoom is not passed on at all.
        /// </summary>
        public static MvcHtmlString GetHTMLForLiveMapWithOriginandDestination(GetLiveMapRqstMdl getLiveMapRqstMdl,MapType mapType)
        {
            if (getLiveMapRqstMdl.MapWidth == "") getLiveMapRqstMdl.MapWidth = "600px"; else getLiveMapRqstMdl.MapWidth = getLiveMapRqstMdl.MapWidth + "px";
            if (getLiveMapRqstMdl.MapHeight == "") getLiveMapRqstMdl.MapHeight = "400px"; else getLiveMapRqstMdl.MapHeight = getLiveMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForLiveMapWithOriginandDestination(getLiveMapRqstMdl, mapType);
        }

        /// <summary>
        /// Route maps take no centre or zoom. This form only adds the road-map default and turns
        /// exceptions into empty HTML.
        /// </summary>
        public static MvcHtmlString GetHTMLForRouteMap(GetRouteMapRqstMdl getRouteMapRqstMdl)
        {
            try
            {
                return GetHTMLForRouteMap(getRouteMapRqstMdl, MapType.ROADMAP);
            }
            catch { return new MvcHtmlString(""); }
        }
        public static MvcHtmlString GetHTMLForRouteMap(GetRouteMapRqstMdl getRouteMapRqstMdl, MapType mapType)
        {
            if (getRouteMapRqstMdl.MapWidth == "") getRouteMapRqstMdl.MapWidth = "600px";else getRouteMapRqstMdl.MapWidth = getRouteMapRqstMdl.MapWidth + "px";
            if (getRouteMapRqstMdl.MapHeight == "") getRouteMapRqstMdl.MapHeight = "400px"; else getRouteMapRqstMdl.MapHeight = getRouteMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForRouteMap(getRouteMapRqstMdl, mapType);
        }

        /// <summary>
        /// Each dynamic-map method sizes its request the same way and passes the request and
        /// response models straight on, with no other defaults and no exception handling.
        /// </summary>
        public static MvcHtmlString GetHTMLForDynamicMap(GetDynamicMapRqstMdl getDynamicMapRqstMdl, GetDynamicMapRspnMdl getDynamicMapRspnMdl)
        {
            if (getDynamicMapRqstMdl.MapWidth == "") getDynamicMapRqstMdl.MapWidth = "600px"; else getDynamicMapRqstMdl.MapWidth = getDynamicMapRqstMdl.MapWidth + "px";
            if (getDynamicMapRqstMdl.MapHeight == "") getDynamicMapRqstMdl.MapHeight = "400px"; else getDynamicMapRqstMdl.MapHeight = getDynamicMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForDynamicMap(getDynamicMapRqstMdl, getDynamicMapRspnMdl);
        }

        /// <summary>
        /// The method is the same as above but takes the GetDynamicMapRqstMdl1 request type. The
        /// compiler picks between the two by the argument's static type.
        /// </summary>
        public static MvcHtmlString GetHTMLForDynamicMap(GetDynamicMapRqstMdl1 getDynamicMapRqstMdl, GetDynamicMapRspnMdl getDynamicMapRspnMdl)
        {
            if (getDynamicMapRqstMdl.MapWidth == "") getDynamicMapRqstMdl.MapWidth = "600px"; else getDynamicMapRqstMdl.MapWidth = getDynamicMapRqstMdl.MapWidth + "px";
            if (getDynamicMapRqstMdl.MapHeight == "") getDynamicMapRqstMdl.MapHeight = "400px"; else getDynamicMapRqstMdl.MapHeight = getDynamicMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForDynamicMap(getDynamicMapRqstMdl, getDynamicMapRspnMdl);
        }

        public static MvcHtmlString GetHTMLForDynamicMap2(GetDynamicMap2RqstMdl getDynamicMapRqstMdl, GetDynamicMap2RspnMdl getDynamicMapRspnMdl)
        {
            if (getDynamicMapRqstMdl.MapWidth == "") getDynamicMapRqstMdl.MapWidth = "600px"; else getDynamicMapRqstMdl.MapWidth = getDynamicMapRqstMdl.MapWidth + "px";
            if (getDynamicMapRqstMdl.MapHeight == "") getDynamicMapRqstMdl.MapHeight = "400px"; else getDynamicMapRqstMdl.MapHeight = getDynamicMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForDynamicMap2(getDynamicMapRqstMdl, getDynamicMapRspnMdl);
        }

        public static MvcHtmlString GetHTMLForDynamicMap3(GetDynamicMap3RqstMdl getDynamicMapRqstMdl, GetDynamicMap3RspnMdl getDynamicMapRspnMdl)
        {
            if (getDynamicMapRqstMdl.MapWidth == "") getDynamicMapRqstMdl.MapWidth = "600px"; else getDynamicMapRqstMdl.MapWidth = getDynamicMapRqstMdl.MapWidth + "px";
            if (getDynamicMapRqstMdl.MapHeight == "") getDynamicMapRqstMdl.MapHeight = "400px"; else getDynamicMapRqstMdl.MapHeight = getDynamicMapRqstMdl.MapHeight + "px";
            return WebTheme18.Modules.GoogleMap18Module.GetHTMLForDynamicMap3(getDynamicMapRqstMdl, getDynamicMapRspnMdl);
        }
    }
}
