/*
 * Calls the theme's choice controls (check boxes, combo boxes, multi-select boxes, drop-downs,
 * iDropdown, list boxes, radio groups and labels) and checks the returned HTML for exact fragments
 * with Assert.Contains. Statuses holds a value with an ampersand, so each control's option markup
 * is also checked for HTML encoding. These are substring checks, so attribute order, quote style
 * and spacing in the expected strings must match the output character for character. Changing a
 * control's formatting therefore breaks these tests even when the page looks the same. Across the
 * tests, the expected markup shows how the size enums map to widths: L1 gives width-100, L3
 * width-200, L4 width-250 and L5 width-300. Where a control takes two of them, the first sets the
 * control's width and the second sets the label's.
 */
using System.Collections.Generic;
using Xunit;

namespace WebTheme18.Tests
{
    public class ChoiceTests
    {
        /// <summary>
        /// "Shipped &amp; done" must come out as "Shipped &amp;amp; done" both in option text and
        /// in option values.
        /// </summary>
        static readonly List<string> Statuses = new List<string> { "Open", "Shipped & done", "Closed" };

        [Fact]
        public void CheckBoxesPostFalseBesideTheBoxAndMarkItsStates()
        {
            // The flags passed here produce the red required star, the checked state and a click
            // handler that submits the form; L3 gives the label width-200.
            string box = CheckBox18.GetHTMLForCheckBox("Agree", "I agree", true, true, false, true, CheckBox18.Length.L3).ToString();
            Assert.Contains("<label class=\"width-200\">I agree<span style='color:red;'>*</span></label>", box);
            // Browsers send nothing for an unchecked box, so the hidden input with the same name
            // supplies "false"; a checked box posts both "true" and "false".
            Assert.Contains("<input checked=\"true\" class=\"form-check-input\" id=\"Agree\" name=\"Agree\" onclick=\"this.form.submit();\" type=\"checkbox\" value=\"true\"></input><input id=\"Agree\" name=\"Agree\" type=\"hidden\" value=\"false\"></input>", box);

            string rpt = CheckBox18.GetHTMLForCheckBoxRpt("Agree", "I agree", false, false, true).ToString();
            // In the report variant these flags give disabled="true" and no checked attribute, and
            // the caption sits inside the label right after the box.
            Assert.Contains("<div class=\"form-check rpt-chk\"><label class=\"form-check-label\"><input class=\"form-check-input\" disabled=\"true\" id=\"Agree\" name=\"Agree\" type=\"checkbox\" value=\"true\"></input>I agree<input", rpt);
        }

        [Fact]
        public void ComboBoxesSelectByValueAndPassTheirStateToTheScript()
        {
            // The last list gives option values by position while Statuses gives their text, so
            // "c" selects Closed by value, not by its display text.
            string byValue = ComboBox18.GetHTMLForComboBox("St", "c", Statuses, "Status", true, false, true, ComboBox18.Length.L4, ComboBox18.Length.L1, new List<string> { "o", "s", "c" }).ToString();
            Assert.Contains("<label class='width-100'>Status <span>*</span></label>", byValue);
            Assert.Contains("<option value='s' >Shipped &amp; done</option>", byValue);
            Assert.Contains("<option value='c' selected='selected'>Closed</option>", byValue);
            // The script call carries L4's width-250 as inputclass, while L1 gave the label
            // width-100 above; an empty disable string leaves the box enabled.
            Assert.Contains("$('#St').scombobox({inputclass: 'width-250', fullMatch: true, disable: ''});", byValue);
            // The postback flag adds this change handler, which submits the enclosing form.
            Assert.Contains("$('select[name=\"St\"]').change(function () { this.form.submit(); });", byValue);

            string rpt = ComboBox18.GetHTMLForComboBoxRpt("St", "Open", Statuses, "Status", false, true).ToString();
            // Without a value list, each option's value is its display text, so "Open" is selected
            // by text.
            Assert.Contains("<option value='Open' selected='selected'>Open</option>", rpt);
            // With the disabled flag set, the script receives 'disabled' instead of an empty
            // string.
            Assert.Contains("disable: 'disabled'", rpt);
        }

