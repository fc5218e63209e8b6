using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Web.Mvc;

namespace WebTheme18
{
    /// <summary>
    /// Static helpers that build textarea fields; each returns an empty MvcHtmlString if a step
    /// throws.
    /// </summary>
    public static class iTextarea
    {
        /// <summary>
        /// Each Description is the pixel width used in the "width-N" class, e.g. L5 gives
        /// "width-300".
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
            L5
        }

        /// <summary>
        /// Get Textarea 
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="rows">No Of Rows</param>
        /// <param name="LabelText">Label of Textbox</param>
        /// <param name="IsRequired">If TRUE then Add (*) Red</param>
        /// <param name="IsReadOnly">If TRUE then ReadOnly</param>
        /// <param name="MaxLength">Set Max Length of Textbox</param>
        /// <param name="TextboxLength">L1=100,L2=150,L3=200,L4=250,L5=300</param>
        /// <param name="LabelLength">L1 = 100,L2 = 150,L3 = 200,L4 = 250,L5 = 300</param>
        public static MvcHtmlString GetTextarea(string Id, string DisplayProperty, string rows, string LabelText,
            bool IsRequired = false, bool IsReadOnly = false, string MaxLength = "", Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                string sClasses = "form-control inp";
                TagBuilder tb = new TagBuilder("textarea");
                // rows is passed through as text and is not checked to be numeric.
                tb.Attributes.Add("rows", rows);
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                // SetInnerText encodes DisplayProperty, which is the textarea's initial content.
                tb.SetInnerText(DisplayProperty);
                if (IsReadOnly)
                    tb.Attributes.Add("readonly", "");
                 
                // Only the empty string skips maxlength; a null MaxLength still adds the
                // attribute.
                if (MaxLength != "")
                    tb.Attributes.Add("maxlength", MaxLength);

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                // The hidden input shares the textarea's name; it is written only when read-only,
                // so an edited textarea does not post its old text beside the new.
                if (IsReadOnly)
                    sb.Append(GetHiddenInput(Id, DisplayProperty));
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                TagBuilder divlabel = new TagBuilder("label");
                string lblLength = GetEnumDescription(LabelLength);
                divlabel.AddCssClass("width-" + lblLength + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                // LabelText is raw markup here, and the red asterisk is added only when IsRequired
                // is true.
                divlabel.InnerHtml = LabelText + strreqd;
                TagBuilder divcontrol = new TagBuilder("div");
                lblLength = GetEnumDescription(TextboxLength);
                divcontrol.AddCssClass("width-" + lblLength + " pull-left");
                divcontrol.InnerHtml = sb.ToString();
                divform.InnerHtml = divlabel.ToString() + divcontrol.ToString();
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Get Textarea 
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="rows">No Of Rows</param>
        /// <param name="LabelText">Label of Textbox</param>
        /// <param name="IsRequired">If TRUE then Add (*) Red</param>
        /// <param name="TextboxLength">L1=100,L2=150,L3=200,L4=250,L5=300</param>
        /// <param name="LabelLength">L1 = 100,L2 = 150,L3 = 200,L4 = 250,L5 = 300</param>
        public static MvcHtmlString GetTextarea(string Id, string DisplayProperty, string rows, string LabelText,
            bool IsRequired = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            // Unlike the overload above, this one adds no hidden input and has no read-only or
            // max-length options.
            try
            {
                string sClasses = "form-control inp";
                TagBuilder tb = new TagBuilder("textarea");
                tb.Attributes.Add("rows", rows);
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                tb.SetInnerText(DisplayProperty);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                // Layout matches the other overload: label column of LabelLength width beside a
                // textarea column of TextboxLength width.
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                TagBuilder divlabel = new TagBuilder("label");
                string lblLength = GetEnumDescription(LabelLength);
                divlabel.AddCssClass("width-" + lblLength + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                divlabel.InnerHtml = LabelText + strreqd;
                TagBuilder divcontrol = new TagBuilder("div");
                lblLength = GetEnumDescription(TextboxLength);
                divcontrol.AddCssClass("width-" + lblLength + " pull-left");
                divcontrol.InnerHtml = sb.ToString();
                divform.InnerHtml = divlabel.ToString() + divcontrol.ToString();
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }


        /// <summary>
        /// Get Textarea 
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="rows">No Of Rows</param>
        /// <param name="IsRequired">If TRUE then Add (*) Red</param>
        /// <param name="IsReadOnly">If TRUE then ReadOnly</param>
        public static MvcHtmlString GetTextareaFollowUp(string Id, string DisplayProperty, string rows,
            bool IsRequired = false, bool IsReadOnly = false)
        {
            // Renders the textarea, and when read-only the hidden input, with no label or wrapping
            // div; IsRequired is accepted but never used.
            try
            {
                string sClasses = "form-control input-sm";
                TagBuilder tb = new TagBuilder("textarea");
                tb.Attributes.Add("rows", rows);
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                tb.SetInnerText(DisplayProperty);
                if (IsReadOnly)
                    tb.Attributes.Add("readonly", "");
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                if (IsReadOnly)
                    sb.Append(GetHiddenInput(Id, DisplayProperty));
                return MvcHtmlString.Create(sb.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Get Textarea For FollowUp
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="rows">No Of Rows</param>
        /// <param name="IsRequired">If TRUE then Add (*) Red</param>
        public static MvcHtmlString GetTextareaFollowUp(string Id, string DisplayProperty, string rows,
            bool IsRequired = false)
        {
            // Renders only the textarea; a call giving just Id, DisplayProperty, rows and
            // optionally IsRequired is ambiguous with the overload above and will not compile.
            try
            {
                string sClasses = "form-control input-sm";
                TagBuilder tb = new TagBuilder("textarea");
                tb.Attributes.Add("rows", rows);
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                tb.SetInnerText(DisplayProperty);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                return MvcHtmlString.Create(sb.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        private static string GetHiddenInput(string Id, string Value)
        {
            TagBuilder hidden = new TagBuilder("input");
            hidden.Attributes.Add("type", "hidden");
            hidden.Attributes.Add("id", Id);
            hidden.Attributes.Add("name", Id);
            hidden.Attributes.Add("value", Value ?? "");
            return hidden.ToString(TagRenderMode.SelfClosing);
        }

        /// <summary>
        /// Falls back to the member name when no Description exists; an undefined enum value makes
        /// fi null and throws.
        /// </summary>
        private static string GetEnumDescription(Enum value)
        {
            // Get the Description attribute value for the enum value
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }
}
