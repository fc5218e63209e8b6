/*
 * Builds the login box as one section element. It holds a logo, then a form box with a header and
 * a fieldset, then a release-notes link. The fieldset holds, in order, the message text, one
 * labelled input row per Inputs entry, the remember-me checkbox pair, the other links separated by
 * bars, and the submit button. Pieces are built with TagBuilder and StringBuilder and joined by
 * string concatenation, which renders each TagBuilder through its ToString.
 */
using System.Web;
using System.Web.Mvc;
using System.Text;
using System.Collections.Generic;

public class Login18
{
    /// <summary>
    /// This method generates Login18 HTML
    /// </summary>
    /// <param name="getLoginRqstMdl">Login request model</param>
    /// <returns></returns>
    public static MvcHtmlString GetHTMLForPageHeader(LoginModel.GetLoginRqstMdl getLoginRqstMdl)
    {
        TagBuilder tbLoginbox = new TagBuilder("section");
        tbLoginbox.Attributes.Add(new KeyValuePair<string, string>("class", "LoginBox18"));


        TagBuilder tbheader = new TagBuilder("header");
        // The icon name is appended to fa-, so a TitleIcon of user yields class 'fa fa-user',
        // followed by the title text.
        tbheader.InnerHtml = "<i class='fa fa-" + getLoginRqstMdl.TitleIcon + "'></i>" + getLoginRqstMdl.Title;

        TagBuilder tbfieldset = new TagBuilder("fieldset");

        StringBuilder sbMsgField = new StringBuilder();
        // MsgField is added as is, without encoding, ahead of the input rows.
        sbMsgField.AppendLine(getLoginRqstMdl.MsgField);
        StringBuilder sbTextbox = new StringBuilder();
        // One form-inline row per input, in list order; an empty Inputs list produces no rows.
        for (int i = 0; i <= getLoginRqstMdl.Inputs.Count - 1; i++)
        {
            sbTextbox.AppendLine("<div class='form-inline'>");
            sbTextbox.AppendLine("<label class='width-150'>" + getLoginRqstMdl.Inputs[i].Label + "</label>");
            // Id, Value and maxlength are HTML-encoded, but Type goes in through enum
            // concatenation, which writes the member name: Type.Password yields type='Password',
            // not the Description text.
            sbTextbox.AppendLine("<input  id='" + HttpUtility.HtmlEncode(getLoginRqstMdl.Inputs[i].Id) + "' name='" + HttpUtility.HtmlEncode(getLoginRqstMdl.Inputs[i].Id) + "' type='" + getLoginRqstMdl.Inputs[i].Type + "' value='" + HttpUtility.HtmlEncode(getLoginRqstMdl.Inputs[i].Value) + "' class='form-control width-150' maxlength='" + HttpUtility.HtmlEncode(getLoginRqstMdl.Inputs[i].maxlength) + "' />");
            sbTextbox.AppendLine("</div>");
        }

        TagBuilder tbremember = new TagBuilder("div");
        tbremember.Attributes.Add(new KeyValuePair<string, string>("class", "form-check rpt-chk"));
        // Outputs a checkbox and a hidden "false" input under the same Id, so an unchecked box
        // posts false and a checked one posts its Value first.
        tbremember.InnerHtml = "<label class='form-check-label'><input class='form-check-input' id='" + HttpUtility.HtmlEncode(getLoginRqstMdl.isremeber.Id) + "' name='" + HttpUtility.HtmlEncode(getLoginRqstMdl.isremeber.Id) + "' type='checkbox' value='" + HttpUtility.HtmlEncode(getLoginRqstMdl.isremeber.Value) + "'></input>Remember Me<input id='" + HttpUtility.HtmlEncode(getLoginRqstMdl.isremeber.Id) + "' name='" + HttpUtility.HtmlEncode(getLoginRqstMdl.isremeber.Id) + "' type='hidden' value='false'></input></label>";

        TagBuilder tbLink = new TagBuilder("p");
        StringBuilder sbLink = new StringBuilder();

        for (int i = 0; i <= getLoginRqstMdl.OtherLinks.Count - 1; i++)
        {
            string stoptional = "";
            if (getLoginRqstMdl.OtherLinks[i].IsNewTab == true)
                stoptional = "target='_blank'";
            sbLink.AppendLine("<a href='" + HttpUtility.HtmlEncode(getLoginRqstMdl.OtherLinks[i].Url) + "' " + stoptional + ">");
            sbLink.AppendLine(getLoginRqstMdl.OtherLinks[i].Label);
            sbLink.AppendLine("</a>");
            // A separator follows every link but the last, so three links give link | link | link
            // and one link gives none.
            if (i != getLoginRqstMdl.OtherLinks.Count - 1)
                sbLink.AppendLine("&nbsp;&nbsp;|&nbsp;&nbsp;");
        }
        tbLink.InnerHtml = sbLink.ToString();

        TagBuilder SubmitButton = new TagBuilder("button");
        SubmitButton.Attributes.Add(new KeyValuePair<string, string>("class", "login-btn"));
        SubmitButton.Attributes.Add(new KeyValuePair<string, string>("type", "submit"));
        SubmitButton.InnerHtml = getLoginRqstMdl.SubmitBtnName;

        // Concatenating the TagBuilders calls their ToString, which renders each as a full element
        // with its attributes.
        tbfieldset.InnerHtml = sbMsgField.ToString() + sbTextbox.ToString() + tbremember + tbLink + SubmitButton;

        StringBuilder sbReleaseNotes = new StringBuilder();
        sbReleaseNotes.AppendLine("<p>");
        // The URL is JavaScript-string-encoded first and then HTML-encoded, because it sits inside
        // a JS string inside an HTML attribute. The browser removes the HTML layer before the
        // script runs, so this order of encoding is what makes both layers decode correctly.
        sbReleaseNotes.AppendLine("<a style='font-family:Roboto' onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(getLoginRqstMdl.ReleaseNotesUrl)) + "', '_blank', 'height=600,width=550')\" href='#'>Release Notes</a>");
        sbReleaseNotes.AppendLine("</p>");

        TagBuilder tblogo = new TagBuilder("div");
        tblogo.Attributes.Add(new KeyValuePair<string, string>("class", "logo"));
        // The height value is placed before px, so the default Logo height of 40 yields
        // style='height:40px'.
        tblogo.InnerHtml = "<img src='" + HttpUtility.HtmlEncode(getLoginRqstMdl.logo.url) + "' alt='" + HttpUtility.HtmlEncode(getLoginRqstMdl.logo.name) + "' style='height:" + HttpUtility.HtmlEncode(getLoginRqstMdl.logo.height) + "px' />";

        // The final order is the logo, then the form box wrapping the header and fieldset, then
        // the release-notes paragraph.
        tbLoginbox.InnerHtml = tblogo + "<div class='login18-form-box'>" + tbheader + tbfieldset + "</div>" + sbReleaseNotes.ToString();
        return new MvcHtmlString(tbLoginbox.ToString());
    }
}
