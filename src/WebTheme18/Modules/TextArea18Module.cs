/*
 * Renders textarea controls in two layouts. The labelled version has width classes for the label
 * and the box, a required asterisk and a maxlength attribute; the inline version is just the
 * textarea in a form-group div. Both map the enum widths to width-N class suffixes, HTML-encode
 * Value as the element content, and return an empty string on any exception. The four branches in
 * each method differ only in the asterisk (labelled version) and the disabled attribute.
 */
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace WebTheme18.Modules
{
    public class TextArea18Module
    {
        /// <summary>
        /// When MaxLength is left at its default, the maxlength attribute is still written, with an
        /// empty value.
        /// </summary>
        public static MvcHtmlString GetHTMLForTextArea(string            ControlId,
                                                        string            Value,
                                                        string            LabelText,
                                                        bool              IsRequired,
                                                        bool              IsReadOnly,
                                                        int               Rows,
                                                        TextArea18.Width  BoxWidth,
                                                        TextArea18.Width  LabelWidth,
                                                        string            MaxLength = ""
                                                       )
        {
            try
            {
                #region Variables, Properties & Class

                #region Width

                // An unmatched width leaves the suffix empty, giving class "width-". Example:
                // BoxWidth L5 and LabelWidth L2 give textarea class "form-control width-300" and
                // label class "width-150".
                string boxWidth   = "";
                string labelWidth = "";

                if (BoxWidth == TextArea18.Width.L1)        boxWidth = "100";
                else if (BoxWidth == TextArea18.Width.L2)   boxWidth = "150";
                else if (BoxWidth == TextArea18.Width.L3)   boxWidth = "200";
                else if (BoxWidth == TextArea18.Width.L4)   boxWidth = "250";
                else if (BoxWidth == TextArea18.Width.L5)   boxWidth = "300";

                if (LabelWidth    == TextArea18.Width.L1)   labelWidth = "100";
                else if (LabelWidth == TextArea18.Width.L2) labelWidth = "150";
                else if (LabelWidth == TextArea18.Width.L3) labelWidth = "200";
                else if (LabelWidth == TextArea18.Width.L4) labelWidth = "250";
                else if (LabelWidth == TextArea18.Width.L5) labelWidth = "300";

                #endregion Width

                // MaxLength is encoded so it stays inside the quoted attribute; for example, "500"
                // gives maxlength='500'.
                string maxlengthAttribute = "maxlength='" + HttpUtility.HtmlEncode(MaxLength) + "'"  + "";

                // Value is encoded once here, and every branch writes this encoded text between
                // the textarea tags, where the browser decodes it back for display.
                Value = HttpUtility.HtmlEncode(Value);

                #endregion Variables, Properties & Class

                #region Declaration

                var parentDiv = new TagBuilder ("div");
                parentDiv.Attributes.Add       ("class", "form-inline");

                var txt = new StringBuilder ();

                #endregion Declaration

                // Required only adds the visible asterisk after the label text; no required
                // attribute is put on the textarea.
                if (IsRequired)
                {
                    // Read-only uses disabled, so the textarea's content is not submitted with the
                    // form.
                    if (IsReadOnly)// is requried and readonly
                    {
                        // LabelText and ControlId are inserted into the markup as passed, without
                        // encoding.
                        txt.AppendLine("<label class='width-"+"" + labelWidth + "" + "'>"+"" + LabelText + "&nbsp;<span style='color:red;'>*</span></label>");
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "" + "' disabled " + maxlengthAttribute + ">"
                            + Value + "</textarea>");
                    }
                    else//is requried and not readonly
                    {
                        txt.AppendLine("<label class='width-" + labelWidth + "'>" + LabelText + "&nbsp;<span style='color:red;'>*</span></label>");
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "' "+ maxlengthAttribute + ">"
                            + Value + "</textarea>");
                        
                    }
                }
                else
                {
                    if (IsReadOnly)//is not requried and readonly
                    {
                        txt.AppendLine("<label class='width-" + labelWidth + "'>" + LabelText + "</label>");
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "' disabled " + maxlengthAttribute + ">"
                            + Value + "</textarea>");
                        
                    }
                    else//is not requried and not readonly
                    {
                        txt.AppendLine("<label class='width-" + labelWidth + "" + "'>" + LabelText + "" + "</label>");
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "' " + maxlengthAttribute + ">"
                            + Value + "</textarea>");

                    }
                }


                parentDiv.InnerHtml = txt.ToString ();
                 
                return MvcHtmlString.Create(parentDiv.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Renders the same textarea without a label or maxlength attribute, wrapped in a
        /// form-group div instead of form-inline.
        /// </summary>
        public static MvcHtmlString GetHTMLForTextAreaInline(string ControlId,
                                                        string Value,
                                                        string LabelText,
                                                        bool IsRequired,
                                                        bool IsReadOnly,
                                                        int Rows,
                                                        TextArea18.Width BoxWidth)
        {
            try
            {
                #region Variables, Properties & Class

                #region Width

                string boxWidth = "";

                if (BoxWidth == TextArea18.Width.L1)        boxWidth = "100";
                else if (BoxWidth == TextArea18.Width.L2)   boxWidth = "150";
                else if (BoxWidth == TextArea18.Width.L3)   boxWidth = "200";
                else if (BoxWidth == TextArea18.Width.L4)   boxWidth = "250";
                else if (BoxWidth == TextArea18.Width.L5)   boxWidth = "300";
                #endregion Width

                Value = HttpUtility.HtmlEncode(Value);

                #endregion Variables, Properties & Class

                #region Declaration

                var parentDiv = new TagBuilder("div");
                parentDiv.Attributes.Add  ("class", "form-group");
                var txt = new StringBuilder();

                #endregion Declaration

                // With no label to mark, the required and non-required branches produce identical
                // markup, and only IsReadOnly adds disabled.
                if (IsRequired)
                {
                    if (IsReadOnly)// is requried and readonly
                    {
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "" + "' disabled" + ">"
                            + Value + "</textarea>");
                    }
                    else//is requried and not readonly
                    {
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "'>"
                            + Value + "</textarea>");

                    }
                }
                else
                {
                    if (IsReadOnly)//is not requried and readonly
                    {
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "" + "' disabled" + ">"
                            + Value + "</textarea>");

                    }
                    else//is not requried and not readonly
                    {
                        txt.AppendLine("<textarea id='" + ControlId + "' name='" + ControlId + "' rows='" + Rows + "' class='form-control width-" + boxWidth + "'>"
                            + Value + "</textarea>");

                    }
                }


                // Rows is written directly as the rows attribute, so Rows 4 gives rows='4'.
                parentDiv.InnerHtml = txt.ToString();

                return MvcHtmlString.Create(parentDiv.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }
    }
}
