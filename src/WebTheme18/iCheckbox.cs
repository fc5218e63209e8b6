using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace WebTheme18
{
    /// <summary>
    /// Represents check box html helper property for controller
    /// </summary>
    public static class iCheckbox
    {
        /// <summary>
        /// Represents check box html helper property for controller
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="LabelText"></param>
        /// <param name="IsChecked"></param>
        /// <param name="IsRequired"></param>
        /// <param name="IsAutoPostback"></param>
        /// <param name="IsReadOnly"></param>
        /// <param name="viewhtmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString GetCheckbox<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression, string LabelText, bool IsChecked = false, bool IsRequired = false, bool IsAutoPostback = false, bool IsReadOnly = false, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());

            // The lambda body must be a member access, or this cast throws. Text after the first
            // dot is kept, e.g. "m.Address.City" gives "Address.City", so nested names bind the
            // same way as in the standard helpers.
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);

            // The caller's dictionary is copied above, so it can serve several calls. A class of
            // the caller's follows the box's own; Add throws if it already holds "readonly" or
            // "onclick", so those keys must not be passed in.
            Helpers.HtmlHelpers.AddClass(viewhtmlAttributes, "checkbox-inline");
            // Browsers ignore readonly on a checkbox, so a read-only box also cancels its clicks;
            // unlike disabled, it still posts its value.
            if (IsReadOnly)
            {
                viewhtmlAttributes.Add("readonly", "");
                viewhtmlAttributes.Add("onclick", "return false;");
            }
            // This submits the enclosing form on every click, so the checkbox must sit inside a
            // form.
            else if (IsAutoPostback)
                viewhtmlAttributes.Add("onclick", "this.form.submit();");
            // The standard helper also emits a hidden false input, and both are placed inside the
            // right-hand div.
            var checkBox = htmlHelper.CheckBox(inputName, IsChecked, viewhtmlAttributes);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(checkBox.ToHtmlString());

            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            TagBuilder labelcontrol = new TagBuilder("label");
            labelcontrol.AddCssClass("width-150 pull-left control-label");

            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            // InnerHtml is not encoded, so the label text is treated as markup; the required
            // asterisk depends on this.
            labelcontrol.InnerHtml = LabelText + strreqd;
            TagBuilder divcontrol = new TagBuilder("div");
            divcontrol.AddCssClass("width-150 pull-left");
            divcontrol.InnerHtml = sb.ToString();
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();

            return new MvcHtmlString(divform.ToString());
        }

        /// <summary>
        /// Represents check box html helper property for controller
        /// </summary>
        /// <typeparam name="TModel"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="htmlHelper"></param>
        /// <param name="expression"></param>
        /// <param name="LabelText"></param>
        /// <param name="IsChecked"></param>
        /// <param name="viewhtmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString GetCheckboxRpt<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression, string LabelText, bool IsChecked = false, IDictionary<string, object> viewhtmlAttributes = null)
        {
            if (viewhtmlAttributes == null)
                viewhtmlAttributes = new Dictionary<string, object>();

            // Uses the same name rule as GetCheckbox: the member path after the first dot.
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);

            // Caller attributes are accepted but never passed on to the checkbox in this variant.
            var checkBox = htmlHelper.CheckBox(inputName, IsChecked);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(checkBox.ToHtmlString());
            sb.Append("<i></i>");

            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            TagBuilder labelcontrol = new TagBuilder("label");
            // Unlike GetCheckbox, the label text is HTML-encoded here, and the leading space
            // separates it from the box.
            labelcontrol.SetInnerText(" " + LabelText);
            divform.InnerHtml = sb.ToString() + labelcontrol.ToString();

            return new MvcHtmlString(divform.ToString());
        }
    }
}
