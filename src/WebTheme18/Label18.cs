using System.Collections.Generic;
using System.Web.Mvc;
namespace WebTheme18
{
    /// <summary>
    /// The Length enum here has an extra Max member that DropDown18 and ListBox18 lack. Values of
    /// these enums cannot be passed between the classes without a cast.
    /// </summary>
    public class Label18
    {

        public enum Length { L1, L2, L3, L4, L5, Max }
        public enum LabelIcon {none,phone, user, envelope, home, pdf }
        public enum IconAlign { Left, Right }
        public enum ValueStyle { bold, italic,medium }
        /// <summary>
        /// Label
        /// </summary>
        /// <param name="ControlId">Html Tag Id and Name</param>
        /// <param name="Value"> Value to display in Control (Plain text or HTML)</param>
        /// <param name="LabelTitle">(Optional)Value to display as Label
        /// if LabelTitle is Blank/Null then Label will not display</param>
        /// <param name="Labellength">Used only if LabelTitle is not null
        /// Use to set length of Label containg LabelTitle.
        /// 1 ( Devided in 12 col) ,
        /// 2 (Devided in 8 col) ,
        /// 3 (Devided in 6 col) ,        
        /// 4 (Devided in 4 col, equivalent to one row in Grid(100%)) 
        /// and 5 is for  custom length specified as per values we want in Control 
        /// Uses( if you are using bootstrap, bootstrap value between 1-12, if  you are using custom css use value in percentage)
        /// Label 
        /// only for PropertyValue 5 uses parameter Labellength,
        /// for PropertyValue 1-4 that paramenter is igoned and default value used for each property
        /// </param>
        /// <param name="LabelTitlelength">Used only if LabelTitle is not null and Labellength is custom 
        /// Use to set length of Label containg value.
        /// Format for value is 99 (ex. 55) where 9 represent a number between 0-9
        /// </param>
        /// <param name="Icon"> Use to display icon at the end left side of Label Title
        /// </param>
        /// <param name="IconAlign"> Use to set Icon alignment left or right
        /// </param>
        /// <param name="IconAction"> Use to Set Icon action (Optional)
        /// </param>
        /// <param name="IsPopup"> Use to decide IconAction as popup or anchor 
        /// </param>        
        /// <param name="Style"> Use to decide LabelValue Display style like Bold, Italic, Medium (size)
        /// </param>
        /// <returns>MVC HTML string </returns>

        public static MvcHtmlString GetHTMLForLabel(string ControlId, string Value, string LabelTitle = "", Length Labellength = Length.L2, Length LabelTitlelength = Length.L2, LabelIcon Icon = LabelIcon.none, IconAlign IconAlign = IconAlign.Left, string IconAction = "", bool IsPopup = false, List<ValueStyle> Style=null)
        {
            // Unlike DropDown18 and ListBox18, any exception from the module is caught here and
            // renders an empty label. Style may be null and is passed on unchanged.
            try {
             
                return Modules.Label18Module.GetHTMLForLabel(ControlId, Value, LabelTitle, Labellength, LabelTitlelength, Icon, IconAlign, IconAction, IsPopup, Style);
            }
            catch { return new MvcHtmlString(""); }

        }
    }
}
