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
            try
            {
                TagBuilder myCombo = new TagBuilder("select");
                myCombo.AddCssClass("form-control pointer");
                myCombo.Attributes.Add("id", Id);
                myCombo.Attributes.Add("name", Id);
                StringBuilder mysb = new StringBuilder();

                foreach (string oData in selectList)
                {
                    string mhsSel = "";
                    // Matching uses the raw, unencoded value, so the display value must equal an
                    // entry exactly, case included. Duplicate entries are each marked selected.
                    if (DisplayProperty == oData)
                    {
                        mhsSel = " selected='selected'";
                    }
                    // The same encoded text is used for both the value and the visible label.
                    string mhsOpt = HttpUtility.HtmlEncode(oData);
                    mysb.AppendFormat("<option value='{0}'" + mhsSel + ">{1}</option>\r\n", mhsOpt, mhsOpt);
                }

                if (IsAutoPostback)
                    myCombo.Attributes.Add("onchange", "this.form.submit();");

                myCombo.InnerHtml = mysb.ToString();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<script src='https://theme.portal.example/WebTheme18/assets/js/combo.js'></script>");

                string mhsScpt = "";

                // The script is fetched synchronously on every render. A network error or a
                // non-success response leaves the script empty, so the select still renders and
                // posts as a plain select.
                try
                {
                    WebRequest myRqst = WebRequest.Create("https://theme.portal.example/WebTheme18/assets/js/comboid.js");
                    using (WebResponse myRspn = myRqst.GetResponse())
                    {
                        using (Stream myStrm = myRspn.GetResponseStream())
                        {
                            using (StreamReader myRdr = new StreamReader(myStrm))
                            {
                                mhsScpt = myRdr.ReadToEnd();
                            }
                        }
                    }
                }
                catch (WebException)
                {
                    mhsScpt = "";
                }
                // Every occurrence of the marker in the fetched script is replaced with the
                // JavaScript-encoded id, which ties the script to this select.
                mhsScpt = mhsScpt.Replace("Malini", HttpUtility.JavaScriptStringEncode(Id));

                sb.AppendLine("<link rel='stylesheet' href='https://theme.portal.example/WebTheme18/assets/css/custom/combo.css' />");
                sb.AppendLine(myCombo.ToString());

                TagBuilder oStr1 = new TagBuilder("div");
                oStr1.AddCssClass("form-group");
                TagBuilder oStr3 = new TagBuilder("label");
                oStr3.AddCssClass("filter-col");
                oStr3.Attributes["style"] = "margin-right:0;";
                // The separator is added only when there is label text, so an empty label renders
                // as an empty label element.
                if (LabelText != "") LabelText += ": ";
                oStr3.SetInnerText(LabelText);
                oStr1.InnerHtml = oStr3.ToString() + sb.ToString();

                StringBuilder oStr4 = new StringBuilder();
                oStr4.AppendLine(oStr1.ToString());
                // The script is placed after the markup so that the select exists when the script
                // runs.
                oStr4.Append("<script>");
                oStr4.Append(mhsScpt);
                oStr4.Append("</script>");

                return new MvcHtmlString(oStr4.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
    }
}
