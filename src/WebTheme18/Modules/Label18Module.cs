/*
 * Builds the markup for a display-only label control as an MvcHtmlString. The output is a
 * form-group div that holds an optional title label, a value label with an optional linked icon,
 * and a hidden input carrying the same value. Enum lengths become width-N CSS class suffixes, and
 * a list of style keywords becomes an inline style attribute. The icon alignment decides whether
 * the icon markup sits before or after the value. If an exception occurs while building, an empty
 * string is returned instead of partial markup.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using static WebTheme18.Label18;
using static WebTheme18.Label18.LabelIcon;
using static WebTheme18.Label18.IconAlign;
using static WebTheme18.Label18.Length;

namespace WebTheme18.Modules
{
    public class Label18Module
    {
        /// <summary>
        /// Value is HTML-encoded before use, while ControlId, LabelTitle and IconAction are placed
        /// into the markup as passed. Example: Labellength L2, LabelTitlelength L1 and LabelTitle
        /// "Name" give a title label with class width-100 and a value label with class width-150.
        /// </summary>
        public static MvcHtmlString GetHTMLForLabel(string ControlId,
                                                    string Value,
                                                    string LabelTitle,
                                                    Length Labellength,
                                                    Length LabelTitlelength,
                                                    LabelIcon Icon,
                                                    IconAlign IconAlign,
                                                    string IconAction,
                                                    bool IsPopup,
                                                    List<ValueStyle> style
                                                    )
        {
            try
            {
                #region Variables, Properties & Class

                // Each length string stays empty when its enum matches none of the listed values,
                // which produces the class "width-" with no suffix.
                string strLength       = "";
                string strLabelLength  = "";

                Value = HttpUtility.HtmlEncode(Value);

                #endregion Variables, Properties & Class


                #region Length

                // Only the value label maps Max, to "auto" (class width-auto). The title length
                // has no Max branch, so Max there leaves strLabelLength empty.
                if      (Labellength == L1)  strLength = "100";
                else if (Labellength == L2)  strLength = "150";
                else if (Labellength == L3)  strLength = "200";
                else if (Labellength == L4)  strLength = "250";
                else if (Labellength == L5)  strLength = "300";
                else if (Labellength == Max) strLength = "auto";

                if      (LabelTitlelength == L1) strLabelLength = "100";
                else if (LabelTitlelength == L2) strLabelLength = "150";
                else if (LabelTitlelength == L3) strLabelLength = "200";
                else if (LabelTitlelength == L4) strLabelLength = "250";
                else if (LabelTitlelength == L5) strLabelLength = "300";

                #endregion Length

                #region Declaration

                var parentDiv = new TagBuilder("div");
                parentDiv.Attributes.Add("class", "form-group form-inline");

                var Content       = new StringBuilder();
                var label         = new StringBuilder();

                #endregion Declaration

                #region Icon

                // label collects the icon markup, which is later spliced into the value label's
                // text. For a popup, IconAction becomes the modal data-target selector with an
                // empty href; otherwise it is the link href. The enum name of Icon becomes the
                // Font Awesome class suffix, so a member named edit gives "fa fa-edit".
                if (Icon != none)
                {

                    if (IsPopup)
                    {
                        label
                        .AppendLine("<a data-toggle='modal' data-target='" + IconAction + "' href=''>");
                    }
                    else
                    {
                        label
                        .AppendLine("<a href='" + IconAction + "'>");
                    }

                    label
                    .AppendLine("<i class='fa fa-" + Icon + "'></i>");

                    label
                    .AppendLine("</a>");
                }
                else
                {
                    // With no icon, label holds only a line break, so the value label gets that
                    // newline in the place the icon would take.
                    label.AppendLine("");

                }
                #endregion Icon

                #region Style

                string LabelStyle = "";

                // A null list writes no style attribute, while an empty list writes style=''. Each
                // entry is compared by its ToString() text against exact lowercase keywords, and
                // any other text adds nothing. Example: bold then italic gives
                // style='font-weight:600;font-style:italic;'.
                if (style != null)
                {
                    LabelStyle = "style='";
                    for (int i = 0; i <= style.Count - 1; i++)
                    {

                        if (style[i].ToString() == "bold") LabelStyle += "font-weight:600;";
                        if (style[i].ToString() == "medium") LabelStyle += "font-weight:500;";
                        if (style[i].ToString() == "italic") LabelStyle += "font-style:italic;";
                    }
                    LabelStyle += "'";
                }

                #endregion Style

                #region Content Area

                string separator = "";

                // The title and the ":&nbsp;" separator appear whenever LabelTitle is not the
                // empty string. A null LabelTitle also takes this branch, producing an empty title
                // label.
                if (LabelTitle != "")
                {
                    separator = ":&nbsp;";
                    
                    Content
                    .AppendLine("<label class='label-title width-" + strLabelLength + "'>"
                    + LabelTitle + "</label>");
                }

                #region alignment

                // Left puts the icon before the value, and any other IconAlign value puts it
                // after. In both branches the hidden input repeats ControlId as id and name and
                // carries the encoded Value, so the value is posted with the form under ControlId.
                if (IconAlign == Left)
                {
                    Content
                    .AppendLine("<label " + LabelStyle + " class='width-" + strLength + "' id='" + ControlId + "'  name='" + ControlId + "'>"
                    + separator + label + "&nbsp;" + Value + "</label><input id='" + ControlId 
                    + "' name='" + ControlId + "' type='hidden' value='" + Value + "' />");
                }
                else
                {
                    Content
                    .AppendLine("<label " + LabelStyle + " class='width-" + strLength + "' id='" + ControlId + "'  name='" + ControlId + "'>"
                    + separator + Value + "&nbsp;" + label + "</label><input id='" + ControlId + "' name='" 
                    + ControlId + "' type='hidden' value='" + Value +"' />");
                }
                #endregion alignment
                #endregion Content Area

                // TagBuilder.InnerHtml takes raw HTML, so the already-built Content is not encoded
                // a second time.
                parentDiv.InnerHtml = Content.ToString();

                return MvcHtmlString.Create(parentDiv.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }
    }
}
