/*
 * Builds Bootstrap-styled checkbox markup for MVC views as an MvcHtmlString, in two layouts: an
 * inline form row with a fixed-width text label beside the box, and a report layout where the text
 * sits inside the box's own label. Both methods pair a visible checkbox that posts "true" with a
 * hidden input of the same name that posts "false", so the field is always present in the
 * submitted form. Flags add a red asterisk, or the checked, disabled or submit-on-click
 * attributes. Any exception yields empty markup instead of reaching the view.
 */
using System;
using System.Text;
using System.Web.Mvc;

namespace WebTheme18.Modules
{
    internal class CheckBox18Module
    {
        /// <summary>
        /// Returns a div holding a fixed-width text label followed by a second label that wraps the
        /// checkbox and its hidden partner.
        /// </summary>
        public static MvcHtmlString GetHTMLForCheckBox(string ControlId, string LabelText, bool IsChecked, bool IsRequired, bool IsReadOnly, bool IsPostback, CheckBox18.Length Labellength)
        {
            try
            {
                // Maps the length enum to a width class suffix in steps of 50, from L1 at 100 to
                // L5 at 300, so L3 gives the class "width-200"; any other value leaves the suffix
                // empty and the class is just "width-".
                string LabelWidth = "";
                if (Labellength == CheckBox18.Length.L1)
                    LabelWidth = "100";
                else if (Labellength == CheckBox18.Length.L2)
                    LabelWidth = "150";
                else if (Labellength == CheckBox18.Length.L3)
                    LabelWidth = "200";
                else if (Labellength == CheckBox18.Length.L4)
                    LabelWidth = "250";
                else if (Labellength == CheckBox18.Length.L5)
                    LabelWidth = "300";
                TagBuilder OutermostDiv = new TagBuilder("div");
                OutermostDiv.Attributes.Add("class", "form-check form-inline");
                TagBuilder LabelForText = new TagBuilder("label");
                LabelForText.Attributes.Add("class", "width-" + LabelWidth + "");
                LabelForText.InnerHtml = LabelText;
                // Reassigns rather than appends, so the asterisk span appears once, right after
                // LabelText inside the same label.
                if (IsRequired)
                {
                    LabelForText.InnerHtml = LabelText + "<span style='color:red;'>*</span>";
                }
                TagBuilder LabelForCheckBox = new TagBuilder("label");
                LabelForCheckBox.Attributes.Add("class", "form-check-label ");
                TagBuilder CheckBox = new TagBuilder("input");
                // The hidden input shares the checkbox's id and name, so both values are posted
                // under ControlId.
                TagBuilder CheckBoxHidden = new TagBuilder("input");
                CheckBox.Attributes.Add("id", ControlId);
                CheckBoxHidden.Attributes.Add("id", ControlId);
                CheckBox.Attributes.Add("name", ControlId);
                CheckBoxHidden.Attributes.Add("name", ControlId);
                CheckBox.Attributes.Add("type", "checkbox");
                CheckBoxHidden.Attributes.Add("type", "hidden");
                CheckBox.Attributes.Add("class", "form-check-input");
                CheckBox.Attributes.Add("value", "true");
                CheckBoxHidden.Attributes.Add("value", "false");
                if (IsChecked)
                    CheckBox.Attributes.Add("checked", "true");
                // Browsers leave a disabled checkbox out of form submission, so a read-only box
                // posts only the hidden "false".
                if (IsReadOnly)
                    CheckBox.Attributes.Add("disabled", "true");
                // The form is submitted on every click, whether the box is being checked or
                // unchecked.
                if (IsPostback)
                    CheckBox.Attributes.Add("onclick", "this.form.submit();");
                // The checkbox comes before the hidden input, so a checked box posts "true" then
                // "false" (the order MVC's own checkbox helper uses) and an unchecked one posts
                // only "false".
                LabelForCheckBox.InnerHtml = CheckBox.ToString() + CheckBoxHidden.ToString();
                OutermostDiv.InnerHtml = LabelForText.ToString() + LabelForCheckBox.ToString();
                return new MvcHtmlString(OutermostDiv.ToString());
            }
            catch
            {
                // Any exception while building yields empty markup, so the page renders without
                // the control instead of failing.
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Report-layout variant with no width mapping: the checkbox, the text and the hidden input
        /// sit together in one form-check-label inside a div with the rpt-chk class.
        /// </summary>
        public static MvcHtmlString GetHTMLForCheckBoxRpt(string ControlId, string LabelText, bool IsChecked, bool IsRequired, bool IsReadOnly, bool IsPostback, CheckBox18.Length Labellength)
        {
            try
            {
                TagBuilder OutermostDiv = new TagBuilder("div");
                OutermostDiv.Attributes.Add("class", "form-check rpt-chk");
                if (IsRequired)
                {
                    // Appending to the parameter keeps the asterisk right after the text, which is
                    // placed between the two inputs below.
                    LabelText += "<span style='color:red;'>*</span>";
                }
                TagBuilder LabelForCheckBox = new TagBuilder("label");
                LabelForCheckBox.Attributes.Add("class", "form-check-label");
                TagBuilder CheckBox = new TagBuilder("input");
                TagBuilder CheckBoxHidden = new TagBuilder("input");
                CheckBox.Attributes.Add("id", ControlId);
                CheckBoxHidden.Attributes.Add("id", ControlId);
                CheckBox.Attributes.Add("name", ControlId);
                CheckBoxHidden.Attributes.Add("name", ControlId);
                CheckBox.Attributes.Add("type", "checkbox");
                CheckBoxHidden.Attributes.Add("type", "hidden");
                CheckBox.Attributes.Add("class", "form-check-input");
                CheckBox.Attributes.Add("value", "true");
                CheckBoxHidden.Attributes.Add("value", "false");
                if (IsChecked)
                    CheckBox.Attributes.Add("checked", "true");
                if (IsReadOnly)
                    CheckBox.Attributes.Add("disabled", "true");
                if (IsPostback)
                    CheckBox.Attributes.Add("onclick", "this.form.submit();");
                LabelForCheckBox.InnerHtml = CheckBox.ToString() + LabelText + CheckBoxHidden.ToString();
                OutermostDiv.InnerHtml = LabelForCheckBox.ToString();
                return new MvcHtmlString(OutermostDiv.ToString());
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
    }
}
