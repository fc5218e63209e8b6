/*
 * Renders labeled form controls for Razor views. Each one turns a model member expression into a
 * field name and asks the built-in MVC TextBox, TextArea, CheckBox, DropDownList, ListBox,
 * RadioButton or Label helper for the element. The result is wrapped in div and label markup built
 * with TagBuilder. Every public method takes the same steps in order: copy the attributes, derive
 * the name, merge the control's class through AddClass, add flag attributes, render, then assemble
 * the label and the control. Widths come from Length members, which GetEnumDescription turns into
 * the number text of a width class. No state is shared, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Linq.Expressions;
using System.Reflection;

namespace WebTheme18.Helpers
{
    /// <summary>
    /// Extension methods that wrap one form control in a "form-group" div with a left-floated label
    /// and a fixed-width control column. Every method writes into a copy of the caller's attribute
    /// dictionary, so one dictionary can serve several calls; a class in it follows the control's
    /// own. It must not already hold "required" (or "rows", "type", "checked", "disabled",
    /// "data-*" where those are added), or Add throws.
    /// </summary>
    public static class HtmlHelpers
    {
        /// <summary>
        /// Each member's Description text is spliced into a class name, so S yields "width-150" and
        /// XL yields "width-300". A member added without a Description would fall back to its own
        /// name, giving for example "width-S".
        /// </summary>
        public enum Length
        {
            [Description("150")]
            S,
            [Description("200")]
            M,
            [Description("250")]
            L,
            [Description("300")]
            XL
        }
        
        /// <summary>
        /// Renders a text input for the member, with DisplayProperty as its value. IsDate adds the
        /// datepicker class and supplies a default date when no value is given. LabelLength sizes
        /// the label column and TextboxLength sizes the input column.
        /// </summary>
        public static MvcHtmlString Textboxfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string DisplayProperty, string LabelText,bool IsRequired=false, bool IsDate=false, Length TextboxLength = Length.S, Length LabelLength = Length.S,IDictionary<string, object> viewhtmlAttributes = null )
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            // The body must be a plain member access, or this cast throws InvalidCastException; a
            // method call is one such case. For m => m.Address.City the text of the body is
            // "m.Address.City".
            string inputName = ((MemberExpression)expression.Body).ToString();
            // Everything up to the first dot is dropped, which removes the lambda parameter. So
            // "m.Address.City" becomes "Address.City", the dotted form used for nested fields.
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            string txcssclass = "form-control inp";
            if(IsDate)
            {
                txcssclass = "form-control inp datepicker";
            }
            // Only a date field with a null or empty value gets a default: the current date in
            // day, abbreviated month, year form, using the current culture's month names. A
            // non-date field keeps its null or empty value.
            if (string.IsNullOrEmpty(DisplayProperty))
            {
                if (IsDate) DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
            }
           
            // Runs on every call, and the caller's class ends up after the control's own. With a
            // caller class "x" the result is "form-control inp x"; with no caller class it is
            // "form-control inp datepicker" for a date field.
            AddClass(viewhtmlAttributes, txcssclass);
            // The empty value is enough, because HTML treats the attribute as present. The red
            // asterisk added below depends on the same flag.
            if (IsRequired) viewhtmlAttributes.Add("required", "");
            // The helper derives the id from the name by turning dots into underscores, so
            // "Address.City" gets id "Address_City".
            MvcHtmlString mvctextbox = InputExtensions.TextBox(htmlHelper, inputName, DisplayProperty, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvctextbox.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            //construct label
            TagBuilder labelcontrol = new TagBuilder("label");
            string lblLength = GetEnumDescription(LabelLength);
            // For LabelLength = Length.M the label gets the classes "width-200 pull-left
            // control-label".
            labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            // LabelText is assigned as InnerHtml, so it is not encoded. That is what lets the
            // asterisk span render after it.
            labelcontrol.InnerHtml = LabelText + strreqd;

            TagBuilder divcontrol = new TagBuilder("div");
            // lblLength is reused here for the control column and now holds TextboxLength's
            // number.
            lblLength = GetEnumDescription(TextboxLength);
            divcontrol.AddCssClass("width-" + lblLength + " pull-left");
            divcontrol.InnerHtml = sb.ToString();
            // append to container
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
            //Generate Result
            return MvcHtmlString.Create(divform.ToString());
        }

        /// <summary>
        /// Uses the same two-column layout as Textboxfor, with a multi-line text area. It takes no
        /// value argument, so the helper looks up the content by name in model state and view data.
        /// </summary>
        public static MvcHtmlString Textareafor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string LabelText, bool IsRequired = false, int rows=3, Length TextboxLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            AddClass(viewhtmlAttributes, "form-control inp");
            // The boxed int renders as its decimal text, so rows = 3 gives rows="3".
            viewhtmlAttributes.Add("rows", rows);
            if (IsRequired) viewhtmlAttributes.Add("required", "");
            MvcHtmlString mvctextarea = TextAreaExtensions.TextArea(htmlHelper, inputName, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvctextarea.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            //construct label
            TagBuilder labelcontrol = new TagBuilder("label");
            string lblLength = GetEnumDescription(LabelLength);
            labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            labelcontrol.InnerHtml = LabelText + strreqd;
            // construct div and form control cinfiguration
            TagBuilder divcontrol = new TagBuilder("div");
            lblLength = GetEnumDescription(TextboxLength);
            divcontrol.AddCssClass("width-" + lblLength + " pull-left");
            divcontrol.InnerHtml = sb.ToString();
            // append to container
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
            //Generate Result
            return MvcHtmlString.Create(divform.ToString());
        }

        /// <summary>
        /// Renders a checkbox with its label on the left. The box sits in a "checkbox-inline" div
        /// with no width class, so LabelLength is the only width that applies.
        /// </summary>
        public static MvcHtmlString Checkboxfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string LabelText, bool IsRequired = false, bool IsChecked = false, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);

            AddClass(viewhtmlAttributes, "checkbox-inline");
            if (IsChecked) viewhtmlAttributes.Add("checked", "checked");
            if (IsRequired) viewhtmlAttributes.Add("required", "");
            // MVC's CheckBox helper also writes a hidden input with the same name and the value
            // false after the box, so both end up in the column div.
            MvcHtmlString mvccheckbox = InputExtensions.CheckBox(htmlHelper, inputName, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvccheckbox.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            //construct label
            TagBuilder labelcontrol = new TagBuilder("label");
            string lblLength = GetEnumDescription(LabelLength);
            labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            labelcontrol.InnerHtml = LabelText + strreqd;

            TagBuilder divcontrol = new TagBuilder("div");
            divcontrol.AddCssClass("checkbox-inline");
            divcontrol.InnerHtml = sb.ToString();
            // append to container
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
            //Generate Result
            return MvcHtmlString.Create(divform.ToString());
        }
        /// <summary>
        /// Renders a select list in a compact layout: a single div holds an inline label with a
        /// trailing colon, then the select. Any exception inside yields empty markup instead of
        /// propagating.
        /// </summary>
        public static MvcHtmlString DropdownlistEditfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            IEnumerable<SelectListItem> selectList, string LabelText, bool IsRequired = false, bool IsReadOnly = false, Length DropdownLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            try
            {
                viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
                string inputName = ((MemberExpression)expression.Body).ToString();
                inputName = inputName.Substring(inputName.IndexOf('.') + 1);
                AddClass(viewhtmlAttributes, "form-control pointer");
                if (IsRequired) viewhtmlAttributes.Add("required", "");
                // A disabled select cannot be changed, and browsers leave disabled fields out of
                // the posted form.
                if (IsReadOnly) viewhtmlAttributes.Add("disabled", "");
                MvcHtmlString mvcddl = SelectExtensions.DropDownList(htmlHelper, inputName, selectList, viewhtmlAttributes);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(mvcddl.ToHtmlString());

                string ddllength = GetEnumDescription(DropdownLength);
                TagBuilder divcontrol = new TagBuilder("div");
                // For DropdownLength = Length.S the div's classes are "form-group col-md-150
                // col-no-pad".
                divcontrol.AddCssClass("form-group col-md-" + ddllength + " col-no-pad");

                TagBuilder labelcontrol = new TagBuilder("label");
                labelcontrol.AddCssClass("filter-col task-lab");
                labelcontrol.Attributes["style"] = "margin-right:0;";
                // SetInnerText HTML-encodes the label text, unlike the InnerHtml labels in the
                // other methods. No required asterisk is added here.
                labelcontrol.SetInnerText(LabelText + @": ");

                divcontrol.InnerHtml = labelcontrol.ToString() + sb.ToString();

                return MvcHtmlString.Create(divcontrol.ToString());
            }
            catch
            {
                // The catch has no filter, so any failure above is shown as nothing in the view.
                // That includes a cast failure on the expression and an ArgumentException from a
                // duplicate key.
                return MvcHtmlString.Empty;
            }
        }
        /// <summary>
        /// Uses the same two-column layout as Textboxfor, holding a select list. IsReadOnly renders
        /// the select as disabled. As in DropdownlistEditfor, any exception returns empty markup.
        /// </summary>
        public static MvcHtmlString Dropdownlistfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            IEnumerable<SelectListItem> selectList, string LabelText, bool IsRequired = false, bool IsReadOnly = false, Length DropdownLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            try
            {
                viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
                string inputName = ((MemberExpression)expression.Body).ToString();
                inputName = inputName.Substring(inputName.IndexOf('.') + 1);
                AddClass(viewhtmlAttributes, "form-control margin-right-10");
                if (IsRequired) viewhtmlAttributes.Add("required", "");
                if (IsReadOnly) viewhtmlAttributes.Add("disabled", "");
                MvcHtmlString mvcddl = SelectExtensions.DropDownList(htmlHelper, inputName, selectList, viewhtmlAttributes);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(mvcddl.ToHtmlString());
                // construct new container object
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                //construct label
                TagBuilder labelcontrol = new TagBuilder("label");
                string lblLength = GetEnumDescription(LabelLength);
                labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
                string strreqd = "";
                if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
                labelcontrol.InnerHtml = LabelText + strreqd;

                TagBuilder divcontrol = new TagBuilder("div");
                // The control column width comes from DropdownLength, for example "width-250
                // pull-left" for Length.L.
                lblLength = GetEnumDescription(DropdownLength);
                divcontrol.AddCssClass("width-" + lblLength + " pull-left");
                divcontrol.InnerHtml = sb.ToString();
                // append to container
                divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
                //Generate Result
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                return MvcHtmlString.Empty;
            }
        }
        /// <summary>
        /// Renders a file picker in the two-column layout, sized by UploaderLength and LabelLength.
        /// </summary>
        public static MvcHtmlString FileUpload<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string LabelText, bool IsRequired = false, Length UploaderLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            AddClass(viewhtmlAttributes, "form-control inp");
            // The type attribute passed here turns the text box into a file input.
            viewhtmlAttributes.Add("type", "file");
            if (IsRequired) viewhtmlAttributes.Add("required", "");
            // An empty value string is passed, so DisplayProperty plays no part and no text value
            // is preset.
            MvcHtmlString mvcuploadctrl = InputExtensions.TextBox(htmlHelper, inputName, "", viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvcuploadctrl.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            //construct label
            TagBuilder labelcontrol = new TagBuilder("label");
            string lblLength = GetEnumDescription(LabelLength);
            labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            labelcontrol.InnerHtml = LabelText + strreqd;

            TagBuilder divcontrol = new TagBuilder("div");
            lblLength = GetEnumDescription(UploaderLength);
            divcontrol.AddCssClass("width-" + lblLength + " pull-left");
            divcontrol.InnerHtml = sb.ToString();
            // append to container
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
            //Generate Result
            return MvcHtmlString.Create(divform.ToString());
        }
        /// <summary>
        /// Renders a single radio button whose value is DisplayProperty. The helper rejects a null
        /// value, so DisplayProperty must be set. Calling this once per option with the same
        /// expression gives buttons that share one name.
        /// </summary>
        public static MvcHtmlString RadioButtonfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string DisplayProperty, string LabelText, bool IsRequired = false, Length RadioButtonLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            // With an empty control class, the class entry is just empty when the caller gave
            // none. When the caller gave "x", it becomes " x", with a leading space.
            AddClass(viewhtmlAttributes, "");
            if (IsRequired) viewhtmlAttributes.Add("required", "");
            MvcHtmlString mvcradiobutton = InputExtensions.RadioButton(htmlHelper, inputName, DisplayProperty, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvcradiobutton.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            //construct label
            TagBuilder labelcontrol = new TagBuilder("label");
            string lblLength = GetEnumDescription(LabelLength);
            labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            labelcontrol.InnerHtml = LabelText + strreqd;

            TagBuilder divcontrol = new TagBuilder("div");
            lblLength = GetEnumDescription(RadioButtonLength);
            divcontrol.AddCssClass("width-" + lblLength + " pull-left");
            divcontrol.InnerHtml = sb.ToString();
            // append to container
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
            //Generate Result
            return MvcHtmlString.Create(divform.ToString());
        }
        /// <summary>
        /// Renders a list box in the two-column layout, with the control column sized by
        /// DropdownLength. Any exception yields empty markup.
        /// </summary>
        public static MvcHtmlString Listboxfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
          IEnumerable<SelectListItem> selectList, string LabelText, bool IsRequired = false, Length DropdownLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            try
            {
                viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
                string inputName = ((MemberExpression)expression.Body).ToString();
                inputName = inputName.Substring(inputName.IndexOf('.') + 1);
                AddClass(viewhtmlAttributes, "form-control pointer");
                if (IsRequired) viewhtmlAttributes.Add("required", "");
                // The ListBox helper writes a select that allows multiple choices, so several
                // options can be posted under the one name.
                MvcHtmlString mvcddl = SelectExtensions.ListBox(htmlHelper, inputName, selectList, viewhtmlAttributes);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(mvcddl.ToHtmlString());
                // construct new container object
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                //construct label
                TagBuilder labelcontrol = new TagBuilder("label");
                string lblLength = GetEnumDescription(LabelLength);
                labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
                string strreqd = "";
                if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
                labelcontrol.InnerHtml = LabelText + strreqd;

                TagBuilder divcontrol = new TagBuilder("div");
                lblLength = GetEnumDescription(DropdownLength);
                divcontrol.AddCssClass("width-" + lblLength + " pull-left");
                divcontrol.InnerHtml = sb.ToString();
                // append to container
                divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
                //Generate Result
                return MvcHtmlString.Create(divform.ToString());
            }
            catch
            {
                return MvcHtmlString.Empty;
            }
        }
        /// <summary>
        /// Marks a text box with data-autocomplete, a data-sourceurl attribute set to actionurl,
        /// and a data-valuetarget attribute set to the member path. A script reference is written
        /// just ahead of the box. DisplayProperty is the box's text.
        /// </summary>
        public static MvcHtmlString AutocompleteFor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,string DisplayProperty,string actionurl,
            string LabelText, bool IsRequired = false, Length DropdownLength = Length.S, Length LabelLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
                viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());

                // A boxed true renders as data-autocomplete="True".
                viewhtmlAttributes.Add("data-autocomplete", true);
                viewhtmlAttributes.Add("data-sourceurl", actionurl);
                var getter = expression.Compile();
                object value1 = null;
                if (htmlHelper.ViewData.Model!=null) value1 = getter(htmlHelper.ViewData.Model);

                string inputName = ((MemberExpression)expression.Body).ToString();
                inputName = inputName.Substring(inputName.IndexOf('.') + 1);
                // This holds the same dotted path as the name, for example "Address.City", not the
                // underscore form used for the id.
                viewhtmlAttributes.Add("data-valuetarget", inputName);
                AddClass(viewhtmlAttributes, "form-control input-sm");
                if (IsRequired) viewhtmlAttributes.Add("required", "");
                MvcHtmlString mvctextbox = InputExtensions.TextBox(htmlHelper, inputName, DisplayProperty, viewhtmlAttributes);
                StringBuilder sb = new StringBuilder();
                // The script tag is written inside the control column on every call, so a form
                // with several autocomplete fields repeats it once for each field.
                sb.AppendLine("<script src='https://theme.vendor.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb.AppendLine(mvctextbox.ToHtmlString());
                // construct new container object
                TagBuilder divform = new TagBuilder("div");
                divform.AddCssClass("form-group");
                //construct label
                TagBuilder labelcontrol = new TagBuilder("label");
                string lblLength = GetEnumDescription(LabelLength);
                labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
                string strreqd = "";
                if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
                labelcontrol.InnerHtml = LabelText + strreqd;

                TagBuilder divcontrol = new TagBuilder("div");
                lblLength = GetEnumDescription(DropdownLength);
                divcontrol.AddCssClass("width-" + lblLength + " pull-left");
                divcontrol.InnerHtml = sb.ToString();
                // append to container
                divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
                //Generate Result
                return MvcHtmlString.Create(divform.ToString());
    }

        /// <summary>
        /// Renders a read-only text row. The Label helper writes a label whose for attribute points
        /// at the member's id and whose text is DisplayProperty; when that is null it falls back to
        /// the metadata display name. An empty string is not null, so it yields no label at all and
        /// the right column stays empty.
        /// </summary>
        public static MvcHtmlString Labelfor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression,
            string DisplayProperty, string LabelText, bool IsRequired = false, Length LabelRightLength = Length.S, Length LabelLeftLength = Length.S, IDictionary<string, object> viewhtmlAttributes = null)
        {
            viewhtmlAttributes = new Dictionary<string, object>(viewhtmlAttributes ?? new Dictionary<string, object>());
            string inputName = ((MemberExpression)expression.Body).ToString();
            inputName = inputName.Substring(inputName.IndexOf('.') + 1);
            // The form-control class and the required attribute both land on a label element here,
            // not on an input.
            AddClass(viewhtmlAttributes, "form-control inp");
            if (IsRequired) viewhtmlAttributes.Add("required", "");
            MvcHtmlString mvctextbox = LabelExtensions.Label(htmlHelper, inputName, DisplayProperty, viewhtmlAttributes);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mvctextbox.ToHtmlString());
            // construct new container object
            TagBuilder divform = new TagBuilder("div");
            divform.AddCssClass("form-group");
            //construct label
            TagBuilder labelcontrol = new TagBuilder("label");
            string lblLength = GetEnumDescription(LabelLeftLength);
            labelcontrol.AddCssClass("width-" + lblLength + " pull-left control-label");
            string strreqd = "";
            if (IsRequired) strreqd = " <span style='color:red;'>*</span>";
            labelcontrol.InnerHtml = LabelText + strreqd;

            TagBuilder divcontrol = new TagBuilder("div");
            // The right column takes LabelRightLength and the left label takes LabelLeftLength, so
            // the parameter order in the signature is the reverse of the layout.
            lblLength = GetEnumDescription(LabelRightLength);
            divcontrol.AddCssClass("width-" + lblLength + " pull-left");
            divcontrol.InnerHtml = sb.ToString();
            // append to container
            divform.InnerHtml = labelcontrol.ToString() + divcontrol.ToString();
            //Generate Result
            return MvcHtmlString.Create(divform.ToString());
        }

        /// <summary>
        /// Puts the control's class into the attributes, before any class the caller gave, so a
        /// caller's class neither throws nor is lost.
        /// </summary>
        internal static void AddClass(IDictionary<string, object> viewhtmlAttributes, string cssClass)
        {
            object callerClass;
            // For example, with class "x" present and cssClass "form-control pointer", the entry
            // becomes "form-control pointer x". The caller's value is joined through its string
            // form.
            viewhtmlAttributes["class"] = viewhtmlAttributes.TryGetValue("class", out callerClass) ? cssClass + " " + callerClass : cssClass;
        }

        /// <summary>
        /// Finds the enum field named after the value and returns the text of its first
        /// DescriptionAttribute, or the member name when there is none; Length.L gives "250". The
        /// value must be a single declared member, because its name is used to find the field.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(
                typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }
}
