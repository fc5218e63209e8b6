using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace WebTheme18
{
    /// <summary>
    /// Static entry point only. The markup is built in ListBox18Module, and exceptions it throws
    /// are not caught here.
    /// </summary>
    public class ListBox18
    {
        /// <summary>
        /// A separate type from DropDown18.Length and Label18.Length, which has an extra Max
        /// member. Pass only ListBox18.Length values.
        /// </summary>
        public enum Length { L1, L2, L3, L4, L5 }
        public enum SelectMode { Single, Multiple }
        /// <summary>
        /// Listbox display value is submitted value(s)
        /// </summary>
        /// <param name="ControlId">Html Tag Id and Name</param>
        /// <param name="LabelText">Label atributes with Listbox</param>
        /// <param name="ValueList"> Value list for Listbox, all listed values will be populated in Listbox . Note :Null/Empty value is ignored</param>
        /// <param name="SelectedValueList"> Selected value list, all listed values will be selected in Listbox . Note :Null/Empty value is ignored</param>
        /// <param name="Rows">Determine Numbers of rows to display at a time using listbox</param>
        /// <param name="SelectMode"> Use to set SelectMode
        /// Example :Single "Name" Or Multiple "Name1,Name2,Name3"</param>
        /// <param name="IsAutoPostback"> Use to sutomatically postback when value is changed in Listbox</param>
        /// <param name="IsReadOnly">Use when page is in Readonly mode</param>
        /// <param name="BoxLength"> Use to set length of listbox
        /// 1 ( Devided in 12 col) ,
        /// 2 (Devided in 8 col) ,
        /// 3 (Devided in 6 col) ,        
        /// 4 (Devided in 4 col, equivalent to one row in Grid(100%)) 
        /// and 5 is for  custom length specified as per values we want in Control 
        /// Uses( if you are using bootstrap, bootstrap value between 1-12, if you are using custom css use value in percentage)
        /// only for PropertyValue 5 uses parameter BoxLength,
        /// for PropertyValue 1-4 that paramenter is igoned and default value used for each property
        /// </param>
        /// <param name="LabelLength">Use only only if BoxLength is custom otherwise parameter is ignored
        /// Use to set length of Label containg value.
        /// Format for value is 99 (ex. 55) where 9 represent a number between 0-9
        /// </param>
        /// <returns>MVC Pre Formatted HTML Control(Listbox) to add in a view</returns>
        public static MvcHtmlString GetHTMLForListBox(string ControlId, string LabelText, List<string> ValueList, List<string> SelectedValueList, int Rows, SelectMode SelectMode = SelectMode.Single, bool IsAutoPostback = false, bool IsReadOnly = false, Length BoxLength = Length.L2, Length LabelLength = Length.L2)
        {
            // Rows and both lists are forwarded unchanged. No range check on Rows and no null
            // check on the lists happens here.
            return Modules.ListBox18Module.GetHTMLForListBox(ControlId, LabelText, ValueList, SelectedValueList, Rows, SelectMode, IsAutoPostback, IsReadOnly, BoxLength, LabelLength);
        }      
    }
}
