using WebTheme18.Modules;
using System.Web.Mvc;
using static WebTheme18.Models.Communication18Model;

/// <summary>
/// Static wrapper that passes the communication request to Communication18Module and returns its
/// HTML unchanged.
/// </summary>
public class Communication18
{
    /// <summary>
    /// This methods generates Entire Communication18 HTML
    /// </summary>
    /// <param name="getCommunicationRqstMdl">Communication request model</param>
    /// <returns>Entire Communication18 Control HTML</returns>
    public static MvcHtmlString GetHTMLForCommunication(GetCommunicationRqstMdl getCommunicationRqstMdl)
    {
        return Communication18Module.GetHTMLForCommunication(getCommunicationRqstMdl);
    }


}
