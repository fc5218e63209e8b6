/*
 * Renders a labelled select element inside a form-group div, with one option per ValueList entry.
 * The selected attribute goes on entries that also appear in SelectedValueList. Enum lengths
 * become width-N class suffixes for the label and the box, and the flags add auto-submit on
 * change, multi-select and disabled attributes. Any exception, such as a null list reaching Count,
 * returns an empty string.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System;
using static WebTheme18.ListBox18;
using static WebTheme18.ListBox18.Length;

namespace WebTheme18.Modules
{
    public class ListBox18Module
    {
        public static MvcHtmlString GetHTMLForListBox(string         ControlId,
                                                      string         LabelText,
                                                      List<string>   ValueList,
                                                      List<string>   SelectedValueList,
                                                      int            Rows,
                                                      SelectMode     SelectMode,
                                                      bool           IsAutoPostback,
                                                      bool           IsReadOnly,
                                                      Length         BoxLength,
                                                      Length         LabelLength)
        {
            try
            {
                #region Variables, Properties & Class

                string isSelected = "";


                #endregion Variables, Properties & Class

                #region Width

                // An unmatched length leaves the suffix empty, giving class "width-". Example:
                // BoxLength L3 gives the select class "form-control width-200".
                string boxLength   = "";
                string labelLength = "";

                if (BoxLength == L1)        boxLength = "100";
                else if (BoxLength == L2)   boxLength = "150";
                else if (BoxLength == L3)   boxLength = "200";
                else if (BoxLength == L4)   boxLength = "250";
                else if (BoxLength == L5)   boxLength = "300";

                if (LabelLength    == L1)   labelLength = "100";
                else if (LabelLength == L2) labelLength = "150";
                else if (LabelLength == L3) labelLength = "200";
                else if (LabelLength == L4) labelLength = "250";
                else if (LabelLength == L5) labelLength = "300";

                #endregion Width

                #region declaration

                var parentDiv = new TagBuilder ("div");

                var label           = new TagBuilder ("label");
                var listBox         = new TagBuilder ("select");
                var option          = new StringBuilder ();

                #endregion declaration              

                #region For Label
                
                label.Attributes.Add ("class", "width-" + labelLength + "");
                // LabelText is set through InnerHtml, so it is emitted as raw markup.
                label.InnerHtml = LabelText;

                #endregion For Label

                #region For ListBox

                listBox.Attributes.Add ("id", ControlId);
                listBox.Attributes.Add ("name", ControlId);
                listBox.Attributes.Add ("class", "form-control width-" + boxLength +"");
                // Rows becomes the size attribute, which sets the number of option lines visible
                // at once.
                listBox.Attributes.Add ("size", Convert.ToString(Rows));

                if    (IsAutoPostback)              listBox.Attributes.Add ("onchange", "this.form.submit();");
                if    (SelectMode == SelectMode.Multiple) listBox.Attributes.Add ("multiple", "multiple"); 
                // Read-only is expressed with disabled, and browsers do not submit disabled
                // controls with the form.
                if    (IsReadOnly)                  listBox.Attributes.Add ("disabled", "true");
                
                #region Outer For

                // For each value, the inner loop scans every selected value; a match sets
                // isSelected, which is reset after each option so it never carries over. Matching
                // is exact, case-sensitive string equality. Example: ValueList A, B with
                // SelectedValueList B marks only the B option selected. Duplicate values each
                // produce their own option, and every matching one is selected.
                for (int k = 0; k <= ValueList.Count - 1; k ++)
                {
                    #region Inner For                   

                    for (int f = 0; f <= SelectedValueList.Count - 1; f++)
                    {
                        if (ValueList[k] == SelectedValueList[f])
                        {
                            isSelected    = "selected";
                        }
                    }

                    #endregion Inner For

                    // The same encoded text serves as both the option value and its visible text.
                    string optionText = HttpUtility.HtmlEncode(ValueList[k]);

                    option.AppendLine("<option value='" + optionText + "' " + isSelected + "" 
                        + ">" + optionText + "" 
                        + "</option>");

                    isSelected = "";
                }

                #endregion Outer For

                listBox.InnerHtml        = option.ToString ();

                #endregion For ListBox

                #region Par

                parentDiv.Attributes.Add ("class", "form-group form-inline");

                parentDiv.InnerHtml      = label.ToString () + listBox.ToString ();

                #endregion Par

                return                       MvcHtmlString.Create (parentDiv.ToString ());
            }
            catch
            {
                return                       MvcHtmlString.Create ("");
            }
        }
    }
}
