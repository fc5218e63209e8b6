/*
 * Builds Bootstrap select markup for MVC views as an MvcHtmlString and turns the select into a
 * searchable combobox. Both methods write an optional label, a select whose id and name are
 * ControlId, one option per list entry, and then script and stylesheet tags for a combobox plugin.
 * A jQuery ready handler then applies the plugin to the select. The first method sets fixed width
 * classes on the label and the select in an inline row. The report variant drops the widths and
 * uses a form-group. Read-only takes precedence over auto-postback, and any exception yields empty
 * markup.
 */
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using WebTheme18.Models;

namespace WebTheme18.Modules
{
    public class DropDown18Module
    {
        /// <summary>
        /// Returns an inline row where the label and the select each get their own width class,
        /// chosen by LabelLength and TextboxLength.
        /// </summary>
        public static MvcHtmlString GetHTMLForDropDown(string ControlId, string DisplayValue, List<string> ValueList, string LabelText, bool IsRequired, bool IsReadOnly, bool IsAutoPostback, DropDown18.Length TextboxLength, DropDown18.Length LabelLength)
        {
            try
            {
                // The two width suffixes are chosen separately, so the label and the select can
                // differ in width.
                string LabelWidth = "";
                string TextBoxWidth = "";
                if (LabelLength == DropDown18.Length.L1)
                    LabelWidth = "100";
                else if (LabelLength == DropDown18.Length.L2)
                    LabelWidth = "150";
                else if (LabelLength == DropDown18.Length.L3)
                    LabelWidth = "200";
                else if (LabelLength == DropDown18.Length.L4)
                    LabelWidth = "250";
                else if (LabelLength == DropDown18.Length.L5)
                    LabelWidth = "300";
                // Same 50-step mapping as the label: L1 gives 100 and L5 gives 300, so
                // TextboxLength L2 gives the select class "form-control width-150"; any other
                // value leaves the class as bare "width-".
                if (TextboxLength == DropDown18.Length.L1)
                    TextBoxWidth = "100";
                else if (TextboxLength == DropDown18.Length.L2)
                    TextBoxWidth = "150";
                else if (TextboxLength == DropDown18.Length.L3)
                    TextBoxWidth = "200";
                else if (TextboxLength == DropDown18.Length.L4)
                    TextBoxWidth = "250";
                else if (TextboxLength == DropDown18.Length.L5)
                    TextBoxWidth = "300";
                string SelectedText = "";
                TagBuilder OutermostDiv = new TagBuilder("div");
                OutermostDiv.Attributes.Add("class", "form-inline");
                StringBuilder stringBuilderOutput = new StringBuilder();
                // An empty LabelText writes no label at all, so the required asterisk is dropped
                // too. A null LabelText is not equal to "", so it still writes a label with empty
                // text.
                if (LabelText == "")
                {
                }
                else
                {
                    if (IsRequired)
                    {
                        stringBuilderOutput.AppendLine("<label class='width-" + LabelWidth + "'>" + LabelText + " <span style='color:red;'>*</span></label>");
                    }
                    else
                    {
                        stringBuilderOutput.AppendLine("<label class='width-" + LabelWidth + "'>" + LabelText + "</label>");
                    }
                }
                // A read-only select is disabled and never gets the onchange handler, even when
                // IsAutoPostback is true; browsers also leave disabled selects out of the posted
                // form.
                if (IsReadOnly)
                {
                    stringBuilderOutput.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control width-" + TextBoxWidth + "' disabled>");
                }
                else
                {
                    // With auto-postback, every change of selection submits the enclosing form.
                    if (IsAutoPostback)
                    {
                        stringBuilderOutput.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control width-" + TextBoxWidth + "' onchange='this.form.submit();'>");
                    }
                    else
                    {
                        stringBuilderOutput.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control width-" + TextBoxWidth + "'>");
                    }
                }
                // Every option whose value exactly matches DisplayValue (case-sensitive) is marked
                // selected, so duplicate entries each get the attribute. When nothing matches, no
                // option is marked. A null ValueList throws here and ends in the empty-markup
                // catch.
                for (int i = 0; i <= ValueList.Count - 1; i++)
                {
                    if (ValueList[i] == DisplayValue)
                    {
                        SelectedText = "selected='selected'";
                    }
                    else
                    {
                        SelectedText = "";
                    }
                    // The same string serves as both the option value and its visible text, so the
                    // posted value is what the user sees.
                    stringBuilderOutput.AppendLine("<option value='" + ValueList[i] + "' " + SelectedText + ">" + ValueList[i] + "</option>");
                }
                stringBuilderOutput.AppendLine("</select>");
                // Each call writes its own script and stylesheet tags, so a page with several
                // dropdowns includes the plugin once per control.
                stringBuilderOutput.AppendLine("<script src='https://theme.example/WebTheme18/default/assets/Combo/bootstrap-combobox.js' type='text/javascript'></script>");
                stringBuilderOutput.AppendLine("<link href='https://theme.example/WebTheme18/default/assets/Combo/bootstrap-combobox.css' media='screen' rel='stylesheet' type='text/css'>");
                stringBuilderOutput.AppendLine("<script type='text/javascript'>");
                stringBuilderOutput.AppendLine("$(document).ready(function(){");
                // The select is looked up by the id selector "#" + ControlId, so ControlId must be
                // a valid selector fragment. The ready handler also relies on jQuery's $ being
                // defined before this markup runs.
                stringBuilderOutput.AppendLine("$('#" + ControlId + "').combobox()");
                stringBuilderOutput.AppendLine("});");
                stringBuilderOutput.AppendLine("</script>");
                OutermostDiv.InnerHtml = stringBuilderOutput.ToString();
                return new MvcHtmlString(OutermostDiv.ToString());
            }
            catch
            {
                // Any exception while building yields empty markup, so the view renders without
                // the control instead of failing.
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Report-layout variant: a form-group wrapper with an unsized label and select, the same
        /// read-only, postback and selection rules, and the plugin loaded from a different host.
        /// </summary>
        public static MvcHtmlString GetHTMLForDropDownRpt(string ControlId, string DisplayValue, List<string> ValueList, string LabelText, bool IsRequired, bool IsReadOnly, bool IsAutoPostback)
        {
            try
            {
                string SelectedText = "";
                TagBuilder OutermostDiv = new TagBuilder("div");
                OutermostDiv.Attributes.Add("class", "form-group");
                StringBuilder stringBuilderOutput = new StringBuilder();
                // As in the inline version, an empty LabelText suppresses the label and its
                // asterisk.
                if (LabelText == "")
                {
                }
                else
                {
                    if (IsRequired)
                    {
                        stringBuilderOutput.AppendLine("<label>" + LabelText + " <span style='color:red;'>*</span></label>");
                    }
                    else
                    {
                        stringBuilderOutput.AppendLine("<label>" + LabelText + "</label>");
                    }
                }
                // Disabled wins over auto-postback here as well, so a read-only select never
                // submits the form on change.
                if (IsReadOnly)
                {
                    stringBuilderOutput.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control' disabled>");
                }
                else
                {
                    if (IsAutoPostback)
                    {
                        stringBuilderOutput.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control' onchange='this.form.submit();'>");
                    }
                    else
                    {
                        stringBuilderOutput.AppendLine("<select id='" + ControlId + "' name='" + ControlId + "' class='form-control'>");
                    }
                }
                // Each option matching DisplayValue exactly gets the selected attribute; an option
                // list with zero entries yields an empty select.
                for (int i = 0; i <= ValueList.Count - 1; i++)
                {
                    if (ValueList[i] == DisplayValue)
                    {
                        SelectedText = "selected='selected'";
                    }
                    else
                    {
                        SelectedText = "";
                    }
                    stringBuilderOutput.AppendLine("<option value='" + ValueList[i] + "' " + SelectedText + ">" + ValueList[i] + "</option>");
                }
                stringBuilderOutput.AppendLine("</select>");
                // The plugin's script and stylesheet are emitted again for every call, followed by
                // the same ready handler keyed on ControlId.
                stringBuilderOutput.AppendLine("<script src='http://bootstrap-combobox-test.herokuapp.com/js/bootstrap-combobox.js' type='text/javascript'></script>");
                stringBuilderOutput.AppendLine("<link href='http://bootstrap-combobox-test.herokuapp.com/css/bootstrap-combobox.css' media='screen' rel='stylesheet' type='text/css'>");
                stringBuilderOutput.AppendLine("<script type='text/javascript'>");
                stringBuilderOutput.AppendLine("$(document).ready(function(){");
                stringBuilderOutput.AppendLine("$('#" + ControlId + "').combobox()");
                stringBuilderOutput.AppendLine("});");
                stringBuilderOutput.AppendLine("</script>");
                OutermostDiv.InnerHtml = stringBuilderOutput.ToString();
                return new MvcHtmlString(OutermostDiv.ToString());
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
    }
}
