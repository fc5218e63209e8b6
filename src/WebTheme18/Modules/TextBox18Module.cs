/*
 * Builds form-field HTML on the server for MVC views: labelled text boxes with optional date, time
 * or date-and-time pickers, an icon-button variant, and autocomplete boxes that query a server
 * action. Every method is static and works the same way: HTML-encode the caller's value and label,
 * turn the requested field type into an input type plus a few flags, and append label, input and
 * script fragments to a StringBuilder. That builder becomes the inner HTML of a TagBuilder div,
 * which is returned as an MvcHtmlString. No state is shared between calls, so they can run in any
 * order. The methods without the suffix size label and input through width classes in an inline
 * layout. The methods ending in Rpt use a form-group wrapper without those classes.
 */
using SWC18;
using System;
using System.Web;
using System.Web.Mvc;

namespace WebTheme18.Modules
{
    /// <summary>
    /// Holds no fields. Each method builds its markup from its arguments alone, so one call never
    /// affects the next.
    /// </summary>
    public class TextBox18Module
    {

        /// <summary>
        /// Renders a label and input inside a form-inline div. The two Length arguments give the
        /// widths, TextboxType gives the input kind and any picker, IsRequired adds an asterisk to
        /// the label, and IsReadOnly swaps in a disabled input backed by a hidden copy. MaxLength
        /// is text placed straight into the markup, either as a maxlength attribute or as the
        /// keystroke limit for number inputs. CodeValue is used only for MobileNumber, where it
        /// fills a separate country-code box. Any exception gives an empty result.
        /// </summary>
        public static MvcHtmlString GetHTMLForTextBox(string ControlId, TextBox18.Type TextboxType, string Value, string LabelText, bool IsRequired, bool IsReadOnly, TextBox18.Length TextboxLength, TextBox18.Length LabelLength, string MaxLength = "250", string CodeValue = "")
        {
            try
            {
                // Encoding must happen before any markup is built, because TagBuilder.InnerHtml
                // takes its string as-is. HttpUtility.HtmlEncode also turns single quotes into
                // entities, which matters because every attribute below is single-quoted.
                Value = HttpUtility.HtmlEncode(Value);
                LabelText = HttpUtility.HtmlEncode(LabelText);
                CodeValue = HttpUtility.HtmlEncode(CodeValue);
                string TextBoxLen = "";
                string LabelLen = "";

                // These flags are set from TextboxType before it is rewritten to Text, and later
                // steps read them to choose a default value and which picker script to emit.
                // IsDate stays true for FutureDate and PastDate, with the narrower flag set on
                // top.
                bool IsTime = false;
                bool IsDate = false;
                bool IsFutureDate = false;
                bool IsPastDate = false;
                bool IsDateandTime = false;
                bool IsFutureDateandTime = false;

                // Stays empty except for Price, and is dropped into the input tag as a ready-made
                // attribute, so an empty value adds only spacing.
                string Pattern = "";

                // Maps a Length member to a pixel figure used inside a CSS class name. For
                // example, L3 gives "200", so the input gets class "form-control width-200". A
                // value other than L1 to L5 leaves the string empty and the class becomes
                // "width-".
                if (TextboxLength == TextBox18.Length.L1) { TextBoxLen = "100"; } else if (TextboxLength == TextBox18.Length.L2) { TextBoxLen = "150"; } else if (TextboxLength == TextBox18.Length.L3) { TextBoxLen = "200"; } else if (TextboxLength == TextBox18.Length.L4) { TextBoxLen = "250"; } else if (TextboxLength == TextBox18.Length.L5) { TextBoxLen = "300"; }
                if (LabelLength == TextBox18.Length.L1) { LabelLen = "100"; } else if (LabelLength == TextBox18.Length.L2) { LabelLen = "150"; } else if (LabelLength == TextBox18.Length.L3) { LabelLen = "200"; } else if (LabelLength == TextBox18.Length.L4) { LabelLen = "250"; } else if (LabelLength == TextBox18.Length.L5) { LabelLen = "300"; }

                // Extra markup placed in front of the main input in every branch below. It stays
                // empty unless the type is MobileNumber.
                string CountryCode = "";

                // MaxLength is inserted verbatim, so with the default "250" this becomes
                // maxlength='250'.
                string MaxLengthOption = "maxlength='" + MaxLength + "'";
                // Browsers ignore maxlength on number inputs, so for Number the limit moves into a
                // keypress handler. With MaxLength "10", once the box already holds 10 characters
                // the handler returns false and the next key is refused.
                if (TextboxType == TextBox18.Type.Number)
                {
                    MaxLengthOption = "onkeypress='if (this.value.length == " + MaxLength + ") return false; '";
                }

                // This is a separate if rather than part of the chain below, and it rewrites the
                // type to Text first, so none of the following branches match a Price field. The
                // pattern accepts 1 to 200 characters drawn from the digits and the punctuation in
                // the bracket.
                if (TextboxType == TextBox18.Type.Price)
                {
                    Pattern = "pattern=\"[0-9-_.]{1,200}\" ";
                    TextboxType = TextBox18.Type.Text;
                }
                // Each branch turns a picker type into a plain text input, because the picker
                // script supplies the widget rather than the browser. Since the branches are
                // else-if, at most one of IsTime, IsDate and IsDateandTime ends up true, and so at
                // most one picker block is emitted further down.
                if (TextboxType == TextBox18.Type.Time)
                {
                    IsTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.Date)
                {
                    IsDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.FutureDate)
                {
                    IsDate = true;
                    IsFutureDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.PastDate)
                {
                    IsDate = true;
                    IsPastDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.DateandTime)
                {
                    IsDateandTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.FutureDateandTime)
                {
                    IsDateandTime = true;
                    IsFutureDateandTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.MobileNumber)
                {
                    // MobileNumber becomes a number input. The Number check above ran before this
                    // conversion, so the keypress limit has to be set again here. The code box is
                    // named ControlId + "_Code": with ControlId "Phone" the form posts both Phone
                    // and Phone_Code.
                    TextboxType = TextBox18.Type.Number;
                    MaxLengthOption = "onkeypress='if (this.value.length == " + MaxLength + ") return false; '";
                    CountryCode = "<input style='max-width:80px;' id='" + ControlId + "_Code' name='" + ControlId + "_Code' type='number' value='" + CodeValue + "' class='form-control width-150'>&nbsp;&nbsp;";
                }
                // A null or empty value for a picker field is replaced by the server's current
                // time in the matching layout. "dd-MMM-yyyy" gives a two-digit day, the current
                // culture's abbreviated month name and a four-digit year, and "hh:mm tt" gives a
                // 12-hour clock with its AM/PM designator. A supplied value is kept, and
                // non-picker types keep an empty value.
                if (string.IsNullOrEmpty(Value))
                {
                    if (IsDate)
                    {
                        Value = DateTime.Now.ToString("dd-MMM-yyyy");
                    }
                    if (IsTime)
                    {
                        Value = DateTime.Now.ToString("hh:mm tt");
                    }
                    if (IsDateandTime)
                    {
                        Value = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                    }
                }

                // Wrapper element for the whole field. Its ToString at the end renders the opening
                // tag, the inner HTML built below and the closing tag.
                TagBuilder tag = new TagBuilder("div");
                tag.Attributes.Add("class", "form-inline");

                System.Text.StringBuilder innerHtml = new System.Text.StringBuilder();

                // Four branches cover required or not, crossed with read-only or not. All of them
                // prefix CountryCode and end with the same MaxLengthOption and Pattern text, so
                // the input attributes work the same way in each.
                if (!IsRequired)
                {
                    innerHtml.AppendLine("<label class='width-" + LabelLen + "'>" + LabelText + "</label>");
                    if (!IsReadOnly)
                    {
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' " + MaxLengthOption + " " + Pattern + " />");
                    }
                    else
                    {
                        // Browsers do not submit disabled fields, so the hidden input with the
                        // same name is what carries the value back when the form posts.
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' " + MaxLengthOption + " disabled " + Pattern + " /><input id='" + ControlId + "' name='" + ControlId + "' type='hidden' value='" + Value + "' />");
                    }
                }
                else
                {

                    // The required case differs only in the label, which gets an asterisk in a
                    // span. The input itself carries no required attribute.
                    innerHtml.AppendLine("<label class='width-" + LabelLen + "'>" + LabelText + "&nbsp;<span>*</span></label>");
                    if (!IsReadOnly)
                    {
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' " + MaxLengthOption + " " + Pattern + " />");
                    }
                    else
                    {
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' disabled " + Pattern + " /><input id='" + ControlId + "' name='" + ControlId + "' type='hidden' value='" + Value + "' " + MaxLengthOption + " />");
                    }
                }
                // The picker stylesheet and script are appended after the input for each date
                // control, so a page with several date fields includes them several times. The
                // init call sits inside $(function ...) and runs once the DOM is ready; it expects
                // jQuery to be on the page already.
                if (IsDate)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.js'></script>");
                    // FutureDate sets startDate and PastDate sets endDate to the browser's current
                    // moment, so the picker blocks days before or after today. The plain Date case
                    // has no limit. All three use the same format and minView option.
                    if (IsFutureDate)
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({ startDate: new Date(), format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");
                    }
                    else if (IsPastDate)
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({ endDate: new Date(), format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");
                    }
                    else
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");
                    }
                }
                // Unlike the date pickers, this call runs at once rather than on DOM ready. That
                // works only because the input was appended before this script, so the element
                // already exists when the script executes.
                if (IsTime)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Time/bootstrap-timepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Time/bootstrap-timepicker.min.js'></script>");
                    innerHtml.AppendLine("<script type='text/javascript'>$('#" + ControlId + "').timepicker();</script>");
                }
                if (IsDateandTime)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.js'></script>");
                    // The start date is built from today's year, month and day only, which is
                    // midnight in the browser. Earlier hours of today therefore stay selectable,
                    // while earlier days do not.
                    if (IsFutureDateandTime)
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> var today = new Date(); $(function () {$('#" + ControlId + "').datetimepicker({ startDate: new Date(today.getFullYear(), today.getMonth(), today.getDate()),format: 'dd-M-yyyy HH:ii P',showMeridian: true,todayBtn: 1,autoclose: 1});});</script> ");
                    }
                    else
                    {
                        innerHtml.AppendLine("<script type='text/javascript'>$(function () {$('#" + ControlId + "').datetimepicker({ format: 'dd-M-yyyy HH:ii P',todayBtn: 1,showMeridian: true,autoclose: 1});});</script> ");
                    }
                }

