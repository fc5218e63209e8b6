/*
 * Checks the HtmlHelper extensions by building each control for a member of one Order instance and
 * matching the rendered markup. Views.Html is called with the shared model to get the helper, so
 * lambdas like x => x.Agree supply names, ids and model values, and Views.Text gives text for
 * helpers whose output is compared that way. The assertions show which values come from the model,
 * such as selected options, and which come from the call, such as the checkbox state and the
 * textbox value.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using WebTheme18.Helpers;
using Xunit;

namespace WebTheme18.Tests
{
    /// <summary>
    /// View model the helpers bind to, with one member per kind of control: text, long text, a
    /// flag, single and multiple choices, a file and an integer id.
    /// </summary>
    public class Order
    {
        public string Name { get; set; }
        public string Notes { get; set; }
        public bool Agree { get; set; }
        public string Status { get; set; }
        public string[] Zones { get; set; }
        public string Pay { get; set; }
        public string File { get; set; }
        public int CustomerId { get; set; }
    }

    /// <summary>
    /// The HtmlHelper extensions, called on an HtmlHelper over a model as a view calls them.
    /// </summary>
    public class HelperTests
    {
        /// <summary>
        /// Values are chosen so binding shows in the output: Notes holds markup that must be
        /// encoded, Status and Pay each match one option, Zones selects two of three list items,
        /// and CustomerId 42 feeds the hidden id field.
        /// </summary>
        readonly Order model = new Order { Name = "Asha", Notes = "Ring <first>", Agree = true, Status = "S", Zones = new[] { "N", "E" }, Pay = "C", CustomerId = 42 };
        /// <summary>
        /// Status "S" matches the second item, which the drop-down must mark selected.
        /// </summary>
        readonly List<SelectListItem> statuses = new List<SelectListItem> { new SelectListItem { Text = "Open", Value = "O" }, new SelectListItem { Text = "Shipped", Value = "S" } };

        [Fact]
        public void iCheckboxTakesItsStateFromTheCallAndPostsFalseBesideIt()
        {
            var Html = Views.Html(model);
            // These flags add a required star to the label and submit the form when the box is
            // clicked.
            Assert.Contains("<label class=\"width-150 pull-left control-label\">Agree <span style='color:red;'>*</span></label><div class=\"width-150 pull-left\">"
                + "<input checked=\"checked\" class=\"checkbox-inline\" id=\"Agree\" name=\"Agree\" onclick=\"this.form.submit();\" type=\"checkbox\" value=\"true\" /><input name=\"Agree\" type=\"hidden\" value=\"false\" />",
                Html.GetCheckbox(x => x.Agree, "Agree", true, true, true, false).ToString());
            // Passing false gives an unchecked box even though Agree is true in the model; the
            // hidden false input lets an unchecked box still post a value.
            Assert.Contains("<input id=\"Agree\" name=\"Agree\" type=\"checkbox\" value=\"true\" /><input name=\"Agree\" type=\"hidden\" value=\"false\" />",
                Html.GetCheckboxRpt(x => x.Agree, "Agree", false).ToString());
            // The last flag makes the box read-only and blocks clicks with return false.
            Assert.Contains("<input class=\"checkbox-inline\" id=\"Agree\" name=\"Agree\" onclick=\"return false;\" readonly=\"\" type=\"checkbox\" value=\"true\" />",
                Html.GetCheckbox(x => x.Agree, "Agree", false, false, false, true).ToString());
        }

        [Fact]
        public void HtmlHelpersBindEachControlToItsModelMember()
        {
            var Html = Views.Html(model);
            string today = DateTime.Now.ToString("dd-MMM-yyyy");

            // An empty value on a date textbox is filled with today's date as dd-MMM-yyyy and gets
            // the datepicker class; the two Length values set the label and field widths.
            Assert.Contains("<label class=\"width-300 pull-left control-label\">Due <span style='color:red;'>*</span></label><div class=\"width-200 pull-left\"><input class=\"form-control inp datepicker\" id=\"Name\" name=\"Name\" required=\"\" type=\"text\" value=\"" + today + "\" />",
                HtmlHelpers.Textboxfor(Html, x => x.Name, "", "Due", true, true, HtmlHelpers.Length.M, HtmlHelpers.Length.XL).ToString());
            Assert.Contains("id=\"Notes\" name=\"Notes\" required=\"\" rows=\"4\">", Html.Textareafor(x => x.Notes, "Notes", true, 4).ToString());
            // The note's angle brackets are HTML-encoded inside the textarea.
            Assert.Contains("Ring &lt;first&gt;</textarea>", Html.Textareafor(x => x.Notes, "Notes").ToString());
            Assert.Contains("<input checked=\"checked\" class=\"checkbox-inline\" id=\"Agree\" name=\"Agree\" required=\"\" type=\"checkbox\" value=\"true\" />", HtmlHelpers.Checkboxfor(Html, x => x.Agree, "Agree", true, true).ToString());
            // The edit drop-down's flags make the select both disabled and required.
            Assert.Contains("<select class=\"form-control pointer\" disabled=\"\" id=\"Status\" name=\"Status\" required=\"\"><option value=\"O\">Open</option>", Html.DropdownlistEditfor(x => x.Status, statuses, "Status", true, true).ToString());
            // Length.L gives a width-250 wrapper, and the option whose value equals the model's
            // Status is marked selected.
            Assert.Contains("<div class=\"width-250 pull-left\"><select class=\"form-control margin-right-10\" id=\"Status\" name=\"Status\"><option value=\"O\">Open</option>\n<option selected=\"selected\" value=\"S\">Shipped</option>",
                Views.Text(Html.Dropdownlistfor(x => x.Status, statuses, "Status", false, false, HtmlHelpers.Length.L)));
            Assert.Contains("<input class=\"form-control inp\" id=\"File\" name=\"File\" required=\"\" type=\"file\" value=\"\" />", Html.FileUpload(x => x.File, "Attach", true).ToString());
            // Rendered checked because the model's Pay equals the button value C.
            Assert.Contains("<input checked=\"checked\" class=\"\" id=\"Pay\" name=\"Pay\" type=\"radio\" value=\"C\" />", Html.RadioButtonfor(x => x.Pay, "C", "Cash").ToString());
            var zones = new List<SelectListItem> { new SelectListItem { Text = "North", Value = "N" }, new SelectListItem { Text = "East", Value = "E" }, new SelectListItem { Text = "West", Value = "W" } };
            Assert.Contains("multiple=\"multiple\" name=\"Zones\"><option selected=\"selected\" value=\"N\">North</option>\n<option selected=\"selected\" value=\"E\">East</option>\n<option value=\"W\">West</option>",
                Views.Text(Html.Listboxfor(x => x.Zones, zones, "Zones")));
            // The value comes from the call ("As"), not from the model, and data-valuetarget names
            // the bound member.
            Assert.Contains("<input class=\"form-control input-sm\" data-autocomplete=\"True\" data-sourceurl=\"/cust/find\" data-valuetarget=\"Name\" id=\"Name\" name=\"Name\" required=\"\" type=\"text\" value=\"As\" />",
                HtmlHelpers.AutocompleteFor(Html, x => x.Name, "As", "/cust/find", "Customer", true).ToString());
            Assert.Contains("<label class=\"form-control inp\" for=\"Name\">Asha R</label>", Html.Labelfor(x => x.Name, "Asha R", "Customer").ToString());
        }

        [Fact]
        public void ReportHelpersAndAutoCompleteHelpersBindToTheModel()
        {
            var Html = Views.Html(model);
            // In the report helper the true flag gives a date field pre-filled with today's date.
            Assert.Contains("<label class=\"filter-col\" style=\"margin-right:0;\">From: </label><input class=\"form-control datepicker input-sm inp margin-right-10 width-100\" id=\"Name\" name=\"Name\" type=\"text\" value=\"" + DateTime.Now.ToString("dd-MMM-yyyy") + "\" />",
                HtmlRpt.Textboxfor(Html, x => x.Name, "", "From", true).ToString());
            Assert.Contains("<input checked=\"checked\" id=\"Agree\" name=\"Agree\" type=\"checkbox\" value=\"true\" /><input name=\"Agree\" type=\"hidden\" value=\"false\" />\n<label>Agree</label>",
                Views.Text(HtmlRpt.Checkboxfor(Html, x => x.Agree, "Agree")));

            Assert.Contains("<label class=\"filter-col\" style=\"margin-right:0;\">Customer:</label>", AutoCompleteHelper.AutocompleteFor(Html, x => x.Name, "As", "/cust/find", "Customer").ToString());
            var wide = new Dictionary<string, object> { { "class", "wide" } };
            // Writes the model value 42 to a hidden CustomerId input and the display text to a
            // separate CustomerId_Text box that targets it.
            string byId = AutoCompleteHelper.AutocompleteIdFor(Html, x => x.CustomerId, "Asha", "/cust/find", wide).ToString();
            Assert.Contains("<input id=\"CustomerId\" name=\"CustomerId\" type=\"hidden\" value=\"42\" />", byId);
            // A class in the extra attributes is appended to the default classes instead of
            // replacing them.
            Assert.Contains("<input class=\"form-control input-sm wide\" data-autocomplete=\"True\" data-sourceurl=\"/cust/find\" data-valuetarget=\"CustomerId\" id=\"CustomerId_Text\" name=\"CustomerId_Text\" type=\"text\" value=\"Asha\" />", byId);
            Assert.Contains("class=\"form-control input-sm wide\"", AutoCompleteHelper.AutocompleteFor(Html, x => x.Name, "As", "/cust/find", "Customer", wide).ToString());
            Assert.Contains("<input class=\"form-control input-sm wide\" id=\"Name\" name=\"Name\" type=\"text\" value=\"A\" />", HtmlRpt.Textboxfor(Html, x => x.Name, "A", "From", false, wide).ToString());
        }
    }
}
