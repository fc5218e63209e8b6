/*
 * Renders form fields as MvcHtmlString markup. Every public overload builds an input with
 * TagBuilder, picks its type attribute and CSS classes from Type, prefills empty Date fields from
 * DateTime.Now, and wraps the input with a label in a form-group div. GetTextbox puts label and
 * input in side-by-side blocks sized by width- classes. GetTextboxRpt puts a colon-suffixed label
 * straight before the input, and GetTextboxEdit sizes the wrapper with a col-md- span. Overloads
 * taking ActionUrl add autocomplete data attributes and a script tag; the others add an inline
 * picker script for Time, and for DateandTime outside GetTextboxRpt. Any exception inside an
 * overload yields an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace WebTheme18
{
    /// <summary>
    /// Holds no static fields, so calls share no state: each field is built only from its arguments
    /// and the current clock. Overloads that share a name differ in which options they accept. When
    /// several could take a call, C# prefers the one that needs no default values filled in. So a
    /// call passing exactly the parameters of a shorter overload binds to that shorter overload.
    /// </summary>
    public static class iTextbox
    {
        /// <summary>
        /// Selects the input's type attribute and any extra behaviour. Members without a special
        /// case are written by their enum name, so Email renders type Email, which browsers read as
        /// email because HTML type names are case-insensitive. In the overloads without ActionUrl,
        /// Date, Time and DateandTime become text inputs so they can hold the formatted strings
        /// produced here. In the autocomplete overloads only Date is remapped to text.
        /// </summary>
        public enum Type
        {
            Text = 0,
            Date = 1,
            Email = 2,
            /// <summary>
            /// Rendered with type Hidden, so the input itself is invisible, but the label and the
            /// wrapper around it are still written.
            /// </summary>
            Hidden = 3,
            /// <summary>
            /// Changes only how MaxLength is applied, and only in the two overloads that accept
            /// MaxLength; everywhere else it just names the type attribute.
            /// </summary>
            Number = 4,
            Password = 5,
            DateandTime=6,
            Time=7,
            Url=8,
            Autofill=9,
            /// <summary>
            /// Browsers do not prefill a file input from its value attribute, so DisplayProperty
            /// has no visible effect for File.
            /// </summary>
            File=10
        }

        /// <summary>
        /// Each member's Description is the number appended to "width-" to form a CSS class name;
        /// for example L3 gives width-200 and L5 gives width-300. The numeric enum values never
        /// reach the markup, only the descriptions do.
        /// </summary>
        public enum Length
        {
            [System.ComponentModel.Description("100")]
            L1 = 0,
            [System.ComponentModel.Description("150")]
            L2 = 1,
            [System.ComponentModel.Description("200")]
            L3 = 2,
            [System.ComponentModel.Description("250")]
            L4 = 3,
            [System.ComponentModel.Description("300")]
            L5 = 4,
        }

        /// <summary>
        /// Description is the column span written into a col-md- class of the 12-column grid. L2
        /// gives col-md-4, a third of the row, and L4 gives col-md-12, the full row.
        /// </summary>
        public enum DivLength
        {
            [System.ComponentModel.Description("2")]
            L1 = 0,
            [System.ComponentModel.Description("4")]
            L2 = 1,
            [System.ComponentModel.Description("8")]
            L3 = 2,
            [System.ComponentModel.Description("12")]
            L4 = 3,
        }

        

        /// <summary>
        /// Basic entry-screen field. The label and the input wrapper both use the L2 width, and
        /// there is no required marker, because strreqd stays empty.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string LabelText)
        {
            // Any exception inside the try is swallowed and an empty string is returned, for
            // example one thrown by GetEnumDescription or by a repeated attribute key. A failing
            // field then disappears from the page instead of breaking the whole view.
            try
            {
                // TagBuilder keeps attributes in a dictionary whose Add throws on a repeated key.
                // So each key below is added exactly once, and the type attribute is set in
                // whichever single branch matches.
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control inp";
                // In this overload only Date adds the datepicker class. Time and DateandTime keep
                // the plain class here and get their picker from the script appended further down.
                // The later GetTextbox overloads give DateandTime the datepicker class as well.
                if(TextboxType==Type.Date)
                {
                    CSSClass = "form-control inp datepicker";
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control inp";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }

                // Defaults apply only when no value was given. An empty Date gets today's date as
                // dd-MMM-yyyy, Time the current clock time as hh:mm tt, and DateandTime both.
                // Formatting follows the current culture, so under an English culture five past
                // two in the afternoon renders as 02:05 PM. This is the only overload that
                // prefills Time.
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.Time)
                        DisplayProperty = DateTime.Now.ToString("hh:mm tt");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                // id and name are both set to Id, so the key posted with the form and the selector
                // used by the picker script are the same string.
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                // value carries DisplayProperty as given, or as defaulted above; TagBuilder
                // attribute-encodes it when the tag is rendered.
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                // AppendLine adds a newline after the input markup, and that newline ends up
                // inside the input block ahead of any picker script.
                sb1.AppendLine(builder.ToString());

                // Outer wrapper; the form-group class is the one layout hook that all three
                // layouts share.
                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                // Length.L2 resolves to "150", so the label gets the class width-150; the input
                // block below is given the same width.
                string Lenlabel = GetEnumDescription(Length.L2);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                // InnerHtml inserts LabelText without encoding, so any markup in the label renders
                // as HTML. The Rpt and Edit layouts use SetInnerText instead.
                builderlab.InnerHtml = LabelText + strreqd;

                // Input block: both this div and the label carry pull-left, so they float side by
                // side on one row.
                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(Length.L2);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");
                // Time and DateandTime get an inline script after the input. It runs on DOM ready
                // through jQuery and finds the input by '#' plus Id. The page must therefore
                // already load jQuery and a datetimepicker plugin, and Id must work as a CSS id
                // selector, with no spaces or dots. LT asks the picker for a time only; the second
                // format adds day, short month name and year in front of it.
                if (TextboxType == Type.Time)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv2.InnerHtml = sb1.ToString();
                }

                // Final structure: the form-group div holds the label and then the input block,
                // which contains the input and, for the two time types, its script.
                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();

                // Wrapping the string in MvcHtmlString stops Razor from HTML-encoding the markup
                // again when the result is written into the view.
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Adds an IsRequired flag to the basic entry field. A call with four leading arguments and
        /// a bool fifth binds here rather than to the longer overloads, because this one needs no
        /// default values filled in. Compared with the first overload, DateandTime also gets the
        /// datepicker class, and an empty Time field stays empty.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsRequired = false)
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control inp datepicker";
                }
                else if (TextboxType == Type.Time)
                {
                    CSSClass = "form-control inp";
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control inp datepicker";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }

                // Only Date and DateandTime are prefilled here; a Time value is left as passed,
                // even when it is null or empty.
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(Length.L2);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                // When required, a red asterisk span follows the label text. Because InnerHtml is
                // not encoded, the span renders as markup and not as literal text.
                if(IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd ;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(Length.L2);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");
                if (TextboxType == Type.Time)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv2.InnerHtml = sb1.ToString();
                }

                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Adds a read-only option; when read-only, after the visible input it writes a hidden
        /// input with the same id, name and value.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsRequired = false, bool IsReadOnly = false)
        {
            // Same construction as the IsRequired overload, with one extra flag; all widths stay
            // fixed at L2.
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control inp datepicker";
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control inp datepicker";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }

                // disabled is a boolean HTML attribute, so its empty value still disables the box.
                // The read-only flag does not change the type, the CSS classes or the picker
                // script.
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                // The hidden copy written below receives this same DisplayProperty after the date
                // default has been applied. For example, an empty read-only Date therefore posts
                // today's date formatted as dd-MMM-yyyy.
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());
                // The hidden copy is written only when read-only, so the form still posts a value
                // under Id while the visible box is disabled and left out of the submission. An
                // editable box posts its own value alone.
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(Length.L2);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(Length.L2);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");
                if (TextboxType == Type.Time)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv2.InnerHtml = sb1.ToString();
                }

                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();

                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Adds separate widths for the label and the input block; both default to L2, which
        /// reproduces the fixed layout of the shorter overloads. TextboxLength comes before
        /// LabelLength in the parameter list. Both are of type Length, so passing them positionally
        /// in swapped order still compiles and simply swaps the widths.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsRequired = false, bool IsReadOnly = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                #region

                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control inp datepicker";
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control inp datepicker";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }

                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                // For example, LabelLength L1 gives the label width-100, while TextboxLength L5
                // gives the input block width-300.
                string Lenlabel = GetEnumDescription(LabelLength);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(TextboxLength);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");
                if (TextboxType == Type.Time)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv2.InnerHtml = sb1.ToString();
                }

                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Adds MaxLength and PlaceHolder to the width-aware read-only overload. MaxLength is a
        /// string, and the empty default means no limit. PlaceHolder is written only when it is
        /// neither null nor empty.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsRequired = false, bool IsReadOnly = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2, string MaxLength="",string PlaceHolder="")
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control inp datepicker";
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control inp datepicker";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }

                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                // Browsers ignore the HTML maxlength attribute on number inputs, so for Number the
                // limit is enforced by script handlers instead; every other type gets the standard
                // maxlength attribute.
                if (MaxLength != "")
                {
                    if (TextboxType == Type.Number)
                    {
                        // The two replaces act on the current text. The first keeps only digits
                        // and dots; the second removes a dot that follows an earlier dot. For
                        // example, the string 1.2.3 becomes 1.23. The doubled backslashes are C#
                        // escapes, so the browser sees a single backslash before each dot.
                        builder.Attributes.Add("oninput", "this.value = this.value.replace(/[^0-9.]/g, ''); this.value = this.value.replace(/(\\..*)\\./g, '$1');");
                        // While the text is exactly MaxLength characters long, every key that types
                        // a character is blocked; backspace, delete, tab and the arrows, whose key
                        // names are longer than one character, get through. MaxLength is inserted
                        // into the script as is, so it must be a plain integer string or the
                        // handler will not parse.
                        builder.Attributes.Add("onKeyDown", "if(this.value.length=="+MaxLength+" && event.key.length==1) return false;");
                    }
                    else
                        builder.Attributes.Add("maxlength", MaxLength);
                }
                // Placeholder text appears only while the box is empty. When the value was
                // prefilled with a date, the placeholder is not visible.
                if (!string.IsNullOrEmpty(PlaceHolder))
                    builder.Attributes.Add("placeholder", PlaceHolder);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(LabelLength);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(TextboxLength);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");
                if (TextboxType == Type.Time)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv2.InnerHtml = sb1.ToString();
                }

                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Same layout as the width-aware overload but without a read-only option, so it never
        /// writes a disabled attribute or a hidden copy. A call such as GetTextbox(id, type, value,
        /// label, true, Length.L3) binds here. The overloads with IsReadOnly cannot take it,
        /// because they expect a bool in the sixth position.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsRequired = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control inp datepicker";
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control inp datepicker";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }
              
                
                // As in the other width-aware overloads, only Date and DateandTime receive a
                // default; an empty Time stays empty.
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(LabelLength);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(TextboxLength);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");
                if (TextboxType == Type.Time)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv2.InnerHtml = sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv2.InnerHtml = sb1.ToString();
                }

                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Autocomplete variant, selected when the fourth and fifth arguments are both strings:
        /// ActionUrl comes before LabelText. The input carries data-autocomplete, data-sourceurl
        /// set to ActionUrl, and data-valuetarget set to its own Id. These attributes are only data
        /// for client script; this method writes them and runs nothing itself.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty,string ActionUrl, string LabelText)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                // Here the type is added up front from the enum name. For Date it is then replaced
                // with MergeAttribute and replace set to true. A second Attributes.Add for type
                // would throw, and the catch would return an empty field.
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control inp";
                // Only Date is special-cased in autocomplete fields. Time and DateandTime keep
                // their enum names as the type attribute, and get no default value and no picker
                // script.
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control inp datepicker";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                // Every call writes its own script tag ahead of the input, so a page with several
                // autocomplete fields contains one such tag per field.
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());


                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(Length.L2);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                // This overload has no required marker; the label text goes in unencoded through
                // InnerHtml.
                builderlab.InnerHtml = LabelText;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(Length.L2);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");               
                
                // The input block holds only the script tag and the input; no inline picker script
                // is added for any type.
                builderdiv2.InnerHtml = sb1.ToString();


                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Adds IsRequired to the basic autocomplete field. It binds when the sixth argument is a
        /// bool and nothing follows, since it needs no defaults. The asterisk span and the fixed L2
        /// widths match the plain entry overloads.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText, bool IsRequired = false)
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control inp datepicker";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());


                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(Length.L2);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(Length.L2);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");

                builderdiv2.InnerHtml = sb1.ToString();


                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Autocomplete field with read-only support. When read-only it also writes a hidden input
        /// under the same id and name that carries the initial value.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText, bool IsRequired = false,bool IsReadOnly=false)
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control inp";
                // disabled is added before the Date branch. This does not interfere with the type,
                // which MergeAttribute replaces only for Date.
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }

                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control inp datepicker";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());
                // The hidden copy follows the visible input inside the same block, which puts it
                // after the script tag as well.
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(Length.L2);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(Length.L2);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");

                builderdiv2.InnerHtml = sb1.ToString();


                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Fullest autocomplete entry field: read-only, separate label and input widths, and a
        /// placeholder, but no MaxLength. Every option defaults to the plain behaviour. So a call
        /// that names only PlaceHolder gets an editable, non-required field with L2 widths.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText, bool IsRequired = false, bool IsReadOnly = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2, string PlaceHolder = "")
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control inp";
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }

                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control inp datepicker";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);
                // Written only when non-empty, so the null or empty default leaves the attribute
                // out entirely.
                if (!string.IsNullOrEmpty(PlaceHolder))
                    builder.Attributes.Add("placeholder", PlaceHolder);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                string Lenlabel = GetEnumDescription(LabelLength);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(TextboxLength);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");

                builderdiv2.InnerHtml = sb1.ToString();


                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Autocomplete entry field with custom widths but no read-only option, so it never writes
        /// disabled or a hidden copy. A bool followed by Length arguments binds here, because the
        /// read-only overload expects a second bool in that position.
        /// </summary>
        public static MvcHtmlString GetTextbox(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText, bool IsRequired = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            try
            {
                #region
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control inp datepicker";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());


                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                // LabelLength sizes the label and TextboxLength sizes the block holding the script
                // tag and the input.
                string Lenlabel = GetEnumDescription(LabelLength);
                builderlab.AddCssClass("width-" + Lenlabel + " pull-left control-label");
                string strreqd = "";
                if (IsRequired)
                    strreqd = " <span style='color:red;'>*</span>";
                builderlab.InnerHtml = LabelText + strreqd;

                TagBuilder builderdiv2 = new TagBuilder("div");
                Lenlabel = GetEnumDescription(TextboxLength);
                builderdiv2.AddCssClass("width-" + Lenlabel + " pull-left");

                builderdiv2.InnerHtml = sb1.ToString();


                builderdiv.InnerHtml = builderlab.ToString() + builderdiv2.ToString();
                #endregion
                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }
        
        /// <summary>
        /// Report-filter layout. The label gets the filter-col class and a zero right margin, and
        /// sits directly before the input inside the form-group div, with no width wrapper. The
        /// label text is set with SetInnerText, so it is HTML-encoded and cannot carry markup.
        /// </summary>
        public static MvcHtmlString GetTextboxRpt(string Id, Type TextboxType, string DisplayProperty,string LabelText)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                // Non-date fields get only form-control input-sm. Date switches to a class list
                // that adds datepicker, inp, a right margin and width-100. Time becomes a text
                // input but keeps the plain class.
                string CSSClass = "form-control input-sm";
                if(TextboxType==Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control datepicker input-sm inp margin-right-10 width-100";
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }


                // DateandTime has no branch in this overload. It is written with type DateandTime
                // and gets no default value here; only an empty Date is prefilled.
                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col");
                builderlab.Attributes["style"] = "margin-right:0;";
                // The colon is appended only to a non-empty label, so an empty label renders as an
                // empty label element rather than a lone colon.
                if (LabelText != "")
                    LabelText += ": ";
                builderlab.SetInnerText(LabelText);

                // Only Time gets the inline picker script in this layout, and it is appended after
                // the input inside the form-group div.
                if (TextboxType == Type.Time)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();
                }

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }
            
        }

        /// <summary>
        /// Autocomplete report field: the same data attributes and script tag as the autocomplete
        /// entry fields, but with the report-style label and no width wrapper. Its input uses
        /// form-control inp, not the input-sm class of the plain report field.
        /// </summary>
        public static MvcHtmlString GetTextboxRpt(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control inp";
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control inp datepicker";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col");
                builderlab.Attributes["style"] = "margin-right:0;";
                // Same colon rule as the plain report field: an empty label gets no ": " appended.
                if (LabelText != "")
                    LabelText += ": ";
                builderlab.SetInnerText(LabelText);

                builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }
            
        }

        /// <summary>
        /// Edit-screen layout. The form-group div also gets col-md-N and col-no-pad, so its width
        /// comes from the grid span, while the input itself carries a fixed width-200 class. Label
        /// and input sit directly inside the wrapper, as in the report layout.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string LabelText)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                // Every type starts with the same class list. Date and DateandTime only add
                // datepicker in front of input-sm; the width, margin and inp classes stay the
                // same.
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }


                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());

                // DivLength.L2 resolves to "4", so this overload's wrapper always spans col-md-4.
                string divlen =GetEnumDescription(DivLength.L2);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-"+divlen+" col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";                
                // Unlike the report layout, the colon is added unconditionally. An empty LabelText
                // therefore renders a label showing just ": ". SetInnerText encodes the text.
                builderlab.SetInnerText(LabelText + ": ");

                // Both Time and DateandTime get their picker script here. It is placed after the
                // input, directly inside the grid wrapper.
                if (TextboxType == Type.Time)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();
                }

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Edit layout with read-only support, plus, when read-only, a hidden input under the same
        /// id and name that holds the initial value.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsReadOnly=false)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                // The Time branch comes after DateandTime in this chain. The branches test
                // distinct values, so the order does not change which one runs.
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                    builder.Attributes.Add("type", "text");
                }
                else if(TextboxType==Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }
                

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                // The span is fixed at L2 in this overload; the overloads taking a DivLength let
                // callers widen it.
                string divlen = GetEnumDescription(DivLength.L2);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                builderlab.SetInnerText(LabelText + ": ");

                if (TextboxType == Type.Time)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();
                }

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Edit field with a custom column span and no read-only option. TextboxLength is a
        /// DivLength, not a Length, and sets the wrapper's col-md class, while the input keeps its
        /// fixed width-200 class. A DivLength in the fifth position binds here rather than to the
        /// read-only overloads, which expect a bool there.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string LabelText, DivLength TextboxLength = DivLength.L2)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }


                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());

                // For example DivLength.L3 yields col-md-8, two thirds of the row; the default L2
                // gives the same col-md-4 as the fixed overloads.
                string divlen = GetEnumDescription(TextboxLength);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                builderlab.SetInnerText(LabelText + ": ");

                if (TextboxType == Type.Time)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();
                }

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Edit layout with both a read-only option and a custom column span. When read-only it
        /// writes the hidden copy.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsReadOnly = false, DivLength TextboxLength = DivLength.L2)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }


                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                // The span applies to the whole wrapper, which holds the label, the disabled input
                // and the hidden copy together.
                string divlen = GetEnumDescription(TextboxLength);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                builderlab.SetInnerText(LabelText + ": ");

                if (TextboxType == Type.Time)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();
                }

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Fullest plain edit field: read-only, span, MaxLength and PlaceHolder. Here the MaxLength
        /// handling runs before id, name and value are added, the reverse of the entry overload
        /// with MaxLength. Every key is distinct, though, so neither order adds a duplicate.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string LabelText, bool IsReadOnly = false, DivLength TextboxLength = DivLength.L2, string MaxLength="", string PlaceHolder="")
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (TextboxType == Type.Date)
                {
                    builder.Attributes.Add("type", "text");
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                    builder.Attributes.Add("type", "text");
                }
                else if (TextboxType == Type.Time)
                {
                    builder.Attributes.Add("type", "text");
                }
                else { builder.Attributes.Add("type", TextboxType.ToString()); }


                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                    else if (TextboxType == Type.DateandTime)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
                }
                // Empty MaxLength again means no limit. Number gets the same oninput and onKeyDown
                // handlers as the entry overload with MaxLength, and every other type gets the
                // maxlength attribute.
                if(MaxLength!="")
                {
                    if (TextboxType == Type.Number)
                    {
                        builder.Attributes.Add("oninput", "this.value = this.value.replace(/[^0-9.]/g, ''); this.value = this.value.replace(/(\\..*)\\./g, '$1');");
                        builder.Attributes.Add("onKeyDown", "if(this.value.length==" + MaxLength + " && event.key.length==1) return false;");
                    }
                    else
                        builder.Attributes.Add("maxlength", MaxLength);
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                // Like MaxLength, the placeholder is set on the visible input only; the hidden
                // copy written for read-only fields carries just id, name and value.
                if (!string.IsNullOrEmpty(PlaceHolder))
                    builder.Attributes.Add("placeholder", PlaceHolder);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                string divlen = GetEnumDescription(TextboxLength);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                builderlab.SetInnerText(LabelText + ": ");

                if (TextboxType == Type.Time)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'LT'});});</script> ";
                }
                else if (TextboxType == Type.DateandTime)
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString() + "<script type='text/javascript'> $(function() { $('#" + Id + "').datetimepicker({format: 'DD-MMM-YYYY LT'});});</script> ";
                }
                else
                {
                    builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();
                }

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Autocomplete edit field with the fixed col-md-4 span. As in the other autocomplete
        /// builders, only Date changes its type, through MergeAttribute, because type was already
        /// added from the enum name.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());

                string divlen = GetEnumDescription(DivLength.L2);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                // The label text is encoded and always followed by ": ", matching the plain edit
                // layout.
                builderlab.SetInnerText(LabelText + ": ");

                builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }
            
        }

        /// <summary>
        /// Autocomplete edit field with read-only, span and placeholder options. When read-only,
        /// the disabled input and its hidden copy both come after the script tag inside the grid
        /// wrapper.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText, bool IsReadOnly = false, DivLength TextboxLength = DivLength.L2,string PlaceHolder = "")
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (IsReadOnly)
                {
                    builder.Attributes.Add("disabled", "");
                }
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);
                if (!string.IsNullOrEmpty(PlaceHolder))
                    builder.Attributes.Add("placeholder", PlaceHolder);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());
                if (IsReadOnly)
                    sb1.Append(GetHiddenInput(Id, DisplayProperty));

                string divlen = GetEnumDescription(TextboxLength);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                builderlab.SetInnerText(LabelText + ": ");

                builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Autocomplete edit field with a span only. It never writes disabled or a hidden copy. A
        /// DivLength in the sixth position binds here, because the read-only overload expects a
        /// bool there.
        /// </summary>
        public static MvcHtmlString GetTextboxEdit(string Id, Type TextboxType, string DisplayProperty, string ActionUrl, string LabelText, DivLength TextboxLength = DivLength.L2)
        {
            try
            {
                TagBuilder builder = new TagBuilder("input");
                builder.Attributes.Add("type", TextboxType.ToString());
                string CSSClass = "form-control input-sm width-200 inp margin-right-10";
                if (TextboxType == Type.Date)
                {
                    builder.MergeAttribute("type", "text", true);
                    CSSClass = "form-control datepicker input-sm width-200 inp margin-right-10";
                }

                if (string.IsNullOrEmpty(DisplayProperty))
                {
                    if (TextboxType == Type.Date)
                        DisplayProperty = DateTime.Now.ToString("dd-MMM-yyyy");
                }
                builder.AddCssClass(CSSClass);
                builder.Attributes.Add("id", Id);
                builder.Attributes.Add("name", Id);
                builder.Attributes.Add("value", DisplayProperty);
                builder.Attributes.Add("data-autocomplete", "true");
                builder.Attributes.Add("data-sourceurl", ActionUrl);
                builder.Attributes.Add("data-valuetarget", Id);

                StringBuilder sb1 = new StringBuilder();
                sb1.AppendLine("<script src='https://theme.webassets.example/WebTheme18/assets/js/autocomplete.js'></script>");
                sb1.AppendLine(builder.ToString());

                string divlen = GetEnumDescription(TextboxLength);

                TagBuilder builderdiv = new TagBuilder("div");
                builderdiv.AddCssClass("form-group col-md-" + divlen + " col-no-pad");

                TagBuilder builderlab = new TagBuilder("label");
                builderlab.AddCssClass("filter-col task-lab");
                builderlab.Attributes["style"] = "margin-right:0;";
                builderlab.SetInnerText(LabelText + ": ");

                builderdiv.InnerHtml = builderlab.ToString() + sb1.ToString();

                return new MvcHtmlString(builderdiv.ToString());

            }
            catch
            {
                return new MvcHtmlString("");
            }

        }

        /// <summary>
        /// Builds the hidden field that carries a read-only value: an input of type hidden with the
        /// given Id as both id and name, and Value as its value. Callers pass the display value
        /// after any date default has been applied.
        /// </summary>
        private static string GetHiddenInput(string Id, string Value)
        {
            TagBuilder hidden = new TagBuilder("input");
            hidden.Attributes.Add("type", "hidden");
            hidden.Attributes.Add("id", Id);
            hidden.Attributes.Add("name", Id);
            hidden.Attributes.Add("value", Value);
            // SelfClosing mode renders the tag as a single element ending in />, with no separate
            // closing tag.
            return hidden.ToString(TagRenderMode.SelfClosing);
        }

        private static string GetEnumDescription(Enum value)
        {
            // GetField looks up the enum field whose name matches ToString. For a value with no
            // defined member, ToString returns the number and GetField returns null. The next call
            // then throws, and the calling overload's catch turns that into an empty field.
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());

            // The false argument skips inherited attributes; enum fields have none to inherit, so
            // this only reads attributes declared on the member itself.
            System.ComponentModel.DescriptionAttribute[] attributes =
                (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute),
                    false);

            // Takes the first Description found. A defined member without the attribute falls back
            // to its own name, so a new Length member L6 added without one would yield the class
            // width-L6.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
        
    }
}
