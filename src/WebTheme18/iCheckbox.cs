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
            string mhsName = ((MemberExpression)expression.Body).ToString();
            mhsName = mhsName.Substring(mhsName.IndexOf('.') + 1);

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
            var checkBox = htmlHelper.CheckBox(mhsName, IsChecked, viewhtmlAttributes);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(checkBox.ToHtmlString());

            TagBuilder oStr1 = new TagBuilder("div");
            oStr1.AddCssClass("form-group");
            TagBuilder oStr3 = new TagBuilder("label");
            oStr3.AddCssClass("width-150 pull-left control-label");

            string mhsReqFlg = "";
            if (IsRequired) mhsReqFlg = " <span style='color:red;'>*</span>";
            // InnerHtml is not encoded, so the label text is treated as markup; the required
            // asterisk depends on this.
            oStr3.InnerHtml = LabelText + mhsReqFlg;
            TagBuilder oStr4 = new TagBuilder("div");
            oStr4.AddCssClass("width-150 pull-left");
            oStr4.InnerHtml = sb.ToString();
            oStr1.InnerHtml = oStr3.ToString() + oStr4.ToString();

            return new MvcHtmlString(oStr1.ToString());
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
            string mhsName = ((MemberExpression)expression.Body).ToString();
            mhsName = mhsName.Substring(mhsName.IndexOf('.') + 1);

            // Caller attributes are accepted but never passed on to the checkbox in this variant.
            var checkBox = htmlHelper.CheckBox(mhsName, IsChecked);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(checkBox.ToHtmlString());
            sb.Append("<i></i>");

            TagBuilder oStr1 = new TagBuilder("div");
            oStr1.AddCssClass("form-group");
            TagBuilder oStr3 = new TagBuilder("label");
            // Unlike GetCheckbox, the label text is HTML-encoded here, and the leading space
            // separates it from the box.
            oStr3.SetInnerText(" " + LabelText);
            oStr1.InnerHtml = sb.ToString() + oStr3.ToString();

            return new MvcHtmlString(oStr1.ToString());
        }
    }
}
