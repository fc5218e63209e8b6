/*
 * Builds HTML form fragments that show a value as read-only text. Each one pairs a label element
 * displaying the value with a hidden input of the same id and name, so the value is still posted
 * with the form. Three public builders wrap that pair in different outer markup. They size it with
 * the Description strings of the enum values, which GetEnumDescription reads by reflection and
 * splices into CSS class names. If building throws, a builder returns empty markup instead of
 * failing the view.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Web.Mvc;

namespace WebTheme18
{
    public static class iLabel
    {

        /// <summary>
        /// Each member's Description becomes a width suffix, so GetLabel turns L2 into the class
        /// "width-150". Changing a Description changes the CSS class that is emitted.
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
        /// GetLabelEdit places the Description after "col-md-", so L3 gives "col-md-8".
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
            L4
        }
          
        /// <summary>
        /// Get Label 
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="LabelText">Label of Textbox</param>
        /// <param name="TextboxLength">L1=100,L2=150,L3=200,L4=250,L5=300</param>
        /// <param name="LabelLength">L1 = 100,L2 = 150,L3 = 200,L4 = 250,L5 = 300</param>
        public static MvcHtmlString GetLabel(string Id, string DisplayProperty, string LabelText,
            Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                // The value label shows DisplayProperty HTML-encoded through SetInnerText. Its id
                // and name both equal Id, the same as the hidden input appended after it.
                TagBuilder tb = new TagBuilder("label");
                string sClasses = "form-control inp";
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                tb.SetInnerText(DisplayProperty);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                // A label posts nothing, so the hidden input is what submits DisplayProperty under
                // Id. A null DisplayProperty is posted as an empty value.
                sb.Append(GetHiddenInput(Id, DisplayProperty));
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                TagBuilder divlabel = new TagBuilder("label");
                string lblLength = GetEnumDescription(LabelLength);
                divlabel.AddCssClass("width-" + lblLength + " pull-left control-label");
                // InnerHtml is not encoded, so markup in LabelText renders as HTML here.
                // GetLabelRpt and GetLabelEdit encode it with SetInnerText instead.
                divlabel.InnerHtml = LabelText;
                TagBuilder divcontrol = new TagBuilder("div");
                // The variable is reused for the control column. With the defaults, both columns
                // get "width-150 pull-left".
                lblLength = GetEnumDescription(TextboxLength);
                divcontrol.AddCssClass("width-" + lblLength + " pull-left");
                divcontrol.InnerHtml = sb.ToString();
                divform.InnerHtml = divlabel.ToString() + divcontrol.ToString();
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                // Any failure, such as an enum value that GetEnumDescription cannot resolve, ends
                // here as empty markup.
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Get Label 
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="LabelText">Label of Textbox</param>
        public static MvcHtmlString GetLabelRpt(string Id, string DisplayProperty, string LabelText)
        {
            try
            {
                TagBuilder tb = new TagBuilder("label");
                string sClasses = "form-control inp";
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                tb.SetInnerText(DisplayProperty);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                sb.Append(GetHiddenInput(Id, DisplayProperty));
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                TagBuilder divlabel = new TagBuilder("label");
                divlabel.AddCssClass("filter-col");
                divlabel.Attributes["style"] = "margin-right:0;";
                // The caption is encoded and gets a trailing colon. The label and hidden pair then
                // sit directly in the form-group, with no width classes.
                divlabel.SetInnerText(LabelText + ":");
                divform.InnerHtml = divlabel.ToString() + sb.ToString();
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Get Label For Task Master
        /// </summary>
        /// <param name="Id">Id of Textbox</param>
        /// <param name="DisplayProperty">Display Property to be set into Textbox</param>
        /// <param name="LabelText">Label of Textbox</param>
        /// <param name="LabelLength">L1 = 2,L2 = 4,L3 = 8,L4 = 12</param>
        public static MvcHtmlString GetLabelEdit(string Id, string DisplayProperty, string LabelText,
            DivLength LabelLength = DivLength.L2)
        {
            try
            {
                TagBuilder tb = new TagBuilder("label");
                string sClasses = "filter-col";
                tb.AddCssClass(sClasses);
                tb.Attributes.Add("id", Id);
                tb.Attributes.Add("name", Id);
                tb.Attributes["style"] = "margin-right:0;";
                tb.SetInnerText(DisplayProperty);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(tb.ToString());
                sb.Append(GetHiddenInput(Id, DisplayProperty));
                string lblLength = GetEnumDescription(LabelLength);
                TagBuilder divform = new TagBuilder("div");
                // With the default DivLength.L2, the wrapper's class is "form-group col-md-4
                // col-no-pad".
                divform.AddCssClass("form-group col-md-" + lblLength + " col-no-pad");
                TagBuilder divlabel = new TagBuilder("label");
                divlabel.AddCssClass("filter-col task-lab");
                divlabel.Attributes["style"] = "margin-right:0;";
                divlabel.SetInnerText(LabelText + ":");
                divform.InnerHtml = divlabel.ToString() + sb.ToString();
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                return MvcHtmlString.Create("");
            }
        }

        /// <summary>
        /// Renders a self-closing hidden input whose id and name repeat Id. A null value becomes an
        /// empty value attribute.
        /// </summary>
        private static string GetHiddenInput(string Id, string Value)
        {
            TagBuilder hidden = new TagBuilder("input");
            hidden.Attributes.Add("type", "hidden");
            hidden.Attributes.Add("id", Id);
            hidden.Attributes.Add("name", Id);
            hidden.Attributes.Add("value", Value ?? "");
            return hidden.ToString(TagRenderMode.SelfClosing);
        }

        private static string GetEnumDescription(Enum value)
        {
            // Get the Description attribute value for the enum value
            FieldInfo fi = value.GetType().GetField(value.ToString());
            // For an integer cast to the enum that matches no member, such as (Length)7,
            // GetField("7") returns null and this line throws. The calling builder's catch then
            // returns empty markup.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Only the first Description attribute is used, and a member without one falls back to
            // its name.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }
}
