using WebTheme18.Modules;
using System.Web.Mvc;


/// <summary>
/// Static wrapper that passes the radio group request to Radio18Module.GetHTMLForRadioGroup and
/// returns its HTML.
/// </summary>
public class Radio18
{
    /// <summary>
    /// This methods generates Entire Radio18 HTML
    /// </summary>
    /// <param name="getRadioRqstMdl">Radio group request model</param>
    /// <returns>Entire Radio18 Control HTML</returns>
    public static MvcHtmlString GetHTMLForRadioButton(Radio18Model.GetRadioRqstMdl getRadioRqstMdl)
    {
        return Radio18Module.GetHTMLForRadioGroup(getRadioRqstMdl);
    }
}