        [Fact]
        public void MultiSelectBoxesMarkEverySelectedItemAndReportToTheirTargets()
        {
            string multi = ComboBox18.GetHTMLForMultiSelectBox("Tags", Statuses, new List<string> { "Open", "Closed" }, "Tags", "TagIds").ToString();
            // Every item in the selected list gets a bare selected attribute. Replace turns "\r\n"
            // into "\n" so the check holds whichever line ending the control writes between
            // options.
            Assert.Contains("<option value='Open' selected>Open</option>\n<option value='Shipped &amp; done' >Shipped &amp; done</option>\n<option value='Closed' selected>Closed</option>", multi.Replace("\r\n", "\n"));
            // The script writes the chosen items into the hidden input named by the last argument,
            // which starts with an empty value.
            Assert.Contains("document.getElementById('TagIds').value = message;", multi);
            Assert.Contains("<input id='TagIds' name='TagIds' type='hidden' value=''>", multi);

            string listed = ComboBox18.GetHTMLForMultiSelectBoxWithListBox("Tags", Statuses, new List<string> { "Closed" }, "Tags", "TagIds", true).ToString();
            // The final true disables the select; this variant copies the selection into a second
            // select whose id is the control id plus "_List".
            Assert.Contains("<select id='Tags' name='Tags' class='form-control' multiple='multiple' disabled>", listed);
            Assert.Contains("document.getElementById('Tags_List').innerHTML = selectlist;", listed);
            Assert.Contains("<select class='form-control width-150' id='Tags_List' name='Tags_List' size='5'></select>", listed);
        }

        [Fact]
        public void DropDownsSelectTheDisplayValue()
        {
            // L3 gives the select width-200, while the label keeps width-150; the flags add the
            // red star and disabled.
            string html = DropDown18.GetHTMLForDropDown("St", "Closed", new List<string> { "Open", "Closed" }, "Status", true, true, false, DropDown18.Length.L3).ToString();
            Assert.Contains("<label class='width-150'>Status <span style='color:red;'>*</span></label>", html);
            Assert.Contains("<select id='St' name='St' class='form-control width-200' disabled>", html);
            Assert.Contains("<option value='Open' >Open</option>", html);
            Assert.Contains("<option value='Closed' selected='selected'>Closed</option>", html);
            Assert.Contains("$('#St').combobox()", html);
            // An empty caption leaves out the label element entirely.
            Assert.DoesNotContain("<label", DropDown18.GetHTMLForDropDown("St", "", new List<string> { "Open" }, "").ToString());

            string rpt = DropDown18.GetHTMLForDropDownRpt("St", "Open", new List<string> { "Open", "Closed" }, "Status", false, false, true).ToString();
            // The report variant has no width class, and its postback flag adds an onchange that
            // submits the form.
            Assert.Contains("<select id='St' name='St' class='form-control' onchange='this.form.submit();'>", rpt);
            Assert.Contains("<option value='Open' selected='selected'>Open</option>", rpt);
        }

