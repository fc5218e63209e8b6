/*
 * Renders a radio group: a label, with a red asterisk when the field is required, followed by one
 * inline radio input per InputItem. All inputs share ControlID as their name, so they form a
 * single group. An empty InputLabelLength defaults to 150, and any exception returns an empty
 * string.
 */
using System.Text;
using System.Web;
using System.Web.Mvc;
using System;

namespace WebTheme18.Modules
{
    public class Radio18Module
    {
        public static MvcHtmlString GetHTMLForRadioGroup (Radio18Model.GetRadioRqstMdl getRadioRqstMdl)
        {

            try
            {
                #region declaration

                var parentDiv = new TagBuilder ("div");

                if (String.IsNullOrEmpty (getRadioRqstMdl.InputLabelLength))
                {
                    // The default is written back into the caller's request model, not kept in a
                    // local variable.
                    getRadioRqstMdl.InputLabelLength = "150";
                }                

                var label           = new TagBuilder ("label");
                var radios          = new StringBuilder ();

                #endregion declaration

                #region For Label                

                label.Attributes.Add ("class", "width-" + getRadioRqstMdl.InputLabelLength+ "");

                // InputLabel goes in through InnerHtml as raw markup.
                label.InnerHtml = getRadioRqstMdl.InputLabel;

                if    (getRadioRqstMdl.IsRequired) label.InnerHtml += "<span style='color:red;'>*</span>";
                #endregion For Label

                #region For Radio Button

                for (int i = 0; i <= getRadioRqstMdl.InputItem.Count - 1; i++)
                {
                    var radio = new StringBuilder ();
                    string isChecked = "";


                    // The flags are concatenated into one attribute string. Example: an active,
                    // read-only item with postback enabled gives " checked disabled
                    // onchange='this.form.submit();'".
                    if    (getRadioRqstMdl.InputItem[i].IsActive)       isChecked += " checked";
                    if    (getRadioRqstMdl.InputItem[i].IsReadOnly)     isChecked += " disabled";
                    if    (getRadioRqstMdl.IsPostBack)                  isChecked += " onchange='this.form.submit();'";

                    radio.AppendLine("<div class='form-check-inline'>");
                    radio.AppendLine("<label class='form-check-label'>");
                    // Each item's ID, Value and Text are HTML-encoded, while the group name
                    // ControlID is inserted as passed.
                    radio.AppendLine("<input type='radio' class='form-check-input' id='" + HttpUtility.HtmlEncode(getRadioRqstMdl.InputItem[i].ID) + "' name='" + getRadioRqstMdl.ControlID + "' value='" 
                        + HttpUtility.HtmlEncode(getRadioRqstMdl.InputItem[i].Value) + "' " + isChecked + ">"
                        + HttpUtility.HtmlEncode(getRadioRqstMdl.InputItem[i].Text));
                    radio.AppendLine("</label>");
                    radio.AppendLine("</div>");


                    radios.AppendLine(radio.ToString ());
                }

                #endregion For Radio Button

                #region Par

                parentDiv.Attributes.Add ("class", "form-group form-inline");

                parentDiv.InnerHtml = label.ToString() + radios.ToString();

                #endregion Par

                return MvcHtmlString.Create(parentDiv.ToString());
            }
            catch (Exception)
            {
                return MvcHtmlString.Create("");
            }
        }
    }
}
