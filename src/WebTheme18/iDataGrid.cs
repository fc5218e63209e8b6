/*
 * Turns a DataTable into one HTML string: a titled panel, a header row whose captions can be sort
 * links, one row per data row with each value formatted by its column's field type and optionally
 * linked or opened in a popup window, trailing action columns, an optional footer row and a
 * pagination bar. CreateTable is the only public method. It clears the shared builder sb, writes
 * each piece into it in order and returns its contents. The formatters, GetIcon and
 * GetJavaScriptToolWindow return strings that CreateTable puts into cells, while
 * ShowNoDataToDisplay and AddPageBar append straight into sb.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using SWC18;

namespace WebTheme18
{
    /// <summary>
    /// Holds per-call state in fields, so one CreateTable call must finish before the next starts
    /// on the same instance. Otherwise both calls write into the same builder and overwrite colCnt
    /// and ColAlign.
    /// </summary>
    public class iDataGrid
    {
        /// <summary>
        /// Chooses the formatter CreateTable applies to a data column's values. AlphaNumeric has no
        /// branch of its own and falls to GetStringValue, which returns the text unchanged. Overdue
        /// and OverdueWithDays are the only types that also change the column's TextColor entry.
        /// </summary>
        public enum FieldTypeList { CurrencyINR, SmallDate, DateTime24, DateTime12, AlphaNumeric, Numeric, Overdue, OverdueWithDays, LastActivity, Percentage };
        /// <summary>
        /// Mapped to icon markup by GetIcon; None yields an empty string, and DeleteIcon and
        /// RemoveIcon produce the same markup.
        /// </summary>
        public enum IconList { None, TagIcon, AddIcon, EditIcon, DeleteIcon, RemoveIcon, PDFIcon, ExcelIcon, DownloadIcon, ButtonGreen, ButtonRed, ButtonYellow, Exclamation, Success };
        public enum AlignmentList { Left, Right, Center };
        /// <summary>
        /// Picks how a cell link opens. With the arguments CreateTable passes, Small opens a 500
        /// wide by 300 high window, Medium 550 by 600, Large 900 by 700 and XL 1100 by 700; None
        /// makes a plain href link in the same window.
        /// </summary>
        public enum PopupCollection { None, Small, Medium, Large, XL }; 

        /// <summary>
        /// Total column count, data captions plus additional columns, set by CreateTable before any
        /// row is written. ShowNoDataToDisplay uses it as the colspan and the footer loop uses it
        /// as its cell count.
        /// </summary>
        private int colCnt;
        /// <summary>
        /// Refers to the caller's ColumnCollection.Alignment array; the footer reads it to align
        /// each footer cell like the data column it sits under.
        /// </summary>
        private string[] ColAlign;
        /// <summary>
        /// Shared output buffer. CreateTable clears it first, and every private writer appends to
        /// it, so its contents are one table only while a single CreateTable call runs.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Describes the data columns as parallel arrays indexed by column position. Caption's
        /// length sets how many data columns there are, so FieldName, Alignment, Width and
        /// TextColor each need at least that many entries, and FieldType does too when it is not
        /// null.
        /// </summary>
        public class ColumnCollection
        {
            /// <summary>
            /// Header text for each data column; its length drives the header loop, the cell loop
            /// and colCnt.
            /// </summary>
            public string[] Caption;
            public string[] FieldName;
            /// <summary>
            /// May be null, in which case every value is shown as plain text; otherwise entry j
            /// selects the formatter for column j.
            /// </summary>
            public FieldTypeList[] FieldType;
            public string[] Alignment;
            public string[] Width;
            public string Height = "";
            /// <summary>
            /// CSS colour for each column's cells and links. For Overdue and OverdueWithDays
            /// columns the entry is overwritten through ref on every row, so after CreateTable
            /// returns it holds the colour set for the last row.
            /// </summary>
            public string[] TextColor;
            /// <summary>
            /// May be null; when set, each entry adds one extra column after the data columns in
            /// the header and in every row.
            /// </summary>
            public AdditionalColumnsCollection[] AdditionalColumns;
        }
        /// <summary>
        /// Link settings for the data columns. Url, IsPopup and Icons are per-column arrays indexed
        /// like the captions, while the four string fields apply to the whole grid. A column with
        /// an empty Url entry takes the grid-wide UrlField link if that is set, and the
        /// UrlFieldForMultiple link otherwise.
        /// </summary>
        public class UrlCollection
        {
            /// <summary>
            /// Fixed link target per data column. An empty string means no fixed link for that
            /// column; Url itself and each entry read in the cell loop must be non-null.
            /// </summary>
            public string[] Url;
            /// <summary>
            /// Popup size per column. When the whole array is null, no anchor is written even where
            /// a URL exists, and the cell shows only the icon and the text.
            /// </summary>
            public PopupCollection[] IsPopup;
            /// <summary>
            /// Icon per data column, written before the cell text; Icons must have an entry for
            /// each caption even when it is None.
            /// </summary>
            public IconList[] Icons;
            /// <summary>
            /// URL prefix; the escaped value of the row's FieldName column is appended to it to
            /// form the link of each column without its own Url.
            /// </summary>
            public string UrlField = "";
            public string FieldName = "";
            /// <summary>
            /// URL template holding ##Name## placeholders; each name listed comma-separated in
            /// FieldNameForMultiple is replaced with that row's escaped column value.
            /// </summary>
            public string UrlFieldForMultiple = "";
            public string FieldNameForMultiple = "";
        }
        /// <summary>
        /// One trailing column whose Text label is the same on every row. Its link can vary per
        /// row: Url is checked first, then UrlField, then UrlFieldForMultiple, then TextField, and
        /// with none of these set the cell shows only the icon and Text.
        /// </summary>
        public class AdditionalColumnsCollection
        {
            public IconList Icon;
            public string Caption = "";
            public string Text = "";
            /// <summary>
            /// Name of the row column whose value is handed to DataGrid18.LinkUrl to build this
            /// column's link; used only when Url, UrlField and UrlFieldForMultiple are all empty.
            /// </summary>
            public string TextField = "";
            public string Url = "";
            /// <summary>
            /// Unlike UrlCollection.IsPopup this is a single value, and since None is the enum's
            /// first member an unset field gives a plain href link.
            /// </summary>
            public PopupCollection IsPopup;
            /// <summary>
            /// Written into both the header cell and each row cell as the CSS width value, exactly
            /// as given.
            /// </summary>
            public string Width = "30";
            /// <summary>
            /// CSS text-align value for this column's row cells; left unset it is null, which
            /// writes an empty text-align.
            /// </summary>
            public string ColAlign;
            /// <summary>
            /// URL prefix to which the escaped value of the row's FieldName column is appended,
            /// giving a per-row link.
            /// </summary>
            public string UrlField = "";
            public string FieldName = "";
            /// <summary>
            /// Template with ##Name## placeholders filled from the comma-separated column names in
            /// FieldNameForMultiple.
            /// </summary>
            public string UrlFieldForMultiple = "";
            public string FieldNameForMultiple = "";
        }
        /// <summary>
        /// Footer row content as two parallel arrays: entry j of value is placed in the column
        /// whose index is entry j of col.
        /// </summary>
        public class FooterCollection
        {
            /// <summary>
            /// Column indexes as numeric strings, converted with Convert.ToInt32. They must be
            /// below the number of data captions, because the footer reads the cell alignment from
            /// ColAlign at that index.
            /// </summary>
            public string[] col;
            /// <summary>
            /// Footer text written into the cell as given; a cell no entry points at stays empty.
            /// </summary>
            public string[] value;
        }

        /// <summary>
        /// Method: ShowNoDataToDisplay
        /// Description: Creates a placeholder data display
        /// </summary>
        private void ShowNoDataToDisplay()
        {
            try
            {
                // colspan uses colCnt, so the message spans the data and additional columns alike;
                // CreateTable sets colCnt before calling this.
                sb.Append("<tr><td colspan=" + colCnt + " style='text-align:center;'>- No data to display -</td></tr>");
            }
            catch { }
        }

        /// <summary>
        /// Method: GetStringValue
        /// Description: Returns the string value as it is
        /// </summary>
        private string GetStringValue(string StringVal)
        {
            try
            {
                // Returns the text unchanged; CreateTable HTML-encodes every formatted value
                // afterwards, so no encoding is done here.
                return StringVal;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Method: GetPercentageValue
        /// Description: Returns value with % symbol
        /// </summary>
        private string GetPercentageValue(string StringVal)
        {
            try
            {
                // Appends the suffix without parsing, so any text gets it; an empty cell becomes "
                // %" and "12.5" becomes "12.5 %".
                return StringVal + " %";
            }
            catch
            {
                return "%";
            }
        }

        /// <summary>
        /// Method: GetNumber
        /// Description: Format integer values
        /// </summary>
        private string GetNumber(string StringVal)
        {
            try
            {
                double k;
                // Parses with the current culture. An empty cell, which is what a DBNull value
                // turns into through ToString, throws here and is returned as the empty string by
                // the catch.
                k = Convert.ToDouble(StringVal);
                // "N0" rounds to a whole number with group separators; under a culture using comma
                // groups and a period decimal, "1234.6" becomes "1,235".
                return k.ToString("N0");
            }
            catch
            {
                return StringVal;
            }
        }

        /// <summary>
        /// Method: GetSmallDate
        /// Description: Formats date in dd-MMM-yyyy format
        /// </summary>
        private string GetSmallDate(string DateVal)
        {
            try
            {
                DateTime dt;
                // Parsing follows the current culture; text that does not parse, including an
                // empty cell, is returned unchanged by the catch.
                dt = DateTime.Parse(DateVal);
                // Day as two digits, the abbreviated month name and the four-digit year, joined by
                // hyphens; the time of day is dropped.
                return dt.ToString("dd-MMM-yyyy");
            }
            catch
            {
                return DateVal;
            }
        }

        /// <summary>
        /// Method: GetCurrencyINR
        /// Description: Formats currency value in number format
        /// </summary>
        private string GetCurrencyINR(string StringVal)
        {
            try
            {
                double k;
                // Same culture-based parse as GetNumber; unparseable text is shown unchanged.
                k = Convert.ToDouble(StringVal);
                // "N" uses the culture's default decimal count, usually two, with group separators
                // and no currency symbol, so "1234.5" becomes "1,234.50" under a comma-group,
                // period-decimal culture.
                return k.ToString("N");
            }
            catch
            {
                return StringVal;
            }
        }

        /// <summary>
        /// Method: GetDateTime12
        /// Description: Displays date and time convert value
        /// </summary>
        private string GetDateTime12(string DateVal)
        {
            try
            {
                DateTime dt;
                dt = DateTime.Parse(DateVal);
                // hh is the 12-hour clock and tt adds the AM or PM designator after the seconds.
                return dt.ToString("dd-MMM-yyyy hh:mm:ss tt");
            }
            catch
            {
                return DateVal;
            }
        }

        /// <summary>
        /// Method: GetDateTime24
        /// Description: Displays date and time convert
        /// </summary>
        private string GetDateTime24(string DateVal)
        {
            try
            {
                DateTime dt;
                dt = DateTime.Parse(DateVal);
                // HH is the 24-hour clock, so the output has no AM or PM designator.
                return dt.ToString("dd-MMM-yyyy HH:mm:ss");
            }
            catch
            {
                return DateVal;
            }
        }

        /// <summary>
        /// Method: GetOverdueValue
        /// Description: Marks past dates as overdue
        /// </summary>
        private string GetOverdueValue(string DateVal,ref string color)
        {
            try
            {
                // Compares calendar dates only, so any time earlier today is not overdue; a parse
                // failure here jumps to the outer catch.
                if (DateTime.Parse(DateVal).Date < DateTime.Now.Date)
                {
                    color = "red";
                    // The caller passes ColLists.TextColor[j] by ref, so this colour becomes the
                    // colour of the whole cell, not just the returned word.
                    return "Overdue";
                }
                else
                {
                    DateTime dt;
                    try
                    {
                        dt = DateTime.Parse(DateVal);
                        color = "#333";
                        // Dates from today onward are shown formatted like GetSmallDate and reset
                        // the colour to the default, so a red left by an earlier row does not
                        // carry over.
                        return dt.ToString("dd-MMM-yyyy");
                    }
                    catch
                    {
                        color = "#333";
                        return DateVal;
                    }
                    
                }
            }
            catch
            {
                // Unparseable or empty text is shown as given with the default colour.
                color = "#333";
                return DateVal;
            }
        }

        /// <summary>
        /// Method: GetOverdueWithDays
        /// Description: Marks past dates as overdue with the number of days
        /// </summary>
        private string GetOverdueWithDays(string DateVal, ref string color)
        {
            try
            {
                if (DateTime.Parse(DateVal).Date < DateTime.Now.Date)
                {
                    // Both sides are truncated to midnight, so TotalDays is a whole number of
                    // days: a due date three calendar days before today gives 3.
                    Double diff = DateTime.Now.Date.Subtract(DateTime.Parse(DateVal).Date).TotalDays;
                    color = "red";
                    // The double is concatenated with its default formatting, so the result reads
                    // "Overdue (3 days)"; the colour goes back to the caller through ref.
                    return "Overdue (" + diff + " days)";
                }
                else
                {
                    DateTime dt;
                    try
                    {
                        dt = DateTime.Parse(DateVal);
                        color = "#333";
                        return dt.ToString("dd-MMM-yyyy");
                    }
                    catch
                    {
                        color = "#333";
                        return DateVal;
                    }
                }
            }
            catch
            {
                color = "#333";
                // As in GetOverdueValue, any parse failure leaves the raw value with the default
                // colour.
                return DateVal;
            }
        }

        /// <summary>
        /// Method: GetLastActivity
        /// Description: Time elapsed since last activity in days, hours, minutes
        /// </summary>
        private string GetLastActivity(string DateVal)
        {
            try
            {
                DateTime cDt;
                // Parses the stored activity time; failure returns an empty cell rather than the
                // raw value, unlike the other date formatters.
                cDt = DateTime.Parse(DateVal);
                DateTime nDt = System.DateTime.Now;
                TimeSpan ts = nDt.Subtract(cDt);
                // Uses the TimeSpan components, not totals: 26 hours and 5 minutes ago gives "1d
                // 2h 5m". A time in the future gives negative components.
                String diff = String.Format("{0}d {1}h {2}m", ts.Days, ts.Hours, ts.Minutes);
                return diff;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Method: GetIcon
        /// Description: Adds the required icon HTML
        /// </summary>
        private string GetIcon(IconList Icon)
        {
            // Each icon is an <i> element with icon CSS classes, some with an inline colour; the
            // result is inserted without encoding before the cell text.
            if (Icon == IconList.AddIcon)
            {
                return "<i class='fa fa-plus'></i>";
            }
            else if (Icon == IconList.ButtonGreen)
            {
                return "<i class='fa fa-circle' style='color:green'></i>";
            }
            else if (Icon == IconList.ButtonRed)
            {
                return "<i class='fa fa-circle' style='color:red'></i>";
            }
            else if (Icon == IconList.ButtonYellow)
            {
                return "<i class='fa fa-circle' style='color:yellow'></i>";
            }
            else if (Icon == IconList.DeleteIcon)
            {
                // DeleteIcon and RemoveIcon map to the same class, so the two render identically.
                return "<i class='fa fa-remove'></i>";
            }
            else if (Icon == IconList.DownloadIcon)
            {
                return "<i class='fa fa-download'></i>";
            }
            else if (Icon == IconList.EditIcon)
            {
                return "<i class='fa fa-edit'></i>";
            }
            else if (Icon == IconList.ExcelIcon)
            {
                return "<i class='fa fa-file-excel-o'></i>";
            }
            else if (Icon == IconList.PDFIcon)
            {
                return "<i class='fa fa-file-pdf-o'></i>";
            }
            else if (Icon == IconList.RemoveIcon)
            {
                return "<i class='fa fa-remove'></i>";
            }
            else if (Icon == IconList.TagIcon)
            {
                return "<i class='fa fa-arrow-right'></i>";
            }
            else if (Icon == IconList.Exclamation)
            {
                return "<i class='fa fa-exclamation' style='color:red'></i>";
            }
            else if (Icon == IconList.Success)
            {
                return "<i class='fa fa-check' style='color:green'></i>";
            }
            else
            {
                // None, and any value without a branch, adds nothing; callers still add a
                // separator after this empty string.
                return "";
            }
        }

        /// <summary>
        /// Method: GetJavaScriptToolWindow
        /// Description: Adds popup HTML
        /// </summary>
        private string GetJavaScriptToolWindow(string Url, string Height, string Width)
        {
            try
            {
                // Template for an inline window.open call; the placeholders are replaced below,
                // and the _blank target opens a new window each click.
                string strJavaScript = "javascript:window.open('##URL##','_blank','width=##WIDTH##,height=##HEIGHT##,resizable=no,scrollbars=yes,toolbar=no,location=no,directories=no,status=no,menubar=no,copyhistory=no,pointer=yes');";
                // JavaScriptStringEncode escapes quotes and backslashes so a URL value cannot end
                // the single-quoted JavaScript literal.
                strJavaScript = strJavaScript.Replace("##URL##", HttpUtility.JavaScriptStringEncode(Url));
                // Height and width are inserted as given; every call in CreateTable passes fixed
                // numeric strings.
                strJavaScript = strJavaScript.Replace("##HEIGHT##", Height);
                strJavaScript = strJavaScript.Replace("##WIDTH##", Width);
                // HTML-encoding the whole script and wrapping it in double quotes produces a
                // finished attribute value, which is why callers write "onclick=" followed
                // directly by this result; an empty string is returned if anything throws.
                return "\"" + HttpUtility.HtmlEncode(strJavaScript) + "\"";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Method: CreateTable
        /// Description: Displays datatable
        /// </summary>
        public string CreateTable(string TableName, ColumnCollection ColLists, UrlCollection UrlLists, FooterCollection ft, string sort, string order, string Url, string SelectTab, DataTable dt, int TotalRows, int PageSize, int CurrentPage)
        {
            try
            {
                // Clearing first keeps an earlier table's markup out of the result when the same
                // instance renders again.
                sb.Clear();
                sb.Append("<div class='panel panel-default'><div class='panel-body padding-10'><div class='cn-table-title'>" + TableName + "</div>");                
                if (ColLists.AdditionalColumns != null)
                {
                    // Parsing the lengths' ToString yields the lengths themselves; five captions
                    // and two additional columns give colCnt 7.
                    colCnt = Int32.Parse(ColLists.Caption.Length.ToString()) + Int32.Parse(ColLists.AdditionalColumns.Length.ToString());
                }
                else
                {
                    colCnt = Int32.Parse(ColLists.Caption.Length.ToString());
                }
                // Kept for the footer loop, which needs each data column's alignment after the row
                // loops are done.
                ColAlign = ColLists.Alignment;                
                sb.Append("<div class='table-responsive nomargin'><table class='table table-bordered table-striped table-hover table-vertical-middle'>");
                sb.Append("<thead><tr class='sub-nav'>");
                for (int i = 0; i <= ColLists.Caption.Length - 1; i++)
                {
                    String CaptionNm;
                    // With an empty Url the captions are plain text; otherwise each caption links
                    // to a URL of the form Url/field/order/1 followed by SelectTab, so a new sort
                    // always starts at page 1.
                    if (!String.IsNullOrEmpty(Url))
                    { 
                        // The column currently sorted on gets a link with the order flipped plus
                        // an arrow showing the current order; the comparison is exact, so the sort
                        // value must match a FieldName entry character for character.
                        if (ColLists.FieldName[i].ToString() == sort)
                        {
                            // Only the exact text "asc" counts as ascending; any other order
                            // value, including an empty one, is treated as descending and its link
                            // switches to "asc".
                            if (order == "asc")
                            {
                                CaptionNm = "<a href='" + HttpUtility.HtmlEncode(Url + "/" + ColLists.FieldName[i].ToString() + "/desc/1" + SelectTab) + "' style='text-decoration:none;color: inherit;'>" + ColLists.Caption[i].ToString() + " <i class='fa fa-angle-up'></i></a>";
                            }
                            else
                            {
                                CaptionNm = "<a href='" + HttpUtility.HtmlEncode(Url + "/" + ColLists.FieldName[i].ToString() + "/asc/1" + SelectTab) + "' style='text-decoration:none;color: inherit;'>" + ColLists.Caption[i].ToString() + " <i class='fa fa-angle-down'></i></a>";
                            }
                        }
                        else
                        {
                            // Other columns keep the current order value in their link, so
                            // choosing a new column does not reset the direction.
                            CaptionNm = "<a href='" + HttpUtility.HtmlEncode(Url + "/" + ColLists.FieldName[i].ToString() + "/" + order + "/1" + SelectTab) + "' style='text-decoration:none;color: inherit;'>" + ColLists.Caption[i].ToString() + "</a>";
                        }
                    }
                    else
                    {
                        CaptionNm = ColLists.Caption[i].ToString();
                    }
                    sb.Append("<th>" + CaptionNm + "</th>");
                }
                // Additional column headers take their width from the column definition, while
                // data column headers take no width.
                if (ColLists.AdditionalColumns != null)
                {
                    for (int x = 0; x <= ColLists.AdditionalColumns.Length - 1; x++)
                    {
                        sb.Append("<th style='width:" + ColLists.AdditionalColumns[x].Width + "'>" + ColLists.AdditionalColumns[x].Caption + "</th>");
                    }
                }
                sb.Append("</tr></thead>");
                sb.Append("<tbody class='sts-striped-cl'>");
                // With no rows only the placeholder row is written, and the footer, which sits in
                // the else branch, is skipped; the page bar still depends only on TotalRows.
                if (dt.Rows.Count == 0)
                {
                    ShowNoDataToDisplay();
                }
                 else
                {
                    // Rows are written in the DataTable's order; this code does no sorting and
                    // only reflects sort and order in the links.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        sb.Append("<tr>");
                        // Count() is the LINQ extension and equals Caption.Length; every
                        // per-column array is indexed by this j.
                        for (int j = 0; j <= ColLists.Caption.Count() - 1; j++)
                        {
                            string FieldValue = "";
                            if (ColLists.FieldType != null)
                            {
                                // Each branch reads the cell by column name; a FieldName that is
                                // not a DataTable column throws, and the outer catch then makes
                                // CreateTable return an empty string for the whole table.
                                if (ColLists.FieldType[j] == FieldTypeList.SmallDate)
                                    FieldValue = GetSmallDate(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else if (ColLists.FieldType[j] == FieldTypeList.CurrencyINR)
                                    FieldValue = GetCurrencyINR(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else if (ColLists.FieldType[j] == FieldTypeList.DateTime12)
                                    FieldValue = GetDateTime12(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else if (ColLists.FieldType[j] == FieldTypeList.DateTime24)
                                    FieldValue = GetDateTime24(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else if (ColLists.FieldType[j] == FieldTypeList.Numeric)
                                    FieldValue = GetNumber(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else if (ColLists.FieldType[j] == FieldTypeList.Overdue)
                                    FieldValue = GetOverdueValue(dt.Rows[i][ColLists.FieldName[j]].ToString(), ref ColLists.TextColor[j]);
                                else if (ColLists.FieldType[j] == FieldTypeList.OverdueWithDays)
                                    FieldValue = GetOverdueWithDays(dt.Rows[i][ColLists.FieldName[j]].ToString(), ref ColLists.TextColor[j]);
                                else if (ColLists.FieldType[j] == FieldTypeList.LastActivity)
                                    FieldValue = GetLastActivity(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else if (ColLists.FieldType[j] == FieldTypeList.Percentage)
                                    FieldValue = GetPercentageValue(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                else
                                    FieldValue = GetStringValue(dt.Rows[i][ColLists.FieldName[j]].ToString());
                                
                            }
                            else
                                FieldValue = GetStringValue(dt.Rows[i][ColLists.FieldName[j]].ToString());

                            // Encoding happens after formatting, so every formatter's output,
                            // including Overdue text, is displayed as literal text and cannot add
                            // markup.
                            FieldValue = HttpUtility.HtmlEncode(FieldValue);
                            // Icons[j] is read for every cell, so the array must be as long as
                            // Caption even when no icons are wanted.
                            string icons = GetIcon(UrlLists.Icons[j]);
                            // Read after the formatter ran, so for Overdue columns it already
                            // holds this row's red or default colour.
                            string colTxt = ColLists.TextColor[j];

                            string LinkValue = "";

                            // Precedence: the column's own Url wins, then the grid-wide UrlField,
                            // then UrlFieldForMultiple, and with none of them the cell shows only
                            // icon and text.
                            if (UrlLists.Url[j] != "")
                            {
                                // A null IsPopup array turns off anchors for every column, even
                                // those with a Url.
                                if (UrlLists.IsPopup != null)
                                {
                                    string strPopUp = "";
                                    // Each size calls the helper with height then width, giving
                                    // the window dimensions listed on PopupCollection; the anchor
                                    // has no href, so only the onclick opens the window.
                                    if (UrlLists.IsPopup[j] == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(UrlLists.Url[j], "300", "500");
                                        // No quotes are added around strJavaScript here because
                                        // GetJavaScriptToolWindow already returns the value
                                        // wrapped in double quotes.
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:"+ colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(UrlLists.Url[j], "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(UrlLists.Url[j], "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(UrlLists.Url[j], "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.None)
                                    {
                                        // Url[j] goes into the single-quoted href as given, so it
                                        // must already be a valid attribute value.
                                        strPopUp = "<a href='" + UrlLists.Url[j] + "' style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    // The icon sits outside the anchor, so only the text is
                                    // clickable; "&nbsp;" keeps icon and text apart even when the
                                    // icon is empty.
                                    LinkValue = icons + "&nbsp;" + strPopUp + FieldValue + "</a>";
                                }
                                else
                                {
                                    // Without popup settings the Url is not used at all and the
                                    // cell looks like an unlinked one.
                                    LinkValue = icons + "&nbsp;" + FieldValue;
                                }
                            }
                            else if (UrlLists.UrlField != "")
                            {
                                string strPopUp = "";
                                string strUrl = UrlLists.UrlField;
                                // The row value is percent-escaped before being appended: prefix
                                // "/Item/View/" with value "A 1" gives "/Item/View/A%201".
                                // FieldName must name a DataTable column.
                                strUrl = UrlLists.UrlField + Uri.EscapeDataString(dt.Rows[i][UrlLists.FieldName].ToString());
                                // Same popup handling as the fixed-Url branch, but here the None
                                // case HTML-encodes the built URL before placing it in href.
                                if (UrlLists.IsPopup != null)
                                {
                                    if (UrlLists.IsPopup[j] == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "300", "500");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.None)
                                    {
                                        strPopUp = "<a href='" + HttpUtility.HtmlEncode(strUrl) + "' style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    LinkValue = icons + "&nbsp;" + strPopUp + FieldValue + "</a>";
                                }
                                else
                                {
                                    LinkValue = icons + "&nbsp;" + FieldValue;
                                }
                            }
                            else if (UrlLists.UrlFieldForMultiple != "")
                            {
                                string strPopUp = "";
                                string strUrl = UrlLists.UrlFieldForMultiple;
                                string tmpSplitInside = "";
                                // Names are split on commas with no trimming, so "Id, Type" would
                                // look up a column named " Type"; each name must match a DataTable
                                // column.
                                string[] tmpSplit = UrlLists.FieldNameForMultiple.Split(',');
                                for (int x = 0; x <= tmpSplit.Length - 1; x++)
                                {
                                    tmpSplitInside = dt.Rows[i][tmpSplit[x]].ToString();
                                    tmpSplitInside = Uri.EscapeDataString(tmpSplitInside);
                                    // Template "/Order/##Id##/##Type##" with Id 7 and Type "new"
                                    // becomes "/Order/7/new"; placeholders with no listed name
                                    // stay in the URL as written.
                                    strUrl = strUrl.Replace("##" + tmpSplit[x] + "##", tmpSplitInside);
                                }
                                if (UrlLists.IsPopup != null)
                                {
                                    if (UrlLists.IsPopup[j] == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "300", "500");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[j] == PopupCollection.None)
                                    {
                                        strPopUp = "<a href='" + HttpUtility.HtmlEncode(strUrl) + "' style='text-decoration:none;color:" + colTxt + ";'>";
                                    }
                                    LinkValue = icons + "&nbsp;" + strPopUp + FieldValue + "</a>";
                                }
                                else
                                {
                                    LinkValue = icons + "&nbsp;" + FieldValue;
                                }
                            }
                            else
                            {
                                LinkValue = icons + "&nbsp;" + FieldValue;
                            }

                            // Each data cell carries its column's alignment, width and colour
                            // inline; Alignment and Width must have an entry for every caption.
                            sb.Append("<td style='text-align:" + ColLists.Alignment[j] + ";width:" + ColLists.Width[j] + ";color:" + colTxt + ";'>" + LinkValue + "</td>");
                        }

                        // Additional columns
                        if (ColLists.AdditionalColumns != null)
                        {
                            // Reassigned in every branch below, so no text carries from one
                            // additional column to the next.
                            string addlTxt = "";
                            for (int col = 0; col <= ColLists.AdditionalColumns.Length - 1; col++)
                            {
                                // In these columns the icon goes inside the anchor, so icon and
                                // label are clickable together, unlike the data columns.
                                string icons = GetIcon(ColLists.AdditionalColumns[col].Icon);
                                

                                // The Url branch uses the same target on every row; only the later
                                // branches build per-row links from row data.
                                if (ColLists.AdditionalColumns[col].Url != "")
                                {
                                    string strPopUp = "";
                                    if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(ColLists.AdditionalColumns[col].Url, "300", "500");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(ColLists.AdditionalColumns[col].Url, "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(ColLists.AdditionalColumns[col].Url, "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(ColLists.AdditionalColumns[col].Url, "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.None)
                                    {
                                        // The fixed Url goes into href as given, as in the
                                        // data-column Url branch.
                                        strPopUp = "<a href='" + ColLists.AdditionalColumns[col].Url + "' style='text-decoration:none;'>";
                                    }
                                    // Text is written without encoding and is the same label on
                                    // every row.
                                    addlTxt = strPopUp + icons + "&nbsp;" + ColLists.AdditionalColumns[col].Text + "</a>";
                                }
                                else if (ColLists.AdditionalColumns[col].UrlField != "")
                                {
                                    string strPopUp = "";
                                    string strUrl = ColLists.AdditionalColumns[col].UrlField;
                                    // Builds the per-row link exactly as the grid-wide UrlField
                                    // does: prefix plus the escaped value of this column's
                                    // FieldName.
                                    strUrl = ColLists.AdditionalColumns[col].UrlField + Uri.EscapeDataString(dt.Rows[i][ColLists.AdditionalColumns[col].FieldName].ToString());
                                    if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "300", "500");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.None)
                                    {
                                        strPopUp = "<a href='" + HttpUtility.HtmlEncode(strUrl) + "' style='text-decoration:none;'>";
                                    }
                                    addlTxt = strPopUp + icons + "&nbsp;" + ColLists.AdditionalColumns[col].Text + "</a>";
                                }
                                else if (ColLists.AdditionalColumns[col].UrlFieldForMultiple != "")
                                {
                                    string strPopUp = "";
                                    string strUrl = ColLists.AdditionalColumns[col].UrlFieldForMultiple;
                                    string tmpSplitInside = "";                                   
                                    // Same comma-separated placeholder filling as the data
                                    // columns, using this additional column's own template and
                                    // names.
                                    string[] tmpSplit = ColLists.AdditionalColumns[col].FieldNameForMultiple.Split(',');
                                    for (int x = 0; x <= tmpSplit.Length - 1; x++)
                                    {
                                        tmpSplitInside = dt.Rows[i][tmpSplit[x]].ToString();
                                        tmpSplitInside = Uri.EscapeDataString(tmpSplitInside);
                                        strUrl = strUrl.Replace("##" + tmpSplit[x] + "##", tmpSplitInside);
                                    }
                                    if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "300", "500");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.None)
                                    {
                                        strPopUp = "<a href='" + HttpUtility.HtmlEncode(strUrl) + "' style='text-decoration:none;'>";
                                    }
                                    addlTxt = strPopUp + icons + "&nbsp;" + ColLists.AdditionalColumns[col].Text + "</a>";
                                }
                                else if (ColLists.AdditionalColumns[col].TextField != "")
                                {
                                    string strPopUp = "";
                                    // The URL comes from DataGrid18.LinkUrl applied to the row's
                                    // TextField value, then follows the same popup choice as the
                                    // other branches.
                                    string strUrl = DataGrid18.LinkUrl(dt.Rows[i][ColLists.AdditionalColumns[col].TextField].ToString());                                    
                                    if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Small)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "300", "500");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Medium)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "600", "550");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.Large)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "900");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.XL)
                                    {
                                        string strJavaScript = GetJavaScriptToolWindow(strUrl, "700", "1100");
                                        strPopUp = "<a onclick=" + strJavaScript + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[col].IsPopup == PopupCollection.None)
                                    {
                                        strPopUp = "<a href='" + HttpUtility.HtmlEncode(strUrl) + "' style='text-decoration:none;'>";
                                    }
                                    // These last two branches separate icon and text with a plain
                                    // space rather than "&nbsp;".
                                    addlTxt = strPopUp + icons + " " + ColLists.AdditionalColumns[col].Text + "</a>";
                                }
                                else
                                {
                                    // With no link source the cell shows icon and label only, and
                                    // stays identical on every row.
                                    addlTxt = icons + " " + ColLists.AdditionalColumns[col].Text;
                                }
                                // Width keeps its default "30" when not set by the caller.
                                sb.Append("<td style='text-align:" + ColLists.AdditionalColumns[col].ColAlign + ";width:" + ColLists.AdditionalColumns[col].Width + "'>" + addlTxt + "</td>");
                            }
                        }
                        sb.Append("</tr>");
                    }
                    // Written only when there is at least one data row, as a final body row styled
                    // like the header.
                    if (ft != null)
                   {
                    sb.Append("<tr class='sub-nav'>");
                    // One cell per column including additional columns, so the footer lines up
                    // with the header.
                    for (int i = 0; i <= colCnt - 1; i++)
                    {
                        string footerTxt  = "";
                        string ftalgn = "";
                        // Every footer entry is checked for each cell; when two entries name the
                        // same column the later one wins.
                        for(int j=0;j<= ft.col.Length-1;j++){
                            // Example: col {"2"}, value {"Total: 10"} and colCnt 4 give four
                            // cells, the third holding the text; a non-numeric entry throws and
                            // the whole table comes back empty.
                            if(i == Convert.ToInt32(ft.col[j]))
                            {
                                footerTxt = ft.value[j];
                                // Alignment comes from the data column at that index; cells
                                // without an entry get an empty text-align.
                                ftalgn = ColAlign[Convert.ToUInt32(ft.col[j])];
                            }
                        }
                        // footerTxt is inserted without encoding, so footer values may carry
                        // markup.
                        sb.Append("<td style='text-align:" + ftalgn + ";'>" + footerTxt + "</td>");
                    }
                    sb.Append("</tr>");
                   }
                }
                sb.Append("</tbody>");
                sb.Append("</table></div>");

                // Base path for page links; AddPageBar appends "/" plus the page number and
                // SelectTab, keeping the current sort and order.
                String addt = Url + "/" + sort + "/" + order;
                // With TotalRows 0 no page bar is written; AddPageBar appends straight into sb, so
                // its return value is not needed.
                if (TotalRows != 0)
                    AddPageBar(TotalRows, PageSize, CurrentPage, addt, SelectTab);

                sb.Append("</div></div>");
                // The returned string is the complete panel; on any exception the catch below
                // returns an empty string instead.
                return sb.ToString();
            }
            catch 
            {
                // Partial, unclosed markup would break the rest of the page.
                return "";
            }
        }

        /// <summary>
        /// Method: AddPageBar
        /// Description: Adds pagination bar
        /// </summary>
        private string AddPageBar(int TotalRows, int PageSize, int CurrentPage, string Url, string SelectTab)
        {
            try
            {
                // Both parts go into single-quoted href attributes below, so they are HTML-encoded
                // once here.
                Url = HttpUtility.HtmlEncode(Url);
                SelectTab = HttpUtility.HtmlEncode(SelectTab);
                // Page 0 is treated as page 1 for both the links and the "Showing" summary.
                if (CurrentPage == 0)
                {
                    CurrentPage = 1;
                }
                int Pages = 0;
                // Pages is the ceiling of TotalRows / PageSize: 45 rows at 10 per page gives 4.5
                // against 4, so Pages is 5, while 40 rows gives exactly 4. A PageSize of 0 throws
                // at the integer division and the catch returns sb before the list is opened.
                double dbpage = ((float)TotalRows / (float)PageSize);
                int intpage = TotalRows / PageSize;
                if (dbpage - intpage == 0)
                    Pages = intpage;
                if (dbpage - intpage != 0)
                    Pages = intpage + 1;
                // The list is always opened and closed, even when it ends up holding no items.
                sb.Append("<ul class='pagination-xs right pagination'>");
                // A single page gets no links, only the summary below.
                if (Pages == 1)
                {
                }
                else if (Pages == 2)
                {
                    // Two pages show 1 and 2 plus Next from page 1 or Prev from page 2; a
                    // CurrentPage outside 1 to 2 adds no items.
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append(" <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>");
                    }
                    else if (CurrentPage == 2)
                    {
                        sb.Append(" <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                    }
                }
                else if (Pages == 3)
                {
                    // Three pages list all three numbers, and First or Last appear only where they
                    // are not the current page; a CurrentPage outside 1 to 3 adds no items.
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append("<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>");
                        sb.Append(" <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>");
                        // Pages is 3 here, so Last points at page 3.
                        sb.Append("<li><a href='" + Url + "/" + Pages + SelectTab + "' >Last</a></li> ");
                    }
                    else if (CurrentPage == 2)
                    {
                        sb.Append("  <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>");
                        sb.Append(" <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li  class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append("<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>");
                        sb.Append(" <li><a href='" + Url + "/3" + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + Pages + SelectTab + "' >Last</a></li> ");
                    }
                    else if (CurrentPage == 3)
                    {
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ");
                        sb.Append("  <li ><a href='" + Url + "/2" + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append(" <li  class='active'><a href='" + Url + "/3" + SelectTab + "'>3</a></li>");
                    }
                }
                else if (Pages > 3)
                {
                    // From page 1 the bar shows pages 1 to 4 with Next and Last; Pages over 3
                    // guarantees page 4 exists.
                    if (CurrentPage == 1)
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + Pages + SelectTab + "' >Last</a></li>");
                    }
                    else if (Pages == CurrentPage)
                    {
                        // On the last page the bar shows the four final pages: with 7 pages,
                        // First, Prev, 4, 5, 6 and 7 active.
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 3) + SelectTab + "' >" + (CurrentPage - 3) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                    }
                    else if (Pages == CurrentPage + 1)
                    {
                        // One page before the end: with 7 pages and page 6 current, First, Prev,
                        // 4, 5, 6 active, 7 and Next, with no Last link.
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append(" <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                    }
                    else if (Pages == CurrentPage + 2)
                    {
                        // Two pages before the end: with 7 pages and page 5 current, First, Prev,
                        // 4, 5 active, 6, 7, Next and Last.
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append(" <li ><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + Pages + SelectTab + "' >Last</a></li> ");
                    }
                    else
                    {
                        // Otherwise the current page leads a run of four: page 2 of 10 shows
                        // First, Prev, 2, 3, 4, 5, Next and Last.
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + Pages + SelectTab + "' >Last</a></li> ");
                    }
                }
                sb.Append("</ul>");
                sb.Append("<div class='pull-right'>");
                // The summary's first row is (CurrentPage - 1) * PageSize + 1, and the last row is
                // capped at TotalRows: 45 rows at 10 per page on page 5 reads "Showing 41 to 45 of
                // 45 entries", and page 2 reads "Showing 11 to 20 of 45 entries".
                if ((CurrentPage * PageSize) > TotalRows)
                {
                    sb.Append("Showing " + ((CurrentPage - 1) * PageSize + 1) + " to " + TotalRows + " of " + TotalRows + " entries");
                }
                else
                {
                    sb.Append("Showing " + ((CurrentPage - 1) * PageSize + 1) + " to " + ((CurrentPage - 1) * PageSize + PageSize) + " of " + TotalRows + " entries");
                }
                sb.Append("</div>");
                // Returns the entire builder, table markup included; CreateTable ignores this
                // value because the page bar is already in sb.
                return sb.ToString();
            }
            catch
            {
                // On failure the partial content stays in sb and CreateTable still appends its
                // closing tags after it.
                return sb.ToString();
            }
        }
    }
}
