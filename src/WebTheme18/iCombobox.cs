/*
 * Renders a labelled drop-down from a list of strings and returns it as one HTML block. The option
 * equal to DisplayProperty is marked selected. A combo script and stylesheet are linked, and a
 * second script is fetched from the theme server on each call and inlined after the block with the
 * control's id put in. If anything fails, the result is an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.IO;
using System.Net;
using System.Web;

namespace WebTheme18
{
    /// <summary>
    /// Represents combo box property
    /// </summary>
    public static class iCombobox
    {
        /// <summary>
        /// Represents combo box property
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="DisplayProperty"></param>
        /// <param name="selectList"></param>
        /// <param name="LabelText"></param>
        /// <param name="IsAutoPostback"></param>
        /// <returns></returns>
        public static MvcHtmlString GetComboRpt(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsAutoPostback = false)
        {
            // A failure anywhere below, such as a null selectList reaching the foreach, is caught
            // by the outer catch, so the page renders without the field instead of throwing.
            try
            {
                TagBuilder myCombo = new TagBuilder("select");
                myCombo.AddCssClass("form-control pointer");
                // The id and the name are the same value, so the posted form key matches the
                // element id used by the inlined script.
                myCombo.Attributes.Add("id", Id);
                myCombo.Attributes.Add("name", Id);
                StringBuilder mysb = new StringBuilder();

                foreach (string oData in selectList)
                {
                    string selected = "";
                    // The comparison is exact and case-sensitive. For ["A","B"] with
                    // DisplayProperty "B", only the second option is marked selected. If no item
                    // matches, no option carries the selected attribute.
                    if (DisplayProperty == oData)
                    {
                        selected = " selected='selected'";
                    }
                    // The same encoded text is used as both the value and the shown text, so the
                    // value posted back is the original string.
                    string option = HttpUtility.HtmlEncode(oData);
                    mysb.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", option, option);
                }

                if (IsAutoPostback)
                    myCombo.Attributes.Add("onchange", "this.form.submit();");

                myCombo.InnerHtml = mysb.ToString();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<script src='https://theme.portal.example/WebTheme18/assets/js/combo.js'></script>");

                string script = "";

                // The script is fetched synchronously on every render. A network error or a
                // non-success response leaves the script empty, so the select still renders and
                // posts as a plain select.
                try
                {
                    // Only WebException is caught here. An error of another type while reading the
                    // stream goes to the outer catch and blanks the whole control, not just the
                    // script.
                    WebRequest myRqst = WebRequest.Create("https://theme.portal.example/WebTheme18/assets/js/comboid.js");
                    using (WebResponse myRspn = myRqst.GetResponse())
                    {
                        using (Stream myStrm = myRspn.GetResponseStream())
                        {
                            using (StreamReader myRdr = new StreamReader(myStrm))
                            {
                                script = myRdr.ReadToEnd();
                            }
                        }
                    }
                }
                catch (WebException)
                {
                    script = "";
                }
                // Each occurrence of the fixed marker text in the fetched script is replaced by
                // the id, escaped as for a JavaScript string. An empty script stays empty.
                script = script.Replace("Malini", HttpUtility.JavaScriptStringEncode(Id));

                sb.AppendLine("<link rel='stylesheet' href='https://theme.portal.example/WebTheme18/assets/css/custom/combo.css' />");
                sb.AppendLine(myCombo.ToString());

                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                TagBuilder labelcontrol = new TagBuilder("label");
                labelcontrol.AddCssClass("filter-col");
                labelcontrol.Attributes["style"] = "margin-right:0;";
                // The ": " suffix is added only to a non-empty label. SetInnerText HTML-encodes
                // the text, so the label cannot carry markup.
                if (LabelText != "") LabelText += ": ";
                labelcontrol.SetInnerText(LabelText);
                divform.InnerHtml = labelcontrol.ToString() + sb.ToString();

                StringBuilder stringBuilderOutput = new StringBuilder();
                stringBuilderOutput.AppendLine(divform.ToString());
                // The inline script is placed after the div, so the select already exists in the
                // page when the script runs.
                stringBuilderOutput.Append("<script>");
                stringBuilderOutput.Append(script);
                stringBuilderOutput.Append("</script>");

                return new MvcHtmlString(stringBuilderOutput.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
    }
}