        [Fact]
        public void iDropdownsSelectTheDisplayValueAndCarryAReadOnlyValueInAHiddenInput()
        {
            // L1 sets the select's div to width-100 and L5 sets the label to width-300.
            string full = iDropdown.GetDropdown("St", "Closed", Statuses, "Status", true, true, true, iDropdown.Length.L1, iDropdown.Length.L5).ToString();
            Assert.Contains("<label class=\"width-300 pull-left control-label\">Status <span style='color:red;'>*</span></label><div class=\"width-100 pull-left\">", full);
            Assert.Contains("<select class=\"form-control pointer\" disabled=\"\" id=\"St\" name=\"St\" onchange=\"this.form.submit();\" required=\"\">", full);
            Assert.Contains("<option value='Closed' selected='selected'>Closed</option>", full);
            // Browsers do not submit disabled fields, so the disabled select is paired with a
            // hidden input of the same name that still posts "Closed".
            Assert.Contains("<input type='hidden' id='St' name='St' value='Closed' />", full);
            // With only two flags given, no hidden copy is written.
            Assert.DoesNotContain("type='hidden'", iDropdown.GetDropdown("St", "Closed", Statuses, "Status", true, false).ToString());

            string rpt = iDropdown.GetDropdownRpt("St", "Open", Statuses, "Status", true).ToString();
            Assert.Contains("<label class=\"filter-col\" style=\"margin-right:0;\">Status: </label><select class=\"form-control pointer\" id=\"St\" name=\"St\" onchange=\"this.form.submit();\"><option value='Open' selected='selected'>Open</option>", rpt);

            // DivLength.L4 becomes col-md-12 here, as DivLength.L3 becomes col-md-8 in the label
            // test below.
            string edit = iDropdown.GetDropdownEdit("St", "Closed", Statuses, "Status", true, false, iDropdown.DivLength.L4).ToString();
            Assert.Contains("<div class=\"form-group col-md-12 col-no-pad\">", edit);
            Assert.Contains("<input type='hidden' id='St' name='St' value='Closed' />", edit);

            string multi = iDropdown.GetMultiselect("Tags", new List<string> { "Open", "Closed" }, Statuses, "Tags", true).ToString();
            Assert.Contains("<option value='Shipped &amp; done'>Shipped &amp; done</option>", multi);
            Assert.Contains("<option value='Closed' selected='selected'>Closed</option>", multi);
            // The selected items are also listed in a well div whose id is the control id plus
            // "1", each followed by <br />.
            Assert.Contains("<div class='well well-small' id='Tags1'>Open<br />Closed<br /></div>", multi);
        }

        [Fact]
        public void ListBoxMarksTheSelectedValuesAndItsMode()
        {
            // Selection does not depend on the order of the selected list: Closed comes before
            // Open there, yet both options are marked. The 4 becomes size="4", Multiple mode adds
            // multiple="multiple", and L3 and L1 give width-200 and width-100.
            string multiple = ListBox18.GetHTMLForListBox("Zones", "Zones", Statuses, new List<string> { "Closed", "Open" }, 4, ListBox18.SelectMode.Multiple, true, false, ListBox18.Length.L3, ListBox18.Length.L1).ToString();
            Assert.Contains("<label class=\"width-100\">Zones</label><select class=\"form-control width-200\" id=\"Zones\" multiple=\"multiple\" name=\"Zones\" onchange=\"this.form.submit();\" size=\"4\"><option value='Open' selected>Open</option>", multiple);
            Assert.Contains("<option value='Shipped &amp; done' >Shipped &amp; done</option>", multiple);
            Assert.Contains("<option value='Closed' selected>Closed</option>", multiple);

            string single = ListBox18.GetHTMLForListBox("Zones", "Zones", Statuses, new List<string> { "Closed" }, 3, ListBox18.SelectMode.Single, false, true).ToString();
            // Single mode writes no multiple attribute, and with no lengths given the select falls
            // back to width-150.
            Assert.Contains("<select class=\"form-control width-150\" disabled=\"true\" id=\"Zones\" name=\"Zones\" size=\"3\"><option value='Open' >Open</option>", single);
        }

