/*
 * Static entry points that build HTML for check boxes, combo boxes and multi-select boxes by
 * forwarding every argument unchanged to the matching methods in the Modules namespace, plus a
 * method that emits the theme's stylesheet and script tags. CheckBox18 and ComboBox18 each declare
 * their own nested Length enum with the same members, so the two are distinct types and a caller
 * must use the one nested in the class it calls. No state is shared between calls. Each method
 * returns an MvcHtmlString, so Razor writes the markup without HTML encoding.
 */
using SWC18;

using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using WebTheme18.Modules;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Web;





namespace WebTheme18
{
    public class CheckBox18
    {
        /// <summary>
        /// Label length defaults to L2 when omitted.
        /// </summary>
        public static MvcHtmlString GetHTMLForCheckBox(string ControlId, string LabelText, bool IsChecked = false,
            bool IsRequired = false, bool IsReadOnly = false, bool IsPostback = false, Length Labellength = Length.L2)
        {
            return WebTheme18.Modules.CheckBox18Module.GetHTMLForCheckBox(ControlId, LabelText, IsChecked,
                IsRequired, IsReadOnly, IsPostback, Labellength);
        }

        /// <summary>
        /// Takes the same arguments and defaults as GetHTMLForCheckBox but forwards to the module's
        /// Rpt method.
        /// </summary>
        public static MvcHtmlString GetHTMLForCheckBoxRpt(string ControlId, string LabelText, bool IsChecked = false,
            bool IsRequired = false, bool IsReadOnly = false, bool IsPostback = false, Length Labellength = Length.L2)
        {
            return WebTheme18.Modules.CheckBox18Module.GetHTMLForCheckBoxRpt(ControlId, LabelText, IsChecked,
                IsRequired, IsReadOnly, IsPostback, Labellength);
        }

        /// <summary>
        /// Values L1 to L5 select a length setting for the label passed to GetHTMLForCheckBox and
        /// GetHTMLForCheckBoxRpt.
        /// </summary>
        public enum Length
        {
            L1,
            L2,
            L3,
            L4,
            L5
        }


    }

    public class ComboBox18
    {
        /// <summary>
        /// Both length arguments default to L2, and ValueList defaults to null when omitted.
        /// </summary>
        public static MvcHtmlString GetHTMLForComboBox(string ControlId, string Value, List<string> SelectList,
            string LabelText, bool IsAutoPostback = false, bool IsReadOnly = false, bool IsRequired = false,
            Length comboboxlength = Length.L2, Length LabelLength = Length.L2, List<string> ValueList = null)
        {
            return WebTheme18.Modules.ComboBox18Module.GetHTMLForComboBox(ControlId, Value, SelectList,
                LabelText, IsAutoPostback, IsReadOnly, IsRequired, comboboxlength, LabelLength, ValueList);
        }

        /// <summary>
        /// Unlike GetHTMLForComboBox, this takes no length arguments, so only the eight arguments
        /// shown reach the module's Rpt method.
        /// </summary>
        public static MvcHtmlString GetHTMLForComboBoxRpt(string ControlId, string Value, List<string> SelectList,
            string LabelText, bool IsAutoPostback = false, bool IsReadOnly = false, bool IsRequired = false,
            List<string> ValueList = null)
        {
            return WebTheme18.Modules.ComboBox18Module.GetHTMLForComboBoxRpt(ControlId, Value, SelectList,
                LabelText, IsAutoPostback, IsReadOnly, IsRequired, ValueList);
        }


        /// <summary>
        /// SelectedItem and ReturnID go to the module as given, and both lengths default to L2.
        /// </summary>
        public static MvcHtmlString GetHTMLForMultiSelectBox(string ControlId, List<string> SelectList,
            List<string> SelectedItem, string LabelText, string ReturnID, bool IsReadOnly = false,
            Length comboboxlength = Length.L2, Length LabelLength = Length.L2)
        {
            return WebTheme18.Modules.ComboBox18Module.GetHTMLForMultiSelectBox(ControlId, SelectList,
                SelectedItem, LabelText, ReturnID, IsReadOnly, comboboxlength, LabelLength);
        }

        /// <summary>
        /// Takes the same arguments as GetHTMLForMultiSelectBox but forwards to the module's
        /// list-box method.
        /// </summary>
        public static MvcHtmlString GetHTMLForMultiSelectBoxWithListBox(string ControlId, List<string> SelectList,
            List<string> SelectedItem, string LabelText, string ReturnID, bool IsReadOnly = false,
            Length comboboxlength = Length.L2, Length LabelLength = Length.L2)
        {
            return WebTheme18.Modules.ComboBox18Module.GetHTMLForMultiSelectBoxWithListBox(ControlId,
                SelectList, SelectedItem, LabelText, ReturnID, IsReadOnly, comboboxlength, LabelLength);
        }

        public enum Length
        {
            L1,
            L2,
            L3,
            L4,
            L5
        }
    }

    public class Common18
    {
        public static MvcHtmlString LoadTheme()
        {
            StringBuilder wrkStyleString = new StringBuilder();

            // Order matters: bootstrap.min.css is emitted before theme.css, so theme rules
            // override Bootstrap rules of equal specificity.
            wrkStyleString.AppendLine("<link href='https://theme.themevendor.example/WebTheme18/default/assets/Content/bootstrap.min.css' rel='stylesheet' type='text/css' />");
            wrkStyleString.AppendLine("<link href='https://theme.themevendor.example/WebTheme18/default/assets/Content/theme.css' rel='stylesheet' type='text/css' />");
            wrkStyleString.AppendLine("<script src='https://theme.themevendor.example/WebTheme18/default/assets/Scripts/modernizr-2.8.3.js'></script>");
            // jQuery is emitted before bootstrap.min.js because Bootstrap's script plugins need
            // jQuery to be loaded first.
            wrkStyleString.AppendLine("<script src='https://theme.themevendor.example/WebTheme18/default/assets/Scripts/jquery-3.3.1.min.js'></script>");
            wrkStyleString.AppendLine("<script src='https://theme.themevendor.example/WebTheme18/default/assets/Scripts/bootstrap.min.js'></script>");
            // The tags are returned as one string, one per line, in the order they were appended.
            return new MvcHtmlString(wrkStyleString.ToString());
        }
    }
}
