/*
 * Builds HTML fragments for form controls and returns them as MvcHtmlString: a single-choice
 * select that the scombobox jQuery plugin turns into a searchable combo, and multi-selects
 * enhanced by bootstrap-multiselect. Each method maps the Length enum to a width class suffix
 * where it needs one, then writes the label, select and option markup into a StringBuilder. It
 * then appends script and stylesheet tags plus an inline jQuery script keyed on ControlId, and
 * wraps the result in a div through TagBuilder. The inline script runs on document ready and calls
 * $, so jQuery must already be defined when the fragment is parsed. Methods share no state, and
 * any exception yields an empty string, so the control is simply missing from the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Web.Mvc;

namespace WebTheme18.Modules
{
    /// <summary>
    /// Holds only static methods; nothing is cached between calls, so every call regenerates the
    /// full markup and script.
    /// </summary>
    public class ComboBox18Module
    {
        /// <summary>
        /// SelectList supplies the option text, and ValueList, when not null, supplies the matching
        /// option values by index; Value is compared against whichever list provides the values to
        /// decide which options are preselected.
        /// </summary>
        public static MvcHtmlString GetHTMLForComboBox(String ControlId, String Value, List<String> SelectList, String LabelText, Boolean IsAutoPostback, Boolean IsReadOnly, Boolean IsRequired, ComboBox18.Length TextboxLength, ComboBox18.Length LabelLength, List<String> ValueList)
        {
            try
            {
                // Reassigned on every loop pass, so a selected mark never carries over to the next
                // option.
                String listselected = "";
                String txtboxlnth = "";
                String lablelnth = "";
                String FeatureDis = "";

                // Maps the enum to the suffix of a width-N CSS class in steps of 50: L1 gives
                // "100" and L5 gives "300"; any other value leaves the suffix empty and the class
                // becomes just "width-".
                if (TextboxLength == ComboBox18.Length.L1)
                    txtboxlnth = "100";
                else if (TextboxLength == ComboBox18.Length.L2)
                    txtboxlnth = "150";
                else if (TextboxLength == ComboBox18.Length.L3)
                    txtboxlnth = "200";
                else if (TextboxLength == ComboBox18.Length.L4)
                    txtboxlnth = "250";
                else if (TextboxLength == ComboBox18.Length.L5)
                    txtboxlnth = "300";

                if (LabelLength == ComboBox18.Length.L1)
                    lablelnth = "100";
                else if (LabelLength == ComboBox18.Length.L2)
                    lablelnth = "150";
                else if (LabelLength == ComboBox18.Length.L3)
                    lablelnth = "200";
                else if (LabelLength == ComboBox18.Length.L4)
                    lablelnth = "250";
                else if (LabelLength == ComboBox18.Length.L5)
                    lablelnth = "300";

                // Read-only is not put on the select element here; it is passed to the plugin's
                // disable option further down, as "disabled" or an empty string.
                if (IsReadOnly)
                {
                    FeatureDis = "disabled";
                }


                TagBuilder tb = new TagBuilder("div");
                tb.Attributes.Add("class", "form-group form-inline");

                StringBuilder sb = new StringBuilder();

                // Required fields get an asterisk span placed after the label text, e.g.
                // LabelLength L3, LabelText "Name" and IsRequired give <label
                // class='width-200'>Name <span>*</span></label>.
                String Star = "";
                if (IsRequired)
                {
                    Star = "<span>*</span>";
                }


                sb.AppendLine("<label class='width-" + lablelnth + "'>" + LabelText + " " + Star + "</label>");
                sb.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control'>");

                // With no ValueList, each display string doubles as its submitted value.
                if (ValueList == null)
                {
                    for (int i = 0; i <= SelectList.Count - 1; i++)
                    {
                        // Plain string equality, so case and whitespace must match exactly; every
                        // option equal to Value is marked, so duplicates in the list are all
                        // marked selected.
                        if (SelectList[i] == Value)
                        {
                            listselected = "selected='selected'";
                        }
                        else
                        {
                            listselected = "";
                        }

                        // Both the value attribute and the option text are HTML-encoded, so quotes
                        // or angle brackets in list items do not break the markup.
                        sb.AppendLine("<option value='" + HttpUtility.HtmlEncode(SelectList[i]) + "' " + listselected + ">" + HttpUtility.HtmlEncode(SelectList[i]) + "</option>");
                    }
                }
                else
                {
                    // The loop count comes from SelectList, and ValueList is read with the same
                    // index, so ValueList must be at least as long; a shorter one throws and the
                    // catch returns an empty fragment.
                    for (int i = 0; i <= SelectList.Count - 1; i++)
                    {
                        if (ValueList[i] == Value)
                        {
                            listselected = "selected='selected'";
                        }
                        else
                        {
                            listselected = "";
                        }

                        sb.AppendLine("<option value='" + HttpUtility.HtmlEncode(ValueList[i]) + "' " + listselected + ">" + HttpUtility.HtmlEncode(SelectList[i]) + "</option>");
                    }
                }

                sb.AppendLine("</select>");

                // The plugin script and stylesheet are emitted with every control, so a page with
                // several combos includes them once per control.
                sb.AppendLine("<script src='https://cdn.example/WebTheme18/default/assets/Combo/jquery.scombobox.js' type='text/javascript'></script>");
                sb.AppendLine("<link href='https://cdn.example/WebTheme18/default/assets/Combo/jquery.scombobox.min.css' media='screen' rel='stylesheet' type='text/css'>");
                sb.AppendLine("<script>");

                sb.AppendLine("$(function () { ");
                // Initialises the plugin on the select by id; the width class goes to the plugin's
                // text input, and fullMatch and disable are passed straight through as plugin
                // options.
                sb.AppendLine("$('#" + ControlId + "').scombobox({inputclass: 'width-" + txtboxlnth + "', fullMatch: true, disable: '" + FeatureDis + "'});");

                // Auto-postback listens to the native change event of the select found by name and
                // submits the form that contains it.
                if (IsAutoPostback)
                {
                    sb.AppendLine("$('select[name=\"" + ControlId + "\"]').change(function () { this.form.submit(); });");
                }
                sb.AppendLine("});");


                sb.AppendLine("</script> ");
                // The inner markup is assigned as raw HTML; only the outer div and its class are
                // rendered by TagBuilder.
                tb.InnerHtml = sb.ToString();

                return new MvcHtmlString(tb.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// Same single-select combo without width mapping: the wrapper lacks form-inline, the input
        /// gets an empty class, and an inline style fixes the plugin input height.
        /// </summary>
        public static MvcHtmlString GetHTMLForComboBoxRpt(String ControlId, String Value, List<String> SelectList, String LabelText, Boolean IsAutoPostback, Boolean IsReadOnly, Boolean IsRequired, List<String> ValueList)
        {
            try
            {
                String listselected = "";

                String FeatureDis = "";
                if (IsReadOnly)
                {
                    FeatureDis = "disabled";
                }

                TagBuilder tb = new TagBuilder("div");
                tb.Attributes.Add("class", "form-group");

                StringBuilder sb = new StringBuilder();

                // Targets inputs inside any .scombobox element, so once rendered it also affects
                // other combos on the same page.
                sb.AppendLine("<style>.scombobox input {height: 25px;}</style> ");

                String Star = "";
                if (IsRequired)
                {
                    Star = "<span>*</span>";
                }

                sb.AppendLine("<label>" + LabelText + " " + Star + "</label>");
                sb.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control'>");

                if (ValueList == null)
                {
                    for (int i = 0; i <= SelectList.Count - 1; i++)
                    {
                        if (SelectList[i] == Value)
                        {
                            listselected = "selected='selected'";
                        }
                        else
                        {
                            listselected = "";
                        }

                        sb.AppendLine("<option value='" + HttpUtility.HtmlEncode(SelectList[i]) + "' " + listselected + ">" + HttpUtility.HtmlEncode(SelectList[i]) + "</option>");
                    }
                }
                else
                {
                    for (int i = 0; i <= SelectList.Count - 1; i++)
                    {
                        if (ValueList[i] == Value)
                        {
                            listselected = "selected='selected'";
                        }
                        else
                        {
                            listselected = "";
                        }

                        sb.AppendLine("<option value='" + HttpUtility.HtmlEncode(ValueList[i]) + "' " + listselected + ">" + HttpUtility.HtmlEncode(SelectList[i]) + "</option>");
                    }
                }

                sb.AppendLine("</select>");

                sb.AppendLine("<script src='https://cdn.example/WebTheme18/default/assets/Combo/jquery.scombobox.js' type='text/javascript'></script>");
                sb.AppendLine("<link href='https://cdn.example/WebTheme18/default/assets/Combo/jquery.scombobox.min.css' media='screen' rel='stylesheet' type='text/css'>");
                sb.AppendLine("<script>");

                sb.AppendLine("$(function () { ");
                // The empty inputclass leaves the plugin's input width to the stylesheet and the
                // 25px height rule above.
                sb.AppendLine("$('#" + ControlId + "').scombobox({inputclass: '',fullMatch: true, disable: '" + FeatureDis + "'});");

                if (IsAutoPostback)
                {
                    // Here the change handler is registered through the plugin's own change method
                    // rather than the native select event used in GetHTMLForComboBox.
                    sb.AppendLine("$('#" + ControlId + "').scombobox('change', function() {  this.form.submit(); } );");
                }
                sb.AppendLine("});");


                sb.AppendLine("</script> ");
                tb.InnerHtml = sb.ToString();

                return new MvcHtmlString(tb.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// Renders a multi-select where SelectList is both value and text and SelectedItem lists
        /// the preselected entries; clicking OK copies the text of the selected options,
        /// comma-joined, into a hidden input named ReturnID.
        /// </summary>
        public static MvcHtmlString GetHTMLForMultiSelectBox(String ControlId, List<String> SelectList, List<String> SelectedItem, String LabelText, String ReturnID, Boolean IsReadOnly, ComboBox18.Length TextboxLength, ComboBox18.Length LabelLength)
        {
            try
            {
                String selected = "";
                String lablelnth = "";
                String FeatureDis = "";

                if (LabelLength == ComboBox18.Length.L1)
                    lablelnth = "100";
                else if (LabelLength == ComboBox18.Length.L2)
                    lablelnth = "150";
                else if (LabelLength == ComboBox18.Length.L3)
                    lablelnth = "200";
                else if (LabelLength == ComboBox18.Length.L4)
                    lablelnth = "250";
                else if (LabelLength == ComboBox18.Length.L5)
                    lablelnth = "300";

                // Unlike the combo methods, read-only becomes a disabled attribute directly on the
                // select element.
                if (IsReadOnly)
                {
                    FeatureDis = "disabled";
                }
                TagBuilder tb = new TagBuilder("div");
                tb.Attributes.Add("class", "form-group form-inline");
                // The block id scopes the script's button and ul selectors, so several
                // multi-selects on one page do not toggle each other.
                tb.Attributes.Add("id", ControlId + "_Block");

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<label class='width-" + lablelnth + "'>" + LabelText + "</label>");
                sb.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control' multiple='multiple' " + FeatureDis + ">");
                for (int i = 0; i <= SelectList.Count - 1; i++)
                {
                    // Setting j to the last index makes this the final pass, so the scan stops at
                    // the first match; selected is then used for the option and reset.
                    for (int j = 0; j <= SelectedItem.Count - 1; j++)
                    {
                        if (SelectedItem[j] == SelectList[i])
                        {
                            selected = "selected";
                            j = SelectedItem.Count - 1;
                        }
                    }
                    sb.AppendLine("<option value='" + HttpUtility.HtmlEncode(SelectList[i]) + "' " + selected + ">" + HttpUtility.HtmlEncode(SelectList[i]) + "</option>");
                    selected = "";
                }
                sb.AppendLine("</select>");

                // This button triggers the copy into the hidden field; selections are not written
                // to it until it is clicked.
                sb.AppendLine("<input type='button' id='" + ControlId + "_OK' value='OK' />");

                sb.AppendLine("<script src='https://cdn.example/WebTheme18/default/assets/Combo/bootstrap-multiselect.js' type='text/javascript'></script>");
                sb.AppendLine("<link href='https://cdn.example/WebTheme18/default/assets/Combo/bootstrap-multiselect.css' media='screen' rel='stylesheet' type='text/css'>");
                sb.AppendLine("<script>");

                sb.AppendLine("$(function () {");
                // Select-all and case-insensitive filtering are enabled; the plugin replaces the
                // visible select with its own button and dropdown list.
                sb.AppendLine("$('#" + ControlId + "').multiselect({includeSelectAllOption: true," +
                    "enableFiltering: true," +
                    "enableCaseInsensitiveFiltering: true});");
                // Clicking any button inside the block toggles the dropdown ul.
                sb.AppendLine("$('#" + ControlId + "_Block button').click(function () {$('#" + ControlId + "_Block ul').toggle();});");
                sb.AppendLine("$('#" + ControlId + "_OK').click(function () {");
                // Collects the currently selected options at click time, not the ones selected on
                // load.
                sb.AppendLine("var selected = $('#" + ControlId + " option:selected');var message = '';");
                sb.AppendLine("selected.each(function () {message += $(this).text() + ',';});");
                // Drops the trailing comma, e.g. "A,B," becomes "A,B"; with nothing selected the
                // empty string stays empty, because JavaScript substring treats -1 as 0.
                sb.AppendLine("message = message.substring(0, message.length - 1);document.getElementById('" + ReturnID + "').value = message;");
                sb.AppendLine("});");

                sb.AppendLine("});");
                sb.AppendLine("</script> ");
                // The hidden field comes after the script, but the script runs on document ready,
                // so the element exists by the time OK can be clicked.
                sb.AppendLine("<input id='" + ReturnID + "' name='" + ReturnID + "' type='hidden' value=''>");
                tb.InnerHtml = sb.ToString();

                return new MvcHtmlString(tb.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// Same multi-select, plus a second div holding a five-row listbox with id ControlId_List
        /// that mirrors the selected option texts on load and after each change.
        /// </summary>
        public static MvcHtmlString GetHTMLForMultiSelectBoxWithListBox(String ControlId, List<String> SelectList, List<String> SelectedItem, String LabelText, String ReturnID, Boolean IsReadOnly, ComboBox18.Length TextboxLength, ComboBox18.Length LabelLength)
        {
            try
            {
                String selected = "";
                String lablelnth = "";
                String FeatureDis = "";

                if (LabelLength == ComboBox18.Length.L1)
                    lablelnth = "100";
                else if (LabelLength == ComboBox18.Length.L2)
                    lablelnth = "150";
                else if (LabelLength == ComboBox18.Length.L3)
                    lablelnth = "200";
                else if (LabelLength == ComboBox18.Length.L4)
                    lablelnth = "250";
                else if (LabelLength == ComboBox18.Length.L5)
                    lablelnth = "300";

                if (IsReadOnly)
                {
                    FeatureDis = "disabled";
                }
                TagBuilder tb = new TagBuilder("div");
                tb.Attributes.Add("class", "form-group form-inline");
                tb.Attributes.Add("id", ControlId + "_Block");

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<label class='width-" + lablelnth + "'>" + LabelText + "</label>");
                sb.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control' multiple='multiple' " + FeatureDis + ">");
                for (int i = 0; i <= SelectList.Count - 1; i++)
                {
                    for (int j = 0; j <= SelectedItem.Count - 1; j++)
                    {
                        if (SelectedItem[j] == SelectList[i])
                        {
                            selected = "selected";
                            j = SelectedItem.Count - 1;
                        }
                    }
                    sb.AppendLine("<option value='" + HttpUtility.HtmlEncode(SelectList[i]) + "' " + selected + ">" + HttpUtility.HtmlEncode(SelectList[i]) + "</option>");
                    selected = "";
                }
                sb.AppendLine("</select>");

                sb.AppendLine("<input type='button' id='" + ControlId + "_OK' value='OK' />");

                sb.AppendLine("<script src='https://cdn.example/WebTheme18/default/assets/Combo/bootstrap-multiselect.js' type='text/javascript'></script>");
                sb.AppendLine("<link href='https://cdn.example/WebTheme18/default/assets/Combo/bootstrap-multiselect.css' media='screen' rel='stylesheet' type='text/css'>");
                sb.AppendLine("<script>");

                sb.AppendLine("$(function () {");
                sb.AppendLine("$('#" + ControlId + "').multiselect({includeSelectAllOption: true," +
                "enableFiltering: true," +
                "enableCaseInsensitiveFiltering: true, onChange: function (option, checked, select) {addlistitems();}," +
                    "onSelectAll: function () {addlistitems();}});");

                sb.AppendLine("$('#" + ControlId + "_Block button').click(function () {$('#" + ControlId + "_Block ul').toggle();});");

                // Declared inside the ready callback, so it is hoisted and the plugin options
                // above can call it by name.
                sb.AppendLine("function addlistitems() {");
                sb.AppendLine("var listul = document.getElementById('" + ControlId + "');");
                // selectedOptions is read from the underlying select element, which the plugin
                // keeps in sync with its checkboxes.
                sb.AppendLine("var lests = listul.selectedOptions;var valuelnth = parseInt(listul.selectedOptions.length);");
                sb.AppendLine("var selectlist = [];var i");
                sb.AppendLine("for (i = 0; i <= valuelnth - 1; i++) {");
                sb.AppendLine("var dt = lests[i].innerHTML;");
                // Each entry reuses the option's innerHTML, which is already encoded, and mirror
                // options get no value attribute.
                sb.AppendLine("selectlist[i] = '<option>' + dt + '</option>';");
                sb.AppendLine("}");
                // The array is assigned directly, so JavaScript converts it to a string by joining
                // the entries with commas.
                sb.AppendLine("document.getElementById('" + ControlId + "_List').innerHTML = selectlist;");
                sb.AppendLine("}");

                // Runs once at load so preselected items show in the mirror list before any user
                // change.
                sb.AppendLine("addlistitems();");
                sb.AppendLine("});");
                sb.AppendLine("</script> ");

                tb.InnerHtml = sb.ToString();


                // The second div's empty width-150 label aligns the listbox under the select; the
                // ids must match the ControlId_List lookup in the script.
                TagBuilder tb1 = new TagBuilder("div");
                tb1.Attributes.Add("class", "form-group form-inline");

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<label class='width-150'></label>");
                sb1.AppendLine("<select class='form-control width-150' id='" + ControlId + "_List' name='" + ControlId + "_List' size='5'></select>");


                tb1.InnerHtml = sb1.ToString();
                // Both divs are returned as one fragment, select block first, then the mirror
                // listbox.
                return new MvcHtmlString(tb.ToString() + tb1.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }

        }
    }
}
