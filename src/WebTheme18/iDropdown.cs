/*
 * Builds HTML strings for labelled select boxes in an MVC view. Each public method makes a select
 * element with TagBuilder, fills its options from a list of strings, wraps it with a label in a
 * div, and returns the result as an MvcHtmlString. The GetDropdown methods set label and select
 * side by side in two floated boxes whose width classes come from the Length enum. GetDropdownEdit
 * and GetDropdownRpt put the label straight before the select, and GetDropdownEdit sizes its outer
 * div from DivLength. GetMultiselect renders a multiple select plus a box listing the chosen
 * values. Widths become class names through GetEnumDescription, and each method catches every
 * exception and returns empty markup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Web.Mvc;
using System.Web.Routing;

namespace WebTheme18
{
    public static class iDropdown
    {
        /// <summary>
        /// Each member's Description is a column count that GetDropdownEdit puts into a col-md-N
        /// class. L2, the default, yields col-md-4. The numbers are read back as text through
        /// GetEnumDescription, so the member names carry no width.
        /// </summary>
        public enum DivLength
        {
            [Description("2")]
            L1,
            [Description("4")]
            L2,
            [Description("8")]
            L3,
            [Description("12")]
            L4,
        }
        
        /// <summary>
        /// Each Description is the number used in a width-N class on the label and select boxes of
        /// GetDropdown, and L2 yields width-150, the size used when no Length is passed. A member
        /// added without a Description makes GetEnumDescription fall back to the member name,
        /// giving a class such as width-L6.
        /// </summary>
        public enum Length
        {
            [Description("100")]
            L1,
            [Description("150")]
            L2,
            [Description("200")]
            L3,
            [Description("250")]
            L4,
            [Description("300")]
            L5,
        }

        /// <summary>
        /// This form has no required or disabled handling, and both boxes are fixed at width-150. A
        /// call with exactly these four arguments binds here rather than to the overloads with
        /// optional parameters, because C# prefers a candidate that needs no default values filled
        /// in.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText)
        {
            try
            {
                // TagBuilder encodes attribute values when it renders, so Id is not encoded by
                // hand here. The id and name are the same, so the posted form field is keyed by
                // Id.
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);

                StringBuilder innerHtml = new StringBuilder();

                // A null selectList throws here and the catch below returns empty markup. An empty
                // list renders a select with no options.
                foreach (string c in selectList)
                {
                    string selected = "";
                    // This is case-sensitive string equality, and every entry equal to
                    // DisplayProperty is marked. When none matches, including when DisplayProperty
                    // is null, no option carries selected.
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    // Value and text are both the encoded entry, so entry A&B becomes A&amp;B in
                    // both places. Encoding is done by hand because the option text is inserted
                    // raw through InnerHtml below.
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                // InnerHtml is written unescaped, which is why every piece put into it is encoded
                // beforehand.
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                // sb holds the rendered select and, in the read-only overloads, the hidden field
                // after it. AppendLine adds a line break after the select.
                sb.AppendLine(ddlGroup.ToString());

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                // Resolves to "150", so the label gets the classes width-150 pull-left
                // control-label.
                var blength = GetEnumDescription(Length.L2);
                label.AddCssClass("width-" + blength + " pull-left control-label");
                // Stays empty in this overload, so the label never shows a required marker here.
                string reqmark = "";
                // InnerHtml is used rather than SetInnerText so that a marker span can be appended
                // as markup while the label text itself is encoded.
                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                // Same lookup as for the label, so both boxes are width-150 here.
                blength = GetEnumDescription(Length.L2);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                // The result is a form-group div holding the label followed by the div that wraps
                // the select.
                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                // Any exception while building, such as a null list, yields empty markup, so the
                // view shows nothing for this field.
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Adds IsRequired, which puts a required attribute on the select and a red asterisk after
        /// the label. Five-argument calls ending in a bool bind here, since no default needs
        /// filling.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsRequired = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                // Added with an empty value; the attribute's presence alone makes the browser
                // demand a choice before submitting.
                if (IsRequired)
                    ddlGroup.Attributes.Add("required", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                var blength = GetEnumDescription(Length.L2);
                label.AddCssClass("width-" + blength + " pull-left control-label");

                string reqmark = "";
                // The asterisk is raw markup appended after the encoded label text, and it reaches
                // the page unescaped because the label content is set through InnerHtml.
                if (IsRequired)
                    reqmark = " <span style='color:red;'>*</span>";

                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                blength = GetEnumDescription(Length.L2);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Adds IsReadOnly alongside IsRequired; each flag adds its own attribute, so a select may
        /// be both required and disabled.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsRequired = false, bool IsReadOnly = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsRequired)
                    ddlGroup.Attributes.Add("required", "");
                // Disabled is used because the readonly attribute has no effect on select elements
                // in HTML.
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                // This hidden input carries DisplayProperty under the same name as the select, so
                // the form still posts a value for Id when the select is disabled. It is written
                // only then, so an enabled select posts its own choice alone.
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                var blength = GetEnumDescription(Length.L2);
                label.AddCssClass("width-" + blength + " pull-left control-label");

                string reqmark = "";
                if (IsRequired)
                    reqmark = " <span style='color:red;'>*</span>";

                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                blength = GetEnumDescription(Length.L2);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }
        /// <summary>
        /// Adds IsAutoPostback on top of the required and read-only options. Its onchange handler
        /// submits the enclosing form as soon as the user picks another option.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsRequired = false, bool IsReadOnly = false, bool IsAutoPostback = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsRequired)
                    ddlGroup.Attributes.Add("required", "");
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                // Set after the option loop, which works because attributes are read only when
                // ToString renders the tag below. A disabled select raises no change event, so
                // auto-postback has no effect together with IsReadOnly.
                if (IsAutoPostback)
                    ddlGroup.Attributes.Add("onchange", "this.form.submit();");

                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                // The hidden field posts DisplayProperty as given, even when that text matches no
                // entry in the list and no option is shown as selected.
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                var blength = GetEnumDescription(Length.L2);
                label.AddCssClass("width-" + blength + " pull-left control-label");

                string reqmark = "";
                if (IsRequired)
                    reqmark = " <span style='color:red;'>*</span>";

                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                blength = GetEnumDescription(Length.L2);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// In this form the caller also sets both box widths: LabelLength sizes the label and
        /// DdlLength sizes the select's box. For example, LabelLength L1 and DdlLength L4 give
        /// width-100 and width-250.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsRequired = false, bool IsReadOnly = false, bool IsAutoPostback = false,
            Length DdlLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsRequired)
                    ddlGroup.Attributes.Add("required", "");
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                // this.form is the form that contains the select; outside a form it is null and
                // the handler fails in the browser.
                if (IsAutoPostback)
                    ddlGroup.Attributes.Add("onchange", "this.form.submit();");

                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                // Uses LabelLength instead of the fixed L2 of the earlier overloads. A value
                // outside the enum makes GetEnumDescription throw, and this method then returns
                // empty markup.
                var blength = GetEnumDescription(LabelLength);
                label.AddCssClass("width-" + blength + " pull-left control-label");

                string reqmark = "";
                if (IsRequired)
                    reqmark = " <span style='color:red;'>*</span>";

                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                // DdlLength sizes only the wrapping div; the select itself keeps form-control
                // pointer and gets no width class of its own.
                blength = GetEnumDescription(DdlLength);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }

        }
       
        /// <summary>
        /// This is the width-aware variant without auto-postback. When read-only it still writes
        /// the hidden input that mirrors DisplayProperty.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsRequired = false, bool IsReadOnly = false,
            Length DdlLength = Length.L2, Length LabelLength = Length.L2)
        {
            // A call such as (id, value, list, label, true, true, Length.L3) binds to this
            // overload, since its seventh argument cannot convert to the bool IsAutoPostback of
            // the full form.
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsRequired)
                    ddlGroup.Attributes.Add("required", "");
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                // As in the full form, the label's width-N comes from LabelLength. With both
                // defaults the output matches the read-only overload that takes no widths.
                var blength = GetEnumDescription(LabelLength);
                label.AddCssClass("width-" + blength + " pull-left control-label");

                string reqmark = "";
                if (IsRequired)
                    reqmark = " <span style='color:red;'>*</span>";

                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                blength = GetEnumDescription(DdlLength);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }
        /// <summary>
        /// Width-aware variant with IsRequired but no read-only or auto-postback handling, so it
        /// never writes a hidden field and never disables the select.
        /// </summary>
        public static MvcHtmlString GetDropdown(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsRequired = false,
            Length DdlLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsRequired)
                    ddlGroup.Attributes.Add("required", "");


                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                // Label and select widths are chosen independently here, as in the other
                // width-aware overloads.
                var blength = GetEnumDescription(LabelLength);
                label.AddCssClass("width-" + blength + " pull-left control-label");

                string reqmark = "";
                if (IsRequired)
                    reqmark = " <span style='color:red;'>*</span>";

                label.InnerHtml = HttpUtility.HtmlEncode(LabelText) + reqmark;

                TagBuilder div2 = new TagBuilder("div");
                blength = GetEnumDescription(DdlLength);
                div2.AddCssClass("width-" + blength + " pull-left");
                div2.InnerHtml = sb.ToString();

                div1.InnerHtml = label.ToString() + div2.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Compact variant: the label text sits directly before the select inside the form-group
        /// div, with no width boxes and no required or read-only handling. Auto-postback is the
        /// only option.
        /// </summary>
        public static MvcHtmlString GetDropdownRpt(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsAutoPostback = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                // Same handler as in GetDropdown: each change submits the enclosing form.
                if (IsAutoPostback)
                    ddlGroup.Attributes.Add("onchange", "this.form.submit();");

                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                // A filter-col label with an inline zero right margin. SetInnerText encodes the
                // text, so no HtmlEncode call is needed here, unlike in the GetDropdown methods.
                label.AddCssClass("filter-col");
                label.Attributes["style"] = "margin-right:0;";
                // The colon is added only to non-empty text, so an empty label stays empty. A null
                // LabelText is not equal to "" and becomes ": ", since concatenating null yields
                // the empty string.
                if (LabelText != "")
                    LabelText += ": ";
                label.SetInnerText(LabelText);

                // The select markup from sb follows the label directly, without a nested div.
                div1.InnerHtml = label.ToString() + sb.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Edit-form variant: the select gets a fixed width-200 class and a right margin, and the
        /// outer div becomes a col-md-4 column from DivLength.L2. Unlike GetDropdownRpt, the colon
        /// is always added, so an empty label renders as ": ".
        /// </summary>
        public static MvcHtmlString GetDropdownEdit(string Id, string DisplayProperty, List<string> selectList, string LabelText)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                // The select's width is fixed by this class whatever column width the outer div
                // gets.
                ddlGroup.AddCssClass("form-control width-200 margin-right-10");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());

                // DivLength.L2 resolves to "4", giving the classes form-group col-md-4 col-no-pad.
                var dLength = GetEnumDescription(DivLength.L2);
                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group col-md-" + dLength + " col-no-pad");

                TagBuilder label = new TagBuilder("label");
                label.AddCssClass("filter-col task-lab");
                label.Attributes["style"] = "margin-right:0;";
                // The colon is appended unconditionally, and SetInnerText encodes the combined
                // text.
                label.SetInnerText(LabelText + ": ");

                div1.InnerHtml = label.ToString() + sb.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Adds IsReadOnly to the edit variant; the select is disabled and the hidden field written
        /// after it carries DisplayProperty.
        /// </summary>
        public static MvcHtmlString GetDropdownEdit(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsReadOnly = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control width-200 margin-right-10");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                // With Id Status and DisplayProperty Open, this adds a hidden input whose id and
                // name are Status and whose value is Open. Id is encoded by hand because this
                // string does not pass through TagBuilder.
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                var dLength = GetEnumDescription(DivLength.L2);
                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group col-md-" + dLength + " col-no-pad");

                TagBuilder label = new TagBuilder("label");
                label.AddCssClass("filter-col task-lab");
                label.Attributes["style"] = "margin-right:0;";
                label.SetInnerText(LabelText + ": ");

                div1.InnerHtml = label.ToString() + sb.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Adds IsAutoPostback to the read-only edit variant, while the column width stays fixed at
        /// col-md-4.
        /// </summary>
        public static MvcHtmlString GetDropdownEdit(string Id, string DisplayProperty, List<string> selectList, string LabelText, bool IsReadOnly = false, bool IsAutoPostback = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control width-200 margin-right-10");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                // Submits the containing form on each change. With IsReadOnly the select is
                // disabled and never fires the handler.
                if (IsAutoPostback)
                    ddlGroup.Attributes.Add("onchange", "this.form.submit();");

                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                var dLength = GetEnumDescription(DivLength.L2);
                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group col-md-" + dLength + " col-no-pad");

                TagBuilder label = new TagBuilder("label");
                label.AddCssClass("filter-col task-lab");
                label.Attributes["style"] = "margin-right:0;";
                label.SetInnerText(LabelText + ": ");

                div1.InnerHtml = label.ToString() + sb.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Adds TextboxLength, which sets the outer column width only; the select keeps its fixed
        /// width-200. For example, DivLength.L4 yields col-md-12.
        /// </summary>
        public static MvcHtmlString GetDropdownEdit(string Id, string DisplayProperty, List<string> selectList, string LabelText,
            bool IsReadOnly = false, bool IsAutoPostback = false,
            DivLength TextboxLength = DivLength.L2)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control width-200 margin-right-10");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                if (IsReadOnly)
                    ddlGroup.Attributes.Add("disabled", "");

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                if (IsAutoPostback)
                    ddlGroup.Attributes.Add("onchange", "this.form.submit();");

                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());
                if (IsReadOnly)
                    sb.Append("<input type='hidden' id='" + HttpUtility.HtmlEncode(Id) + "' name='" + HttpUtility.HtmlEncode(Id) + "' value='" + HttpUtility.HtmlEncode(DisplayProperty) + "' />");

                // An undefined DivLength value has no matching field, so GetEnumDescription throws
                // and the method returns empty markup.
                var dLength = GetEnumDescription(TextboxLength);
                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group col-md-" + dLength + " col-no-pad");

                TagBuilder label = new TagBuilder("label");
                label.AddCssClass("filter-col task-lab");
                label.Attributes["style"] = "margin-right:0;";
                label.SetInnerText(LabelText + ": ");

                div1.InnerHtml = label.ToString() + sb.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Width-aware edit variant without read-only or auto-postback handling. A call with a
        /// DivLength as its fifth argument binds here, since that argument cannot convert to the
        /// bool IsReadOnly of the wider overload.
        /// </summary>
        public static MvcHtmlString GetDropdownEdit(string Id, string DisplayProperty, List<string> selectList, string LabelText,
            DivLength TextboxLength = DivLength.L2)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control width-200 margin-right-10");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);

                StringBuilder innerHtml = new StringBuilder();

                foreach (string c in selectList)
                {
                    string selected = "";
                    if (DisplayProperty == c)
                    {
                        selected = " selected='selected'";
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                ddlGroup.InnerHtml = innerHtml.ToString();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ddlGroup.ToString());

                // The default L2 gives col-md-4, the same width as the overloads that take no
                // width parameter.
                var dLength = GetEnumDescription(TextboxLength);
                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group col-md-" + dLength + " col-no-pad");

                TagBuilder label = new TagBuilder("label");
                label.AddCssClass("filter-col task-lab");
                label.Attributes["style"] = "margin-right:0;";
                label.SetInnerText(LabelText + ": ");

                div1.InnerHtml = label.ToString() + sb.ToString();

                return MvcHtmlString.Create(div1.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }


        /// <summary>
        /// Renders a multiple-choice select with every entry of DisplayProperty pre-selected,
        /// followed by a box listing those chosen values. It also emits the plugin's script and
        /// stylesheet tags inline on each call, so two such controls on a page emit them twice.
        /// </summary>
        public static MvcHtmlString GetMultiselect(string Id, List<string> DisplayProperty, List<string> selectList, string LabelText, bool IsAutoPostback = false)
        {
            try
            {
                TagBuilder ddlGroup = new TagBuilder("select");
                ddlGroup.AddCssClass("form-control pointer");
                ddlGroup.Attributes.Add("id", Id);
                ddlGroup.Attributes.Add("name", Id);
                // The multiple attribute lets the browser post one value under Id for each chosen
                // option.
                ddlGroup.Attributes.Add("multiple", "multiple");

                StringBuilder innerHtml = new StringBuilder();
                // Collects the encoded text of each selected entry, each followed by a line break,
                // in selectList order.
                string SelectedOption = "";

                foreach (string c in selectList)
                {
                    string selected = "";
                    // A null DisplayProperty throws on Count and the method returns empty markup.
                    // An empty one leaves every option unselected and the summary box empty.
                    for (int i = 0; i < DisplayProperty.Count; i++)
                    {
                        if (DisplayProperty[i] == c)
                        {
                            SelectedOption = SelectedOption + HttpUtility.HtmlEncode(c) + "<br />";
                            selected = " selected='selected'";
                            // Stops at the first match, so an entry repeated in DisplayProperty is
                            // listed only once. An entry repeated in selectList is still listed
                            // once for each occurrence.
                            break;
                        }
                    }
                    innerHtml.AppendFormat("<option value='{0}'" + selected + ">{1}</option>\r\n", HttpUtility.HtmlEncode(c), HttpUtility.HtmlEncode(c));
                }
                if (IsAutoPostback)
                    ddlGroup.Attributes.Add("onchange", "this.form.submit();");

                ddlGroup.InnerHtml = innerHtml.ToString();
                // The summary box's id is Id with 1 appended, so Tags gives Tags1, and Id is
                // encoded by hand because this string does not pass through TagBuilder. For
                // selections A and B, the box holds A and B, each followed by a line break.
                var SelectedResult = "<div class='well well-small' id='" + HttpUtility.HtmlEncode(Id) + "1'>" + SelectedOption + "</div>";

                StringBuilder sb = new StringBuilder();
                // The plugin's script and stylesheet come from an external host and are written
                // inside the form group, ahead of the select.
                sb.AppendLine("<script src='https://cdn.rawgit.com/davidstutz/bootstrap-multiselect/master/dist/js/bootstrap-multiselect.js'></script>");
                sb.AppendLine("<link rel='stylesheet' href='https://cdn.rawgit.com/davidstutz/bootstrap-multiselect/master/dist/css/bootstrap-multiselect.css' />");
                sb.AppendLine(ddlGroup.ToString());
                sb.Append(SelectedResult);

                TagBuilder div1 = new TagBuilder("div");
                div1.AddCssClass("form-group");

                TagBuilder label = new TagBuilder("label");
                label.AddCssClass("filter-col");
                label.Attributes["style"] = "margin-right:0;";
                // Same colon rule as GetDropdownRpt: it is added only when the text is non-empty.
                if (LabelText != "")
                    LabelText += ": ";
                label.SetInnerText(LabelText);

                div1.InnerHtml = label.ToString() + sb.ToString();

                // The div markup is copied into a new builder with a trailing line break before it
                // is returned.
                StringBuilder sbf = new StringBuilder();
                sbf.AppendLine(div1.ToString());

                return MvcHtmlString.Create(sbf.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }
        /// <summary>
        /// Reads the Description attribute of the enum member named by value.ToString(), so
        /// Length.L2 gives "150", and a member without the attribute yields its own name. A value
        /// with no defined member, such as (Length)9, has the name 9, which matches no field. fi is
        /// then null and the call throws, and every caller's catch turns that into empty markup.
        /// </summary>
        private static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            // With inherit set to false, only attributes declared directly on the field are read,
            // and the first one is used.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }
}
