/*
 * Declares map request and response shapes: static, dynamic, live and route maps, each with a
 * control id, height and width strings, and a Position list of LocationMdl entries. Two
 * address-based variants take street, city, state and pincode in place of positions. Response
 * classes return coordinate pairs or a single id. All coordinates are strings and every list
 * starts empty.
 */
using System.Collections.Generic;

public class Map18Model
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

    /// <summary>
    /// Pairs the Position input list with a ReturnPosition list of latitude and longitude pairs.
    /// </summary>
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
    /// Address-based variant: street, city, state and pincode replace the Position list, and the
    /// same ReturnPosition list is kept.
    /// </summary>
    public class GetDynamicMapRqstMdl1
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public string Street = "";
        public string City = "";
        public string State = "";
        public string Pincode = "";
        public List<GetDynamicMapRspnMdl> ReturnPosition = new List<GetDynamicMapRspnMdl>();

    }

    public class GetDynamicMapRspnMdl
    {
        public string Lattitude = "";
        public string Longitude = "";
    }

    public class GetDynamicMap2RqstMdl
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public List<LocationMdl> Position = new List<LocationMdl>();

    }
    /// <summary>
    /// Response for the second dynamic variant, holding only a ReturnId string.
    /// </summary>
    public class GetDynamicMap2RspnMdl
    {
        public string ReturnId = "";
    }

    /// <summary>
    /// Carries both an address and one coordinate pair on the request, and its response class
    /// repeats the coordinate pair.
    /// </summary>
    public class GetDynamicMap3RqstMdl
    {
        public string ControlId { get; set; } = "";
        public string MapHeight = "";
        public string MapWidth = "";
        public string Street = "";
        public string City = "";
        public string State = "";
        public string Pincode = "";
        public string Lattitude = "";
        public string Longitude = "";
    }
    public class GetDynamicMap3RspnMdl
    {
        public string Lattitude = "";
        public string Longitude = "";
    }
    /// <summary>
    /// Holds only a Position list, with no control id or size.
    /// </summary>
    public class GetMultiRoute
    {
        public List<LocationMdl> Position = new List<LocationMdl>();
    }


    /// <summary>
    /// Latitude, longitude and the texts are strings, so no numeric range or format is checked
    /// here.
    /// </summary>
    public class LocationMdl
    {
        public string Lattitude = "";
        public string Longitude = "";
        public string Title = "";
        public string Description = "";
        public string ImgUrl = "";
    }

    #endregion
    #endregion
}
