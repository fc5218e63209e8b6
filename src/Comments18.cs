using WebTheme18.Modules;
using System.Web.Mvc;

/// <summary>
/// Static wrapper that passes the comments request straight to Comments18Module and returns its
/// HTML unchanged.
/// </summary>
public class Comments18
{
    /// <summary>
    /// This methods generates Entire Comments18 HTML
    /// </summary>
    /// <param name="getCommentsRqstMdl">Comments request model</param>
    /// <returns>Entire Comments18 Control HTML</returns>
    public static MvcHtmlString GetHTMLForComments(Comments18Model.GetCommentsRqstMdl getCommentsRqstMdl)
    {
        return Comments18Module.GetHTMLForComments(getCommentsRqstMdl);
    }
}
