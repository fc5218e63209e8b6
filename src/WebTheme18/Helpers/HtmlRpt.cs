/*
 * Renders compact inline filter controls: a text box and a checkbox, each with a label in a
 * form-group div. Class merging reuses HtmlHelpers.AddClass. There are no width columns or
 * required markers; label and control sit side by side.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Linq.Expressions;

namespace WebTheme18.Helpers
{
    public static class HtmlRpt
    {
        /// <summary>
        /// Renders a label with a trailing colon, followed by a text box. IsDate switches to a
        /// wider datepicker class set, and when no value is given it fills in the current date, as
        /// HtmlHelpers.Textboxfor does.
        /// </summary>
        public static MvcHtmlString Textboxfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string DisplayProperty, string LabelText,  bool IsDate = false,  IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            string txcssclass = "form-control input-sm";
            if(IsDate)
            {
                txcssclass = "form-control datepicker input-sm inp margin-right-10 width-100";
            }
            if (string.IsNullOrEmpty(DisplayProperty))
            {
                if (IsDate) DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
            }
            HtmlHelpers.AddClass(viewhtmlAttributes, txcssclass);
            MvcHtmlString mvctextbox = InputExtensions.TextBox(htmlHelper, inputName, DisplayProperty, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvctextbox.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            TagBuilder labelcontrol = new TagBuilder("label");
            labelcontrol.AddCssClass("filter-col");
            labelcontrol.Attributes["style"] = "margin-right:0;";
            // SetInnerText encodes the text, so a LabelText of "A&B" renders as "A&amp;B: ".
            labelcontrol.SetInnerText(LabelText + @": ");
            divform.InnerHtml = labelcontrol.ToString() + sb.ToString();
            return MvcHtmlString.Create(divform.ToString());
        }

        /// <summary>
        /// Renders the checkbox first and its label after it, inside a form-group div. The label
        /// has no for attribute and no class.
        /// </summary>
        public static MvcHtmlString Checkboxfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string LabelText,  IDictionary<string, object> viewhtmlAttributes = null)
        {
            if (viewhtmlAttributes == null) viewhtmlAttributes = new Dictionary<string, object>();
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            // Only the name is passed to CheckBox, so the box gets no added classes. The helper's
            // hidden false input follows it.
            MvcHtmlString mvccheckbox = InputExtensions.CheckBox(htmlHelper, inputName);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvccheckbox.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            TagBuilder labelcontrol = new TagBuilder("label");
            labelcontrol.SetInnerText(LabelText);
            divform.InnerHtml =  sb.ToString() + labelcontrol.ToString();
            return MvcHtmlString.Create(divform.ToString());
        }
    }
}
