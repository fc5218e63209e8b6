/*
 * Static entry points that render text-box, icon text-box and auto-fill box markup, each
 * forwarding its arguments unchanged to the matching Modules.TextBox18Module method. Unlike
 * TextArea18, none of them catches exceptions, so a failure inside the module reaches the caller.
 */
using System;
using System.Web.Mvc;



namespace WebTheme18
{
    public class TextBox18
    {
        /// <summary>
        /// Input kinds passed through to the module unchanged.
        /// </summary>
        public enum Type
        {
            Text, Email, Password, Number, Date, Price, FutureDate, PastDate, Time, DateandTime, FutureDateandTime, File, Url, Hidden, MobileNumber

        }
        /// <summary>
        /// Width steps for the input and its label, passed through in the same way as
        /// TextArea18.Width.
        /// </summary>
        public enum Length
        {
            L1, L2, L3, L4, L5
        }

        public static MvcHtmlString GetHTMLForTextBox(string ControlId, Type TextboxType, string Value, string LabelText, bool IsRequired = false, bool IsReadOnly = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2, string MaxLength = "250", string CodeValue = "")
        {
            return Modules.TextBox18Module.GetHTMLForTextBox(ControlId, TextboxType, Value, LabelText, IsRequired, IsReadOnly, TextboxLength,LabelLength, MaxLength,CodeValue);
        }
     

        public static MvcHtmlString GetHTMLForTextBoxwithIcon(string ControlId, Type TextboxType, string Value, string LabelText, string Icon="",bool IsRequired = false, bool IsReadOnly = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2, string MaxLength = "250", string CodeValue = "")
        {
            return Modules.TextBox18Module.GetHTMLForTextBoxwithIcon(ControlId, TextboxType, Value, LabelText, Icon,IsRequired, IsReadOnly, TextboxLength, LabelLength, MaxLength, CodeValue);
        }


        /// <summary>
        /// Auto-fill boxes take no Type, MaxLength or CodeValue; ActionUrl is handed to the module
        /// as given.
        /// </summary>
        public static MvcHtmlString GetHTMLForAutoFillBox(string ControlId, string Value, string LabelText, string ActionUrl,  bool IsRequired = false, bool IsReadOnly = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            return Modules.TextBox18Module.GetHTMLForAutoFillBox(ControlId, Value, LabelText, ActionUrl, IsRequired, IsReadOnly, TextboxLength,LabelLength);
        }
        /// <summary>
        /// The Rpt variants take no length arguments, leaving both widths to the module.
        /// </summary>
        public static MvcHtmlString GetHTMLForTextBoxRpt(string ControlId, Type TextboxType, string Value, string LabelText, bool IsRequired = false, bool IsReadOnly = false, string MaxLength = "250")
        {
            return Modules.TextBox18Module.GetHTMLForTextBoxRpt(ControlId, TextboxType, Value, LabelText, IsRequired, IsReadOnly, MaxLength);
        }
        public static MvcHtmlString GetHTMLForAutoFillBoxRpt(string ControlId, string Value, string LabelText, string ActionUrl, bool IsRequired = false, bool IsReadOnly = false)
        {
            return Modules.TextBox18Module.GetHTMLForAutoFillBoxRpt(ControlId, Value, LabelText, ActionUrl, IsRequired, IsReadOnly);
        }
        
    }
}
