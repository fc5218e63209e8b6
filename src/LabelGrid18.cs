using WebTheme18.Modules;
using System.Web.Mvc;
using static WebTheme18.Models.PageHeader18Model;


/// <summary>
/// Static wrapper that passes the label grid request to LabelGrid18Module and returns its HTML
/// unchanged.
/// </summary>
public class LabelGrid18
{
    /// <summary>
    /// This methods generates Entire LabelGrid18 HTML
    /// </summary>
    /// <param name="getLabelGridRqstMdl">Label grid request model</param>
    /// <returns>Entire LabelGrid18 Control HTML</returns>
    public static MvcHtmlString GetHTMLForLabelGrid(LabelGrid18Model.GetLabelGridRqstMdl getLabelGridRqstMdl)
    {
        return LabelGrid18Module.GetHTMLForLabelGrid(getLabelGridRqstMdl);
    }
}
