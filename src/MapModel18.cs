/*
 * Repeats, field for field, Map18Model's static, dynamic, live and route request shapes plus
 * LocationMdl and GetDynamicMapRspnMdl. Nested classes belong to their outer class, so
 * MapModel18.LocationMdl and Map18Model.LocationMdl are distinct types. Moving data between the
 * two families therefore needs a field-by-field copy.
 */
using System.Collections.Generic;

public class MapModel18
{
    #region Request Response Models
    #region Request Models

    public class GetStaticMapRqstMdl
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public List<LocationMdl> Position = new List<LocationMdl>();
    }

    public class GetDynamicMapRqstMdl
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public List<LocationMdl> Position = new List<LocationMdl>();
        public List<GetDynamicMapRspnMdl> ReturnPosition = new List<GetDynamicMapRspnMdl>();

    }
    /// <summary>
    /// Adds ApiUrl and Timmer strings to the usual id, size and Position fields.
    /// </summary>
    public class GetLiveMapRqstMdl
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public string ApiUrl = "";
        public string Timmer = "";
        public List<LocationMdl> Position = new List<LocationMdl>();

    }
    public class GetRouteMapRqstMdl
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public List<LocationMdl> Position = new List<LocationMdl>();

    }

    /// <summary>
    /// Coordinates are kept as strings, so values like 12.97 are stored as text with no range
    /// check.
    /// </summary>
    public class LocationMdl
    {
        public string Lattitude = "";
        public string Longitude = "";
        public string Title = "";
        public string Description = "";
        public string ImgUrl = "";
    }

    public class GetDynamicMapRspnMdl
    {
        public string Lattitude = "";
        public string Longitude = "";
    }
    #endregion
    #endregion
}
