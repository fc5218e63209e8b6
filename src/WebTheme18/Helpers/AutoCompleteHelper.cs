/*
 * Renders autocomplete inputs for Razor views from a model expression. Both helpers copy the
 * caller's attributes and add data-autocomplete, data-sourceurl and data-valuetarget, plus the
 * form-control input-sm classes. Each puts a script tag before its markup. AutocompleteFor emits
 * one text box with a label inside a form-group div. AutocompleteIdFor emits a hidden field bound
 * to the expression and a separate display text box, with no label or wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace WebTheme18.Helpers
{
    public static class AutoCompleteHelper
    {

        public static MvcHtmlString AutocompleteFor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression, string DisplayProperty, string actionurl, string LabelText, IDictionary<string, object> viewhtmlAttributes = null)
        {
            // Copying keeps the caller's dictionary unchanged, but a caller key named
            // data-autocomplete, data-sourceurl or data-valuetarget still makes the Add calls
            // below throw ArgumentException.
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());

            viewhtmlAttributes.Add("data-autocomplete", true);
            viewhtmlAttributes.Add("data-sourceurl", actionurl);

            Func<TModel, TValue> deleg = expression.Compile();
            object value = null;
            if (htmlHelper.ViewData.Model != null) value = deleg.Invoke(htmlHelper.ViewData.Model);

            // For m => m.Customer.Name the body text is "m.Customer.Name", and cutting through the
            // first dot leaves "Customer.Name"; with no dot IndexOf gives -1, so the whole text is
            // kept.
            string BoundName = expression.Body.ToString();

            BoundName = BoundName.Substring(BoundName.IndexOf('.') + 1);
            viewhtmlAttributes.Add("data-valuetarget", BoundName);
            HtmlHelpers.AddClass(viewhtmlAttributes, "form-control input-sm");

            // The box is named by the bound path but shows DisplayProperty as its value, so that
            // text is what posts under the bound name.
            MvcHtmlString textbox = htmlHelper.TextBox(BoundName, DisplayProperty, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script src='https://theme.zenvevex.com/WebTheme18/assets/js/autocomplete.js'></script>");
            sb.AppendLine(textbox.ToHtmlString());

            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");


            TagBuilder lbl = new TagBuilder("label");
            lbl.AddCssClass("filter-col");
            lbl.Attributes["style"] = "margin-right:0;";
            lbl.SetInnerText(LabelText + ":");

            // The label comes first, then the script and text box; SetInnerText HTML-encodes
            // LabelText, and a colon is appended to it.
            divform.InnerHtml = lbl.ToString() + sb.ToString();
            return new MvcHtmlString(divform.ToString());

        }

        public static MvcHtmlString AutocompleteIdFor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression, string DisplayProperty, string actionurl, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());

            viewhtmlAttributes.Add("data-autocomplete", true);
            viewhtmlAttributes.Add("data-sourceurl", actionurl);

            Func<TModel, TValue> deleg = expression.Compile();
            object value = null;
            if (htmlHelper.ViewData.Model != null) value = deleg.Invoke(htmlHelper.ViewData.Model);

            string BoundName = expression.Body.ToString();
            BoundName = BoundName.Substring(BoundName.IndexOf('.') + 1);
            viewhtmlAttributes.Add("data-valuetarget", BoundName);
            HtmlHelpers.AddClass(viewhtmlAttributes, "form-control input-sm");

            MvcHtmlString hvalue = htmlHelper.HiddenFor(expression);
            // The shown text gets its own name, so the hidden field alone posts the value under
            // BoundName and is the only element that data-valuetarget names.
            MvcHtmlString textbox = htmlHelper.TextBox(BoundName + "_Text", DisplayProperty, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script src='https://theme.zenvevex.com/WebTheme18/assets/js/autocompleteId.js'></script>");
            sb.AppendLine(hvalue.ToHtmlString());
            sb.AppendLine(textbox.ToHtmlString());
            return new MvcHtmlString(sb.ToString());
        }
    }
}