                // Joins every fragment into the div. The string is used raw, which is why the
                // encoding at the top has to come first.
                tag.InnerHtml = innerHtml.ToString();

                return new MvcHtmlString(tag.ToString());
            }
            catch (Exception)
            {
                // Any exception while building yields an empty MvcHtmlString, so the view renders
                // nothing for this field instead of failing the page.
                return new MvcHtmlString("");
            }
        }


        /// <summary>
        /// Follows the same steps as GetHTMLForTextBox and adds an optional button after the input.
        /// Icon is the suffix of an "fa fa-" class name: with Icon "search", the button holds an
        /// element with class "fa fa-search".
        /// </summary>
        public static MvcHtmlString GetHTMLForTextBoxwithIcon(string ControlId, TextBox18.Type TextboxType, string Value, string LabelText, string Icon, bool IsRequired, bool IsReadOnly, TextBox18.Length TextboxLength, TextBox18.Length LabelLength, string MaxLength = "250", string CodeValue = "")
        {
            try
            {
                // Encoded before use for the same reason as in GetHTMLForTextBox: the strings go
                // into single-quoted attributes of raw inner HTML.
                Value = HttpUtility.HtmlEncode(Value);
                LabelText = HttpUtility.HtmlEncode(LabelText);
                CodeValue = HttpUtility.HtmlEncode(CodeValue);
                string TextBoxLen = "";
                string LabelLen = "";

                bool IsTime = false;
                bool IsDate = false;
                bool IsFutureDate = false;
                bool IsDateandTime = false;
                bool IsFutureDateandTime = false;

                string Pattern = "";

                if (TextboxLength == TextBox18.Length.L1) { TextBoxLen = "100"; } else if (TextboxLength == TextBox18.Length.L2) { TextBoxLen = "150"; } else if (TextboxLength == TextBox18.Length.L3) { TextBoxLen = "200"; } else if (TextboxLength == TextBox18.Length.L4) { TextBoxLen = "250"; } else if (TextboxLength == TextBox18.Length.L5) { TextBoxLen = "300"; }
                if (LabelLength == TextBox18.Length.L1) { LabelLen = "100"; } else if (LabelLength == TextBox18.Length.L2) { LabelLen = "150"; } else if (LabelLength == TextBox18.Length.L3) { LabelLen = "200"; } else if (LabelLength == TextBox18.Length.L4) { LabelLen = "250"; } else if (LabelLength == TextBox18.Length.L5) { LabelLen = "300"; }

                string CountryCode = "";

                // The same maxlength and keypress handling as above, including the reset for
                // MobileNumber further down, since that conversion happens after this check.
                string MaxLengthOption = "maxlength='" + MaxLength + "'";
                if (TextboxType == TextBox18.Type.Number)
                {
                    MaxLengthOption = "onkeypress='if (this.value.length == " + MaxLength + ") return false; '";
                }

                if (TextboxType == TextBox18.Type.Price)
                {
                    Pattern = "pattern=\"[0-9-_.]{1,200}\" ";
                    TextboxType = TextBox18.Type.Text;
                }
                // This chain handles Time, Date, FutureDate, DateandTime, FutureDateandTime and
                // MobileNumber. Any other type reaches the type attribute under its own name.
                if (TextboxType == TextBox18.Type.Time)
                {
                    IsTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.Date)
                {
                    IsDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.FutureDate)
                {
                    IsDate = true;
                    IsFutureDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.DateandTime)
                {
                    IsDateandTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.FutureDateandTime)
                {
                    IsDateandTime = true;
                    IsFutureDateandTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.MobileNumber)
                {
                    TextboxType = TextBox18.Type.Number;
                    MaxLengthOption = "onkeypress='if (this.value.length == " + MaxLength + ") return false; '";
                    CountryCode = "<input style='max-width:80px;' id='" + ControlId + "_Code' name='" + ControlId + "_Code' type='number' value='" + CodeValue + "' class='form-control width-150'>&nbsp;&nbsp;";
                }
                // Empty picker fields get the server's current date or time in the same layouts as
                // in GetHTMLForTextBox.
                if (string.IsNullOrEmpty(Value))
                {
                    if (IsDate)
                    {
                        Value = DateTime.Now.ToString("dd-MMM-yyyy");
                    }
                    if (IsTime)
                    {
                        Value = DateTime.Now.ToString("hh:mm tt");
                    }
                    if (IsDateandTime)
                    {
                        Value = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                    }
                }

                // An empty Icon leaves btnicon empty, and the field renders exactly as in
                // GetHTMLForTextBox. The button id is ControlId + "_btn", so with ControlId
                // "Search" it is "Search_btn".
                string btnicon = "";
                if (Icon != "")
                {
                    btnicon = "<button id='" + ControlId + "_btn' class='textbox-btn'><i class='fa fa-" + Icon + "'></i></button>";
                }
                TagBuilder tag = new TagBuilder("div");
                tag.Attributes.Add("class", "form-inline");

                System.Text.StringBuilder innerHtml = new System.Text.StringBuilder();

                if (!IsRequired)
                {
                    innerHtml.AppendLine("<label class='width-" + LabelLen + "'>" + LabelText + "</label>");
                    if (!IsReadOnly)
                    {
                        // In all four branches btnicon is appended directly after the input, or
                        // after the hidden copy, so it follows the field on the same line.
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' " + MaxLengthOption + " " + Pattern + " />" + btnicon);
                    }
                    else
                    {
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' " + MaxLengthOption + " disabled " + Pattern + " /><input id='" + ControlId + "' name='" + ControlId + "' type='hidden' value='" + Value + "' />" + btnicon);
                    }
                }
                else
                {

                    innerHtml.AppendLine("<label class='width-" + LabelLen + "'>" + LabelText + "&nbsp;<span>*</span></label>");
                    if (!IsReadOnly)
                    {
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' " + MaxLengthOption + " " + Pattern + " />" + btnicon);
                    }
                    else
                    {
                        innerHtml.AppendLine(CountryCode + "<input  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control width-" + TextBoxLen + "' disabled " + Pattern + " /><input id='" + ControlId + "' name='" + ControlId + "' type='hidden' value='" + Value + "' " + MaxLengthOption + " />" + btnicon);
                    }
                }
                // The date-only picker here has just two modes: a start limit at today for
                // FutureDate, or no limit.
                if (IsDate)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.js'></script>");
                    if (IsFutureDate)
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({ startDate: new Date(), format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");

                    }
                    else
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");
                    }
                }
                // As in GetHTMLForTextBox, the time picker is started immediately, which depends
                // on the input having been appended above this script.
                if (IsTime)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Time/bootstrap-timepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Time/bootstrap-timepicker.min.js'></script>");
                    innerHtml.AppendLine("<script type='text/javascript'>$('#" + ControlId + "').timepicker();</script>");
                }
                if (IsDateandTime)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.js'></script>");
                    // Starts at today's midnight, so every hour of the current day remains
                    // selectable.
                    if (IsFutureDateandTime)
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> var today = new Date(); $(function () {$('#" + ControlId + "').datetimepicker({ startDate: new Date(today.getFullYear(), today.getMonth(), today.getDate()),format: 'dd-M-yyyy HH:ii P',showMeridian: true,todayBtn: 1,autoclose: 1});});</script> ");
                    }
                    else
                    {
                        innerHtml.AppendLine("<script type='text/javascript'>$(function () {$('#" + ControlId + "').datetimepicker({ format: 'dd-M-yyyy HH:ii P',todayBtn: 1,showMeridian: true,autoclose: 1});});</script> ");
                    }
                }

                tag.InnerHtml = innerHtml.ToString();

                return new MvcHtmlString(tag.ToString());
            }
            catch (Exception)
            {
                // Failures collapse to an empty string here as well.
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// A variant without Length or CodeValue arguments: the wrapper is form-group, the label
        /// has no width class, and MaxLength must be passed. Here TextBoxLen holds a whole style
        /// attribute rather than a pixel number, and it is placed straight after the tag name.
        /// </summary>
        public static MvcHtmlString GetHTMLForTextBoxRpt(string ControlId, TextBox18.Type TextboxType, string Value, string LabelText, bool IsRequired, bool IsReadOnly, string MaxLength)
        {
            try
            {
                Value = HttpUtility.HtmlEncode(Value);
                LabelText = HttpUtility.HtmlEncode(LabelText);
                string TextBoxLen = "";

                bool IsTime = false;
                bool IsDate = false;
                bool IsFutureDate = false;
                bool IsDateandTime = false;
                bool IsFutureDateandTime = false;

                string Pattern = "";

                // MaxLength is inserted verbatim. For Number it becomes the keypress limit
                // instead, because number inputs ignore maxlength.
                string MaxLengthOption = "maxlength='" + MaxLength + "'";
                if (TextboxType == TextBox18.Type.Number)
                {
                    MaxLengthOption = "onkeypress='if (this.value.length == " + MaxLength + ") return false; '";
                }

                // As above, Price is handled by its own if and becomes a text input with a pattern
                // before the chain runs.
                if (TextboxType == TextBox18.Type.Price)
                {
                    Pattern = "pattern=\"[0-9-_.]{1,200}\" ";
                    TextboxType = TextBox18.Type.Text;
                }
                if (TextboxType == TextBox18.Type.Time)
                {
                    IsTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.Date)
                {
                    // Picker fields get a fixed 90px inline width. Every other type leaves
                    // TextBoxLen empty, so the input has no width of its own.
                    TextBoxLen = "style='width:90px;'";
                    IsDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.FutureDate)
                {
                    TextBoxLen = "style='width:90px;'";
                    IsFutureDate = true;
                    IsDate = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.DateandTime)
                {
                    TextBoxLen = "style='width:90px;'";
                    IsDateandTime = true;
                    TextboxType = TextBox18.Type.Text;
                }
                else if (TextboxType == TextBox18.Type.FutureDateandTime)
                {
                    TextBoxLen = "style='width:90px;'";
                    IsFutureDateandTime = true;
                    IsDateandTime = true;
                    TextboxType = TextBox18.Type.Text;
                }

                // Empty picker fields are filled with the server's current date, time or both, as
                // in the other text-box methods.
                if (string.IsNullOrEmpty(Value))
                {
                    if (IsDate)
                    {
                        Value = DateTime.Now.ToString("dd-MMM-yyyy");
                    }
                    if (IsTime)
                    {
                        Value = DateTime.Now.ToString("hh:mm tt");
                    }
                    if (IsDateandTime)
                    {
                        Value = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                    }
                }

                TagBuilder tag = new TagBuilder("div");
                // The wrapper uses form-group rather than the form-inline class of the two methods
                // above.
                tag.Attributes.Add("class", "form-group");

                System.Text.StringBuilder innerHtml = new System.Text.StringBuilder();

                // The label carries no width class in either branch; only the asterisk span
                // differs between optional and required.
                if (!IsRequired)
                {
                    innerHtml.AppendLine("<label>" + LabelText + "</label>");
                    if (!IsReadOnly)
                    {
                        innerHtml.AppendLine("<input " + TextBoxLen + "  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control' " + MaxLengthOption + " " + Pattern + " />");
                    }
                    else
                    {
                        // Here the visible input is readonly rather than disabled, so it keeps the
                        // field's look. A readonly input would still post, so it has no name and the
                        // hidden copy alone carries the value.
                        innerHtml.AppendLine("<input " + TextBoxLen + "  id='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control' " + MaxLengthOption + " readonly " + Pattern + " /><input id='" + ControlId + "' name='" + ControlId + "' type='hidden' value='" + Value + "' />");
                    }
                }
                else
                {
                    innerHtml.AppendLine("<label>" + LabelText + "&nbsp;<span>*</span></label>");
                    if (!IsReadOnly)
                    {
                        innerHtml.AppendLine("<input " + TextBoxLen + "  id='" + ControlId + "' name='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control' " + MaxLengthOption + " " + Pattern + " />");
                    }
                    else
                    {
                        // The required read-only form follows the same readonly-plus-hidden-copy
                        // scheme as the optional one above.
                        innerHtml.AppendLine("<input " + TextBoxLen + "  id='" + ControlId + "' type='" + TextboxType + "' value='" + Value + "' class='form-control' readonly " + Pattern + " /><input id='" + ControlId + "' name='" + ControlId + "' type='hidden' value='" + Value + "' " + MaxLengthOption + " />");
                    }
                }
                // Picker assets and init scripts match those of GetHTMLForTextBox, so a picker
                // looks and limits the same across variants.
                if (IsDate)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.js'></script>");
                    if (IsFutureDate)
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({ startDate: new Date(), format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");
                    }
                    else
                    {
                        innerHtml.AppendLine("<script type='text/javascript'> $(function() { $('#" + ControlId + "').datetimepicker({format: 'dd-M-yyyy',todayBtn: 1,autoclose: 1, minView: 2});});</script> ");
                    }
                }
                if (IsTime)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Time/bootstrap-timepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Time/bootstrap-timepicker.min.js'></script>");
                    // Runs immediately, so the input appended above must come before this script.
                    innerHtml.AppendLine("<script type='text/javascript'>$('#" + ControlId + "').timepicker();</script>");
                }
                if (IsDateandTime)
                {
                    innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.css' rel='stylesheet' type='text/css' />");
                    innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/default/assets/Date/bootstrap-datetimepicker.min.js'></script>");
                    if (IsFutureDateandTime)
                    {
                        // Starts at today's midnight in the browser, leaving all of today's hours
                        // selectable.
                        innerHtml.AppendLine("<script type='text/javascript'> var today = new Date(); $(function () {$('#" + ControlId + "').datetimepicker({ startDate: new Date(today.getFullYear(), today.getMonth(), today.getDate()),format: 'dd-M-yyyy HH:ii P',showMeridian: true,todayBtn: 1,autoclose: 1});});</script> ");
                    }
                    else
                    {
                        innerHtml.AppendLine("<script type='text/javascript'>$(function () {$('#" + ControlId + "').datetimepicker({ format: 'dd-M-yyyy HH:ii P',showMeridian: true,todayBtn: 1,autoclose: 1});});</script> ");
                    }
                }

                tag.InnerHtml = innerHtml.ToString();

                // Only the shape of the wrapper differs from the other text boxes; the returned
                // value is used the same way.
                return new MvcHtmlString(tag.ToString());
            }
            catch (Exception)
            {
                // Exceptions give an empty result.
                return new MvcHtmlString("");
            }
        }

        /// <summary>
        /// Renders a text input whose suggestions come from ActionUrl. Each key-up calls a global
        /// function named after ControlId, which attaches autocomplete to the input; its source
        /// posts the typed term and turns the JSON reply into suggestions. ControlId serves as a
        /// function name, an object key and an id selector, so it must be valid as all three:
        /// "City" works, "city-name" would not form a function name. Both lengths default to L2,
        /// which gives 150.
        /// </summary>
        public static MvcHtmlString GetHTMLForAutoFillBox(string ControlId, string Value, string LabelText, string ActionUrl, bool IsRequired = false, bool IsReadOnly = false, TextBox18.Length TextboxLength = TextBox18.Length.L2, TextBox18.Length LabelLength = TextBox18.Length.L2)
        {
            try
            {
                // Only Value and LabelText are encoded; ControlId and ActionUrl go into the markup
                // and script as given.
                Value = HttpUtility.HtmlEncode(Value);
                LabelText = HttpUtility.HtmlEncode(LabelText);
                string TextBoxLen = "";
                string LabelLen = "";

                // Same Length-to-pixel mapping as in GetHTMLForTextBox. With the defaults, both
                // label and input get the class suffix 150.
                if (TextboxLength == TextBox18.Length.L1) { TextBoxLen = "100"; } else if (TextboxLength == TextBox18.Length.L2) { TextBoxLen = "150"; } else if (TextboxLength == TextBox18.Length.L3) { TextBoxLen = "200"; } else if (TextboxLength == TextBox18.Length.L4) { TextBoxLen = "250"; } else if (TextboxLength == TextBox18.Length.L5) { TextBoxLen = "300"; }
                if (LabelLength == TextBox18.Length.L1) { LabelLen = "100"; } else if (LabelLength == TextBox18.Length.L2) { LabelLen = "150"; } else if (LabelLength == TextBox18.Length.L3) { LabelLen = "200"; } else if (LabelLength == TextBox18.Length.L4) { LabelLen = "250"; } else if (LabelLength == TextBox18.Length.L5) { LabelLen = "300"; }

                TagBuilder tag = new TagBuilder("div");
                tag.Attributes.Add("class", "form-group form-inline");

                System.Text.StringBuilder innerHtml = new System.Text.StringBuilder();

                // IsRequired changes only the label, adding the asterisk span.
                if (!IsRequired)
                {
                    innerHtml.AppendLine("<label class='width-" + LabelLen + "'>" + LabelText + "</label>");
                }
                else
                {
                    innerHtml.AppendLine("<label class='width-" + LabelLen + "'>" + LabelText + "&nbsp;<span>*</span></label>");
                }
                // Read-only adds the readonly attribute to this single input. No hidden copy is
                // written, since this input keeps its name and is submitted as it is.
                innerHtml.AppendLine("<input onkeyup=\"" + ControlId + "MyFunction()\"  id='" + ControlId + "' name='" + ControlId + "' type='text' value='" + Value + "' class='form-control width-" + TextBoxLen + "'" + (IsReadOnly ? " readonly" : "") + " />");
                // jQuery UI is loaded inline by each autocomplete box, after the input and before
                // the function that uses it; jQuery only when the page has none, since loading it
                // again would drop the plugins already registered on the page's copy.
                innerHtml.AppendLine("<script>window.jQuery || document.write(\"<script src='https://code.jquery.com/jquery-1.12.4.js'><\\/script>\");</script>");
                innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/assets/js/jquery-ui.js'></script>");
                innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/assets/css/custom/jquery-ui.css' rel='stylesheet' type='text/css' />");
                // Declares a global function named ControlId + "MyFunction", for example
                // CityMyFunction. Its name must match the onkeyup attribute written into the input
                // above.
                innerHtml.AppendLine("<script> ");
                innerHtml.AppendLine("function " + ControlId + "MyFunction() {");
                innerHtml.AppendLine("$('#" + ControlId + "').autocomplete({");
                innerHtml.AppendLine("source: function (request, response) {");
                innerHtml.AppendLine("$.ajax({");
                // ActionUrl sits inside single quotes in the script, and every request goes to it
                // as a POST that expects a JSON reply.
                innerHtml.AppendLine("url:'" + ActionUrl + "',");
                innerHtml.AppendLine("type: 'POST',");
                innerHtml.AppendLine("dataType: 'json',");
                // The term is posted under ControlId as the key: typing "abc" into "City" sends
                // City=abc. The action must reply with a JSON array; each item becomes one
                // suggestion whose shown label and inserted value are the same item.
                innerHtml.AppendLine("data: { " + ControlId + ": request.term },");
                innerHtml.AppendLine("success: function (data) {");
                innerHtml.AppendLine("response($.map(data, function (item) {");
                innerHtml.AppendLine("return { label: item, value: item };");
                innerHtml.AppendLine(" }))");
                innerHtml.AppendLine("}");
                innerHtml.AppendLine("})");
                innerHtml.AppendLine("},");
                // No request is made until the box holds at least three characters; the option is
                // written as the string '3'.
                innerHtml.AppendLine("minLength: '3',");
                innerHtml.AppendLine("});}");
                innerHtml.AppendLine("</script> ");
                tag.InnerHtml = innerHtml.ToString();

                return new MvcHtmlString(tag.ToString());
            }
            catch (Exception)
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Same autocomplete wiring as GetHTMLForAutoFillBox, inside a form-group wrapper with a
        /// plain label and no width classes. The same rules on ControlId apply, and ActionUrl again
        /// receives the term keyed by ControlId.
        /// </summary>
        public static MvcHtmlString GetHTMLForAutoFillBoxRpt(string ControlId, string Value, string LabelText, string ActionUrl, bool IsRequired = false, bool IsReadOnly = false)
        {
            try
            {
                Value = HttpUtility.HtmlEncode(Value);
                LabelText = HttpUtility.HtmlEncode(LabelText);
                TagBuilder tag = new TagBuilder("div");
                tag.Attributes.Add("class", "form-group");

                System.Text.StringBuilder innerHtml = new System.Text.StringBuilder();
                innerHtml.AppendLine("<label>" + LabelText + "</label>");
                // Read-only again adds readonly to the one input. The onkeyup call must match the
                // function name generated below.
                innerHtml.AppendLine("<input onkeyup=\"" + ControlId + "MyFunction()\"  id='" + ControlId + "' name='" + ControlId + "' type='text' value='" + Value + "' class='form-control'" + (IsReadOnly ? " readonly" : "") + " />");
                innerHtml.AppendLine("<script>window.jQuery || document.write(\"<script src='https://code.jquery.com/jquery-1.12.4.js'><\\/script>\");</script>");
                innerHtml.AppendLine("<script src='https://assets.uicdn.example/WebTheme18/assets/js/jquery-ui.js'></script>");
                innerHtml.AppendLine("<link href='https://assets.uicdn.example/WebTheme18/assets/css/custom/jquery-ui.css' rel='stylesheet' type='text/css' />");
                innerHtml.AppendLine("<script> ");
                innerHtml.AppendLine("function " + ControlId + "MyFunction() {");
                innerHtml.AppendLine("$('#" + ControlId + "').autocomplete({");
                innerHtml.AppendLine("source: function (request, response) {");
                innerHtml.AppendLine("$.ajax({");
                innerHtml.AppendLine("url:'" + ActionUrl + "',");
                innerHtml.AppendLine("type: 'POST',");
                innerHtml.AppendLine("dataType: 'json',");
                // Posts the term under ControlId, so the action must read a field with that same
                // name and answer with a JSON array of suggestions.
                innerHtml.AppendLine("data: { " + ControlId + ": request.term },");
                innerHtml.AppendLine("success: function (data) {");
                innerHtml.AppendLine("response($.map(data, function (item) {");
                innerHtml.AppendLine("return { label: item, value: item };");
                innerHtml.AppendLine(" }))");
                innerHtml.AppendLine("}");
                innerHtml.AppendLine("})");
                innerHtml.AppendLine("},");
                innerHtml.AppendLine("minLength: '3',");
                innerHtml.AppendLine("});}");
                innerHtml.AppendLine("</script> ");
                tag.InnerHtml = innerHtml.ToString();

                // The wrapper, label, input and script are returned as one fragment for the view
                // to write out.
                return new MvcHtmlString(tag.ToString());
            }
            catch (Exception)
            {
                // Any exception renders nothing for this field.
                return new MvcHtmlString("");
            }
        }
    }
}