        [Fact]
        public void RadioGroupSharesOneNameAndMarksCheckedAndDisabledItems()
        {
            // All items take ControlID "Pay" as their name, so they form one radio group.
            // InputLabelLength "150" becomes width-150, and IsPostBack adds a submitting onchange
            // to every item.
            var model = new Radio18Model.GetRadioRqstMdl { ControlID = "Pay", InputLabel = "Payment", InputLabelLength = "150", IsRequired = true, IsPostBack = true };
            model.InputItem.Add(new Radio18Model.Radio { ID = "cash", Text = "Cash", Value = "C", IsActive = true });
            model.InputItem.Add(new Radio18Model.Radio { ID = "card", Text = "Card", Value = "K", IsReadOnly = true });
            model.InputItem.Add(new Radio18Model.Radio { ID = "upi", Text = "UPI <new>", Value = "U" });

            string html = Radio18.GetHTMLForRadioButton(model).ToString();

            Assert.Contains("<label class=\"width-150\">Payment<span style='color:red;'>*</span></label>", html);
            // IsActive gives checked and IsReadOnly gives disabled; an item with neither flag gets
            // no attribute there.
            Assert.Contains("<input type='radio' class='form-check-input' id='cash' name='Pay' value='C'  checked onchange='this.form.submit();'>Cash", html);
            Assert.Contains("<input type='radio' class='form-check-input' id='card' name='Pay' value='K'  disabled onchange='this.form.submit();'>Card", html);
            // The item text is HTML-encoded, so "<new>" comes out as "&lt;new&gt;".
            Assert.Contains("onchange='this.form.submit();'>UPI &lt;new&gt;", html);
        }

        [Fact]
        public void LabelsShowTheValueWithItsStyleIconAndHiddenCopy()
        {
            // The bold and italic styles combine into one style attribute: bold is font-weight:600
            // and italic is font-style:italic. The value is shown after ":&nbsp;" and is followed
            // by a link to the given URL.
            string phone = Label18.GetHTMLForLabel("Phone", "98400 12345", "Phone", Label18.Length.L3, Label18.Length.L1, Label18.LabelIcon.phone, Label18.IconAlign.Right,
                "tel:9840012345", false, new List<Label18.ValueStyle> { Label18.ValueStyle.bold, Label18.ValueStyle.italic }).ToString();
            Assert.Contains("<label class='label-title width-100'>Phone</label>", phone);
            Assert.Contains("<label style='font-weight:600;font-style:italic;' class='width-200' id='Phone'  name='Phone'>:&nbsp;98400 12345&nbsp;<a href='tel:9840012345'>", phone);
            // A hidden input repeats the raw value under the same id and name, so the shown value
            // is posted with the form.
            Assert.Contains("<input id='Phone' name='Phone' type='hidden' value='98400 12345' />", phone);

            // Length.Max gives width-auto. The empty caption drops the title label, and the final
            // true turns the link into a modal trigger with the URL as data-target and an empty
            // href.
            string doc = Label18.GetHTMLForLabel("Doc", "Report <1>", "", Label18.Length.Max, Label18.Length.L2, Label18.LabelIcon.pdf, Label18.IconAlign.Left, "/doc.pdf", true).ToString();
            Assert.DoesNotContain("label-title", doc);
            Assert.Contains("<label  class='width-auto' id='Doc'  name='Doc'><a data-toggle='modal' data-target='/doc.pdf' href=''>", doc);
            Assert.Contains("&nbsp;Report &lt;1&gt;</label>", doc);

            // iLabel uses L1 for the label's width-100 and L3 for the div's width-200, and it
            // encodes "&" as "&amp;".
            Assert.Contains("<label class=\"width-100 pull-left control-label\">Customer</label><div class=\"width-200 pull-left\"><label class=\"form-control inp\" id=\"Cust\" name=\"Cust\">Asha &amp; co</label>",
                iLabel.GetLabel("Cust", "Asha & co", "Customer", iLabel.Length.L3, iLabel.Length.L1).ToString());
            Assert.Contains("<label class=\"filter-col\" style=\"margin-right:0;\">Customer:</label><label class=\"form-control inp\" id=\"Cust\" name=\"Cust\">Asha</label>",
                iLabel.GetLabelRpt("Cust", "Asha", "Customer").ToString());
            Assert.Contains("<div class=\"form-group col-md-8 col-no-pad\">", iLabel.GetLabelEdit("Cust", "Asha", "Customer", iLabel.DivLength.L3).ToString());
        }
    }
}
