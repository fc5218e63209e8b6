using System.Collections.Generic;
using System.Web.Mvc;
namespace WebTheme18
{
    /// <summary>
    /// Static entry points only. The markup is built in DropDown18Module, and any exception it
    /// throws is not caught here, so it reaches the view.
    /// </summary>
    public class DropDown18
    {
        /// <summary>
        /// DropDown display value is submitted value
        /// </summary>
        /// <param name="ControlId">Html Tag Id and Name</param>
        /// <param name="DisplayValue">This value will be displayed as selected value in dropdown</param>
        /// <param name="ValueList"> Value list for dropdown, all listed values will be populated in dropdown . Note :Null/Empty value is ignored</param>
        /// <param name="LabelText">Label atributes with dropdown</param>
        /// <param name="IsRequired">Validation for submitted value</param>
        /// <param name="IsReadOnly"> Use DropDown18 for ReadOnly display</param>
        /// <param name="IsAutoPostback"> Use to sutomatically postback when value is changed in dropdown</param>
        /// <param name="TextboxLength"> Use to set length of dropdown textbox
        /// 1 ( Devided in 12 col) ,
        /// 2 (Devided in 8 col) ,
        /// 3 (Devided in 6 col) ,        
        /// 4 (Devided in 4 col, equivalent to one row in Grid(100%)) 
        /// and 5 is for  custom length specified as per values we want in Control 
        /// Uses( if you are using bootstrap, bootstrap value between 1-12, if you are using custom css use value in percentage)
        /// only for PropertyValue 5 uses parameter TextboxLength,
        /// for PropertyValue 1-4 that paramenter is igoned and default value used for each property
        /// </param>
        /// <param name="LabelLength">Use only only if TextBoxLength is custom otherwise parameter is ignored
        /// Use to set length of Label containg value.
        /// Format for value is 99 (ex. 55) where 9 represent a number between 0-9
        /// </param>
        /// <returns>MVC Pre Formatted HTML Control(Dropdown) to add in a view</returns>
        public static MvcHtmlString GetHTMLForDropDown(string ControlId, string DisplayValue, List<string> ValueList, string LabelText, bool IsRequired = false, bool IsReadOnly = false, bool IsAutoPostback = false, Length TextboxLength = Length.L2, Length LabelLength = Length.L2)
        {
            // Arguments are forwarded unchanged and in the same order, including a null ValueList,
            // so null and empty handling rests with the module.
            return Modules.DropDown18Module.GetHTMLForDropDown(ControlId, DisplayValue, ValueList, LabelText, IsRequired, IsReadOnly, IsAutoPostback, TextboxLength, LabelLength);
        }

        /// <summary>
        /// Dropdown which uses for Reporting purpose
        /// </summary>
        /// <param name="ControlId">Html Tag Id and Name</param>
        /// <param name="DisplayValue">This value will be displayed as selected value in dropdown</param>
        /// <param name="ValueList"> Value list for dropdown this will be populated in dropdown. Note :Null/Empty value is ignored </param>
        /// <param name="LabelText">Label atributes with dropdown</param>
        /// <param name="IsRequired">Validation for submitted value</param>
        /// <param name="IsReadOnly"> Use DropDown18 for ReadOnly display</param>
        /// <param name="IsAutoPostback"> Use to sutomatically postback when value is changed in dropdown</param>        
        /// <returns>MVC Pre Formatted HTML Control(Dropdown) to add in a view which uses for Reporting purpose</returns>
        public static MvcHtmlString GetHTMLForDropDownRpt(string ControlId, string DisplayValue, List<string> ValueList, string LabelText, bool IsRequired = false, bool IsReadOnly = false, bool IsAutoPostback = false)
        {
            // The report variant takes no length arguments, so its widths are fixed by the module.
            return Modules.DropDown18Module.GetHTMLForDropDownRpt(ControlId, DisplayValue, ValueList, LabelText, IsRequired, IsReadOnly, IsAutoPostback);
        }

        /// <summary>
        /// This enum is a separate type from Label18.Length and ListBox18.Length even where member
        /// names match. A value from one cannot be passed to another without a cast.
        /// </summary>
        public enum Length { L1, L2, L3, L4, L5 }
    }
}
