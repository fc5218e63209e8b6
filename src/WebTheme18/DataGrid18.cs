/*
 * Builds the HTML for a paged, sortable table from a DataTable and returns it as one string.
 * CreateTable is the entry point: it clears a shared StringBuilder field, then writes header sort
 * links, one row per DataRow, optional extra action columns, an optional totals row and, through
 * AddPageBar, a page bar. The row helpers write into that same builder. Each cell value is
 * formatted according to its FieldTypeList, then gets an optional icon and link. Column settings
 * arrive as parallel arrays in ColumnCollection and UrlCollection, indexed by column position. Any
 * exception inside CreateTable discards the partial markup and yields an empty string.
 */
namespace WebTheme18
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using SWC18;
    using System.Web;
    

    /// <summary>
    /// Keeps the output builder and the column count in fields shared by CreateTable and its
    /// helpers. The helpers that write rows append to sb instead of returning markup, so an
    /// instance builds one table at a time.
    /// </summary>
    public class DataGrid18
    {
        /// <summary>
        /// Number of table columns: the captions plus any additional columns. CreateTable sets it
        /// first, and it is read for the no-data row's colspan and for the cell count of the totals
        /// row.
        /// </summary>
        private int colCnt;
        /// <summary>
        /// Output buffer for the whole table. CreateTable clears it on entry, ShowNoDataToDisplay
        /// and AddPageBar append to it, and CreateTable returns its contents.
        /// </summary>
        private StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Copy of ColLists.Alignment, taken by CreateTable so the totals row can align each footer
        /// cell like the column it sits under.
        /// </summary>
        private string[] ColAlign;

        
        public enum AlignmentList
        {
            Left,
            Right,
            Center
        }

        /// <summary>
        /// Picks the formatter CreateTable applies to a column's value. AlphaNumeric has no branch
        /// of its own and, like any value without one, is shown as the plain string.
        /// </summary>
        public enum FieldTypeList
        {
            CurrencyINR,
            SmallDate,
            DateTime24,
            DateTime12,
            AlphaNumeric,
            Numeric,
            /// <summary>
            /// Besides the text, this type and OverdueWithDays also set the cell colour to red or
            /// #333.
            /// </summary>
            Overdue,
            OverdueWithDays,
            LastActivity,
            Percentage,
            /// <summary>
            /// The only type whose value is written without HTML encoding.
            /// </summary>
            HTML
        }

        /// <summary>
        /// GetIcon turns each value into an &lt;i&gt; element with an fa icon class. None gives an
        /// empty string, and DeleteIcon and RemoveIcon give the same class.
        /// </summary>
        public enum IconList
        {
            None,
            TagIcon,
            AddIcon,
            EditIcon,
            DeleteIcon,
            RemoveIcon,
            PDFIcon,
            ExcelIcon,
            DownloadIcon,
            ButtonGreen,
            ButtonRed,
            ButtonYellow,
            Exclamation,
            Success,
            GroupMailIcon,
            SingleMailIcon
        }

        /// <summary>
        /// None makes a plain href link. The other values make an onclick that opens a new window,
        /// given as height by width: Small 300 by 500, Medium 600 by 550, Large 700 by 900, XL 700
        /// by 1100.
        /// </summary>
        public enum PopupCollection
        {
            None,
            Small,
            Medium,
            Large,
            XL
        }

        /// <summary>
        /// Wraps the raw text as an MvcHtmlString, which MVC views treat as already encoded.
        /// CreateTable turns it back into a string with + "" and then skips HtmlEncode for HTML
        /// columns, so markup in the value is rendered as markup.
        /// </summary>
        private IHtmlString GetHTMLCode(string StringVal)
        {
            try
            {
                StringBuilder html = new StringBuilder();
                html.Append(StringVal);
                return new System.Web.Mvc.MvcHtmlString(html.ToString());
            }
            catch
            {
                return new System.Web.Mvc.MvcHtmlString(StringVal);
            }
        }
        /// <summary>
        /// Writes one centred row spanning all colCnt columns, so colCnt must already be set for
        /// the current table.
        /// </summary>
        private void ShowNoDataToDisplay()
        {
            try
            {
                sb.Append("<tr><td colspan=" + colCnt + " style='text-align:center;'>- No data to display -</td></tr>");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the value unchanged; CreateTable HTML-encodes it afterwards like every non-HTML
        /// cell.
        /// </summary>
        private string GetStringValue(string StringVal)
        {
            try
            {
                return StringVal;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Appends a space and a percent sign without parsing, so "12.5" gives "12.5 %" and a
        /// non-numeric value keeps its text.
        /// </summary>
        private string GetPercentageValue(string StringVal)
        {
            try
            {
                return StringVal + " %";
            }
            catch
            {
                return "%";
            }
        }
        /// <summary>
        /// Parses the value and rounds it to a whole number with group separators, so under a
        /// culture with comma grouping "1234.56" gives "1,235". Text that does not parse is
        /// returned as it was, including the empty string that a DBNull cell gives.
        /// </summary>
        private string GetNumber(string StringVal)
        {
            try
            {
                double val = Convert.ToDouble(StringVal);
                return val.ToString("N0");
            }
            catch
            {
                return StringVal;
            }
        }
        /// <summary>
        /// Keeps only day, short month name and four-digit year, dropping the time. Text that does
        /// not parse, including an empty value, is returned unchanged.
        /// </summary>
        private string GetSmallDate(string DateVal)
        {
            try
            {
                // Parsing follows the current culture, so the same text can be read differently on
                // servers with other cultures.
                DateTime dt = DateTime.Parse(DateVal);
                return dt.ToString("dd-MMM-yyyy");
            }
            catch
            {
                return DateVal;
            }
        }
        /// <summary>
        /// Formats with the hi-IN culture's N format, which sets the group separators and the
        /// number of decimals and adds no currency symbol. Text that does not parse is returned
        /// unchanged.
        /// </summary>
        private string GetCurrencyINR(string StringVal)
        {
            try
            {
                double val = Convert.ToDouble(StringVal);
                // The output always uses hi-IN formatting, but the line above parsed the input
                // with the current culture.
                System.Globalization.CultureInfo inr = new System.Globalization.CultureInfo("hi-IN");
                return string.Format(inr,"{0:N}", val);
            }
            catch
            {
                return StringVal;
            }
        }
        /// <summary>
        /// Gives the date with a 12-hour clock and the current culture's AM/PM designator. Text
        /// that does not parse is returned unchanged.
        /// </summary>
        private string GetDateTime12(string DateVal)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateVal);
                return dt.ToString("dd-MMM-yyyy hh:mm:ss tt");
            }
            catch
            {
                return DateVal;
            }
        }
        /// <summary>
        /// Works the same as GetDateTime12, but with a 24-hour clock and no designator.
        /// </summary>
        private string GetDateTime24(string DateVal)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateVal);
                return dt.ToString("dd-MMM-yyyy HH:mm:ss");
            }
            catch
            {
                return DateVal;
            }
        }
        /// <summary>
        /// A date before today gives "Overdue" and sets color to red. Today or a later date gives
        /// dd-MMM-yyyy and #333. Text that does not parse is returned as it was, also with #333.
        /// The colour goes back through ref so CreateTable can paint the cell.
        /// </summary>
        private string GetOverdueValue(string DateVal, ref string color)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateVal);

                // Only the date parts are compared, so a due time earlier today still counts as
                // not overdue.
                if (dt.Date < DateTime.Now.Date)
                {
                    color = "red";
                    return "Overdue";
                }
                else
                {
                    try
                    {
                        DateTime dt1 = DateTime.Parse(DateVal);
                        color = "#333";
                        return dt1.ToString("dd-MMM-yyyy");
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
                return DateVal;
            }

        }

        /// <summary>
        /// Works like GetOverdueValue, but adds the number of days past due to the overdue text.
        /// </summary>
        private string GetOverdueWithDays(string DateVal, ref string color)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateVal);

                if (dt.Date < DateTime.Now.Date)
                {
                    // Both sides are midnight dates, so the difference is a whole number of days:
                    // a due date three days before today gives "Overdue (3 days)".
                    double days = (DateTime.Now.Date - DateTime.Parse(DateVal).Date).TotalDays;

                    color = "red";
                    return "Overdue ("+ days +" days)";
                }
                else
                {
                    try
                    {
                        DateTime dt1 = DateTime.Parse(DateVal);
                        color = "#333";
                        return dt1.ToString("dd-MMM-yyyy");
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
                return DateVal;
            }

        }

        /// <summary>
        /// Shows the time elapsed since the parsed date as short text, ignoring seconds. A value
        /// that does not parse gives an empty string.
        /// </summary>
        private string GetLastActivity(string DateVal)
        {
            try
            {
                DateTime CreatedOn = DateTime.Parse(DateVal);

                DateTime dt = DateTime.Now;
                // A date in the future gives a negative span, so the parts come out negative;
                // thirty minutes ahead gives -30m.
                TimeSpan diff = dt.Subtract(CreatedOn);

                string showtime = "";

                // Under one day it shows minutes, or hours and minutes: 45 minutes gives 45m, and
                // 2 hours 5 minutes gives 2h 5m.
                if (diff.Days == 0)
                {
                    if (diff.Hours == 0)
                        showtime = string.Format("{0}m", diff.Minutes);
                    else
                        showtime = string.Format("{0}h {1}m", diff.Hours, diff.Minutes);
                }
                else
                {
                    // From one day up, minutes are left out only when they are exactly zero. 2
                    // days 3 hours 0 minutes gives 2d 3h, and 2 days 0 hours 0 minutes gives 2d.
                    // But 1 day 0 hours 5 minutes gives 1d 0h 5m.
                    if (diff.Minutes == 0)
                    {
                        if (diff.Hours == 0)
                            showtime = string.Format("{0}d", diff.Days);
                        else
                            showtime = string.Format("{0}d {1}h", diff.Days, diff.Hours);
                    }
                    else
                        showtime = string.Format("{0}d {1}h {2}m", diff.Days, diff.Hours, diff.Minutes);
                }
                return showtime;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the markup for one icon. When desc is given, the title lists column names with
        /// this row's values; dtrow and j are read only for that, so calls without desc may leave
        /// them out.
        /// </summary>
        private string GetIcon(IconList Icon, DataRow dtrow = null, int j = 0, TooltipColList desc=null)
        {
            string desclist = "";
            if (Icon != IconList.None)
            {
                // Each tooltip column adds a line " Name : value", with the value read through
                // DataFun.GetStringFromDataTable from the row's table at row index j. A non-null
                // desc therefore needs dtrow as well.
                if (desc != null)
                {
                    for(int i = 0;i<= desc.TooltipCol.Length - 1;i++)
                    {
                        desclist = desclist + " " + desc.TooltipCol[i] +" : "+ DataFun.GetStringFromDataTable(dtrow.Table, j, desc.TooltipCol[i]) + "\n";      
                    }
                    // Encoded once over the whole text because it goes inside the title attribute
                    // of the returned element.
                    desclist = HttpUtility.HtmlAttributeEncode(desclist);
                }
            }
            
            // When Icon is None the chain reaches the final else and returns an empty string, so
            // no tooltip appears even if desc was given.
            if (Icon == IconList.AddIcon)
            {
                return "<i title='"+ desclist + "' class='fa fa-plus'></i>";
            }
            else if (Icon == IconList.ButtonGreen)
            {
                return "<i title='" + desclist + "' class='fa fa-circle' style='color:green'></i>";
            }
            else if (Icon == IconList.ButtonRed)
            {
                return "<i title='" + desclist + "' class='fa fa-circle' style='color:red'></i>";
            }
            else if (Icon == IconList.ButtonYellow)
            {
                return "<i title='" + desclist + "' class='fa fa-circle' style='color:yellow'></i>";
            }
            else if (Icon == IconList.DeleteIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-remove'></i>";
            }
            else if (Icon == IconList.DownloadIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-download'></i>";
            }
            else if (Icon == IconList.EditIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-edit'></i>";
            }
            else if (Icon == IconList.ExcelIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-file-excel-o'></i>";
            }
            else if (Icon == IconList.PDFIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-file-pdf-o'></i>";
            }
            else if (Icon == IconList.RemoveIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-remove'></i>";
            }
            else if (Icon == IconList.TagIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-arrow-right'></i>";
            }
            else if (Icon == IconList.Exclamation)
            {
                return "<i title='" + desclist + "' class='fa fa-exclamation' style='color:red'></i>";
            }
            else if (Icon == IconList.Success)
            {
                return "<i title='" + desclist + "' class='fa fa-check' style='color:green'></i>";
            }
            else if (Icon == IconList.GroupMailIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-envelope'></i>";
            }
            else if (Icon == IconList.SingleMailIcon)
            {
                return "<i title='" + desclist + "' class='fa fa-envelope-o'></i>";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Per-column settings as parallel arrays indexed by column position. Caption's length sets
        /// the column count, and CreateTable reads FieldName, Width, Alignment and TextColor at
        /// every such index, plus FieldType when it is not null.
        /// </summary>
        public class ColumnCollection
        {
            public string Height = "";
            
            public string[] Caption;

            public string[] FieldName;

            /// <summary>
            /// May be null, in which case every column is shown as plain, encoded text.
            /// </summary>
            public FieldTypeList[] FieldType;

            /// <summary>
            /// Text written straight into text-align, such as left, right or center.
            /// </summary>
            public string[] Alignment;

            /// <summary>
            /// A bare pixel number such as 120, which becomes width:120px, or "auto" for no width.
            /// </summary>
            public string[] Width;

            /// <summary>
            /// CSS colour for each column's cells and links. For Overdue and OverdueWithDays
            /// columns CreateTable overwrites the entry with red or #333 on every row, which
            /// changes the caller's array.
            /// </summary>
            public string[] TextColor;

            /// <summary>
            /// Extra columns appended after the data columns; null means none.
            /// </summary>
            public AdditionalColumnsCollection[] AdditionalColumns;
        }

        /// <summary>
        /// Link and icon settings. Url, IsPopup, Icons and IconDesc are per column like
        /// ColumnCollection. UrlField, FieldName, UrlFieldForMultiple and FieldNameForMultiple are
        /// single values that apply to every column whose Url entry is empty.
        /// </summary>
        public class UrlCollection
        {
            /// <summary>
            /// Fixed link per column, the same on every row. An empty string falls through to
            /// UrlField and then to UrlFieldForMultiple.
            /// </summary>
            public string[] Url;

            /// <summary>
            /// When null, no link is written at all, and cells get only the icon and the text.
            /// </summary>
            public PopupCollection[] IsPopup;

            /// <summary>
            /// Prefix to which the escaped row value of the FieldName column is appended:
            /// "/Customer/Edit/" with an Id of 42 gives /Customer/Edit/42.
            /// </summary>
            public string UrlField = "";
            
            public string FieldName = "";

            /// <summary>
            /// Template whose ##Column## tokens are replaced with escaped values from the columns
            /// listed in FieldNameForMultiple.
            /// </summary>
            public string UrlFieldForMultiple = "";

            /// <summary>
            /// Comma-separated column names. They are not trimmed, so "Id, Code" looks up a column
            /// named " Code".
            /// </summary>
            public string FieldNameForMultiple = "";

            /// <summary>
            /// Needs an entry for every column; IconList.None means no icon.
            /// </summary>
            public IconList[] Icons;

            /// <summary>
            /// Optional per-column lists of tooltip columns. When null, icons get empty titles.
            /// </summary>
            public TooltipColList[] IconDesc = null;
        }

        /// <summary>
        /// One extra column whose cells show the same Text and Icon on every row. The link comes
        /// from the first non-empty field of Url, UrlField, UrlFieldForMultiple and TextField.
        /// </summary>
        public class AdditionalColumnsCollection
        {
            public string Caption = "";

            /// <summary>
            /// Defaults to None, so there is no icon unless one is set.
            /// </summary>
            public IconList Icon;

            public string Text = "";

            /// <summary>
            /// Names a row column whose value becomes the link target itself, after LinkUrl has
            /// checked it.
            /// </summary>
            public string TextField = "";

            public string Url = "";

            /// <summary>
            /// Defaults to None, the first enum value, so unless set the link is a plain href.
            /// </summary>
            public PopupCollection IsPopup;

            /// <summary>
            /// Used as written in the header style, so it must carry its own unit, unlike
            /// ColumnCollection.Width.
            /// </summary>
            public string Width = "80px";

            /// <summary>
            /// Written straight into the text-align of this column's cells.
            /// </summary>
            public string ColAlign;

            public string[] IconDesc = null;

            public string UrlField = "";

            public string FieldName = "";

            public string UrlFieldForMultiple = "";

            public string FieldNameForMultiple = "";
            
        }

        /// <summary>
        /// Defines the totals row as pairs at the same index. col holds a column index as text, and
        /// value holds the cell content, which is written without encoding.
        /// </summary>
        public class FooterCollection
        {
            public string[] col;

            public string[] value;
        }

        /// <summary>
        /// Column names whose values GetIcon lists in an icon's title.
        /// </summary>
        public class TooltipColList
        {
            public string[] TooltipCol;
        }

        /// <summary>
        /// A link target taken whole from the data keeps a relative address or an http, https,
        /// mailto or tel one; any other scheme, such as javascript:, gives "#".
        /// </summary>
        internal static string LinkUrl(string Url)
        {
            // The pattern takes the text up to the first colon only when no /, ? or # comes before
            // it. So "/a?b=c:d" has no scheme and is kept, while " Java\tScript:x" loses its space
            // and tab, is lowercased to "javascript:" and gives "#".
            string Scheme = Regex.Replace(Regex.Match(Url, "^[^:/?#]*:").Value, "[\\s\\x00-\\x1f]", "").ToLowerInvariant();
            return Scheme == "" || Scheme == "http:" || Scheme == "https:" || Scheme == "mailto:" || Scheme == "tel:" ? Url : "#";
        }

        /// <summary>
        /// Builds the onclick script that opens Url in a new window of the given size. CreateTable
        /// writes the result as an unquoted attribute value, which is why the template has no
        /// spaces and spaces in the URL become %20.
        /// </summary>
        private string GetJavaScriptToolWindow(string Url, string Height, string Width)
        {
            try
            {
                string str = "javascript:window.open('##URL##','_blank','width=##WIDTH##,height=##HEIGHT##,resizable=no,scrollbars=yes,toolbar=no,location=no,directories=no,status=no,menubar=no,copyhistory=no,pointer=yes');";

                // JavaScriptStringEncode keeps the URL inside the single-quoted script string by
                // escaping quotes and backslashes. Spaces are replaced afterwards because a space
                // would end the unquoted onclick value.
                str = str.Replace("##URL##", HttpUtility.JavaScriptStringEncode(Url).Replace(" ", "%20"));
                // Height and Width are inserted as given; every call in this class passes fixed
                // numbers.
                str = str.Replace("##HEIGHT##", Height);
                str = str.Replace("##WIDTH##", Width);
                return str;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the whole table for one page and returns it. sort and order name the current sort
        /// column and direction. Url is the base for header and page links, and SelectTab is
        /// appended to each of them. TotalRows, PageSize and CurrentPage drive the page bar. Every
        /// row of dt is rendered; nothing is sliced here.
        /// </summary>
        public string CreateTable(string TableName, ColumnCollection ColLists, UrlCollection UrlLists, FooterCollection ft, string sort, string order, string Url, string SelectTab, DataTable dt, int TotalRows, int PageSize, int CurrentPage)
        {
            try
            {
                // Clearing first matters because sb is a field reused by every call on this
                // instance.
                sb.Clear();
                sb.Append("<div class='table-responsive log-table'><h3>" + TableName + "</h3>");
                if (ColLists.AdditionalColumns != null)
                {
                    // Int32.Parse of Length.ToString() is just the length, so 5 captions and 2
                    // additional columns give a colCnt of 7.
                    colCnt = Int32.Parse(ColLists.Caption.Length.ToString()) + Int32.Parse(ColLists.AdditionalColumns.Length.ToString());
                }
                else
                {
                    colCnt = Int32.Parse(ColLists.Caption.Length.ToString());
                }

                // Kept in a field for the totals row, which reads it by column index.
                ColAlign = ColLists.Alignment;
                sb.Append("<div class='theme-responsive-table'><table class='table table-bordered table-hover table-striped'>");

                // Table Header
                sb.Append("<thead><tr>");
                // Header cells for the data columns. Caption's length drives every per-column
                // loop, so the other arrays must be at least as long.
                for (int i = 0; i <= ColLists.Caption.Length - 1; i++)
                {
                    string hyperlink = "";
                    // With a base Url, every caption becomes a sort link that resets to page 1.
                    // With Url /list, sort Name and order asc, the Name header links to
                    // /list/Name/desc/1 with an up arrow, and an Age header links to
                    // /list/Age/asc/1.
                    if (!String.IsNullOrEmpty(Url))
                    {
                        // Only the column already sorted on flips direction; the others keep the
                        // current order.
                        if (ColLists.FieldName[i].ToString() == sort)
                        {
                            if (order == "asc")
                            {
                                // The whole link is attribute-encoded because it sits inside a
                                // single-quoted href; the caption text is appended as it is.
                                hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(Url + "/" + ColLists.FieldName[i].ToString() + "/desc/1" + SelectTab) + "'>" + ColLists.Caption[i].ToString() + " <i class='fa-angle-up fa'></i></a>";
                            }
                            else
                            {
                                hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(Url + "/" + ColLists.FieldName[i].ToString() + "/asc/1" + SelectTab) + "'>" + ColLists.Caption[i].ToString() + " <i class='fa-angle-down fa'></i></a>";
                            }
                        }
                        else
                        {
                            hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(Url + "/" + ColLists.FieldName[i].ToString() + "/" + order + "/1" + SelectTab) + "'>" + ColLists.Caption[i].ToString() + "</a>";
                        }
                    }
                    else
                    {
                        hyperlink = ColLists.Caption[i].ToString();
                    }
                    string ThWidth;
                    // "auto" leaves the header with an empty style so the browser sizes the
                    // column; any other entry gets px appended.
                    if (ColLists.Width[i] == "auto")
                        ThWidth = "";
                    else
                        ThWidth = "width:" + ColLists.Width[i] + "px";

                    sb.Append("<th style='" + ThWidth + "'>" + hyperlink + "</th>");
                }

                if (ColLists.AdditionalColumns != null)
                {
                    for (int i = 0; i <= ColLists.AdditionalColumns.Length - 1; i++)
                    {
                        // Widths of additional columns are used as written, unit included.
                        sb.Append("<th style='width:" + ColLists.AdditionalColumns[i].Width + "'>" + ColLists.AdditionalColumns[i].Caption + "</th>");
                    }
                }

                sb.Append("</tr></thead>");
                // Table Header Ends
                // Table Body

                sb.Append("<tbody>");
                // An empty DataTable gives one no-data row and also skips the totals row, which is
                // written only in the else branch.
                if (dt.Rows.Count == 0)
                {
                    ShowNoDataToDisplay();
                }
                else
                {
                    // One tr per DataRow, in table order. Paging here relies on the caller passing
                    // only the current page's rows.
                    for (int j = 0; j <= dt.Rows.Count - 1; j++)
                    {
                        sb.Append("<tr>");

                        // Caption.Count() goes through LINQ but gives the same number as Length.
                        for (int i = 0; i <= ColLists.Caption.Count() - 1; i++)
                        {
                            string celltext = "";

                            // Text Value Show Begin
                            if (ColLists.FieldType != null)
                            {
                                // Each value is taken as text through ToString, so DBNull becomes
                                // an empty string. It is then passed to the formatter chosen by
                                // the column's FieldType. The Overdue types also return a colour
                                // into TextColor[i] through ref.
                                if (ColLists.FieldType[i] == FieldTypeList.SmallDate)
                                    celltext = GetSmallDate(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.CurrencyINR)
                                    celltext = GetCurrencyINR(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.DateTime12)
                                    celltext = GetDateTime12(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.DateTime24)
                                    celltext = GetDateTime24(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.Numeric)
                                    celltext = GetNumber(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.Overdue)
                                    celltext = GetOverdueValue(dt.Rows[j][ColLists.FieldName[i]].ToString(), ref ColLists.TextColor[i]);
                                else if (ColLists.FieldType[i] == FieldTypeList.OverdueWithDays)
                                    celltext = GetOverdueWithDays(dt.Rows[j][ColLists.FieldName[i]].ToString(), ref ColLists.TextColor[i]);
                                else if (ColLists.FieldType[i] == FieldTypeList.LastActivity)
                                    celltext = GetLastActivity(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.Percentage)
                                    celltext = GetPercentageValue(dt.Rows[j][ColLists.FieldName[i]].ToString());
                                else if (ColLists.FieldType[i] == FieldTypeList.HTML)
                                {
                                    // + "" turns the MvcHtmlString back into a plain string with
                                    // the same characters.
                                    celltext = GetHTMLCode(dt.Rows[j][ColLists.FieldName[i]].ToString()) +"";
                                }
                                else
                                    celltext = GetStringValue(dt.Rows[j][ColLists.FieldName[i]].ToString());
                            }
                            else
                                celltext = GetStringValue(dt.Rows[j][ColLists.FieldName[i]].ToString());

                            // Every formatted value except those in HTML columns is HTML-encoded
                            // here, once, so the formatters return plain text.
                            if (ColLists.FieldType == null || ColLists.FieldType[i] != FieldTypeList.HTML)
                                celltext = HttpUtility.HtmlEncode(celltext);
                            // Text Value Show End


                            // Link Show Icon + Link When Url provided
                            string icon = GetIcon(UrlLists.Icons[i],dt.Rows[j],j,UrlLists.IconDesc?[i]);

                            // Read after formatting, so the colour an Overdue column set for this
                            // row is used for both the link and the cell.
                            string textcolor = ColLists.TextColor[i];

                            string cell = "";

                            // The link source is chosen in order: this column's fixed Url, then
                            // the shared UrlField, then the shared UrlFieldForMultiple, and
                            // otherwise no link. Because the last two are single values, setting
                            // one links every column whose Url entry is empty.
                            if (UrlLists.Url[i] != "")
                            {

                                // Url Icon Value Show
                                if (UrlLists.IsPopup != null)
                                {
                                    string hyperlink = "";
                                    // The four popup sizes give an onclick link with no href; None
                                    // gives an ordinary href link.
                                    if (UrlLists.IsPopup[i] == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(UrlLists.Url[i], "300", "500");
                                        // The onclick value is written unquoted and is ended by
                                        // the space before style.
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:"+ textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(UrlLists.Url[i], "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(UrlLists.Url[i], "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(UrlLists.Url[i], "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.None)
                                    {
                                        // The fixed Url is attribute-encoded for the single-quoted
                                        // href and is the same on every row.
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(UrlLists.Url[i]) + "' style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    // The icon sits before the link, so only the text is
                                    // clickable.
                                    cell = icon + "&nbsp;" + hyperlink + celltext + "</a>";
                                }
                                else
                                {
                                    // Without IsPopup the cell gets no link, even though a Url is
                                    // set.
                                    cell = icon + "&nbsp;" + celltext;
                                }
                                // Url Icon Value Show

                            }
                            else if (UrlLists.UrlField != "")
                            {
                                // Url Bind With Anothor Field
                                string hyperlink = "";

                                string url =  UrlLists.UrlField;
                                // The row value is URI-escaped before it is appended, so a value
                                // of "A/B" adds A%2FB and cannot add path segments or query parts.
                                url = UrlLists.UrlField + Uri.EscapeDataString(dt.Rows[j][UrlLists.FieldName].ToString());
                                
                                if (UrlLists.IsPopup != null)
                                {
                                    if (UrlLists.IsPopup[i] == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "300", "500");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.None)
                                    {
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(url) + "' style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    cell = icon + "&nbsp;" + hyperlink + celltext + "</a>";
                                }
                                else
                                {
                                    cell = icon + "&nbsp;" + celltext;
                                }
                                // Url Bind With Anothor Field
                            }
                            else if (UrlLists.UrlFieldForMultiple != "")
                            {
                                // Url Bind With Multiple Field
                                string hyperlink = "";
                                string url = UrlLists.UrlFieldForMultiple;

                                string FieldValue = "";

                                // Names are split on commas without trimming. A name that is not a
                                // column of dt throws, and CreateTable then returns an empty
                                // string.
                                string[] FieldNameList = UrlLists.FieldNameForMultiple.Split(',');

                                for (int k = 0; k <= FieldNameList.Length - 1; k++)
                                {
                                    FieldValue = dt.Rows[j][FieldNameList[k]].ToString();
                                    FieldValue = Uri.EscapeDataString(FieldValue);

                                    // Each ##Name## token is replaced by the escaped value: with
                                    // the template /Item/##Id##/##Code##, an Id of 7 and a Code of
                                    // "A B", the link is /Item/7/A%20B. Tokens with no listed name
                                    // stay as written.
                                    url = url.Replace("##" + FieldNameList[k] + "##", FieldValue);
                                }

                                if (UrlLists.IsPopup != null)
                                {
                                    if (UrlLists.IsPopup[i] == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "300", "500");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    else if (UrlLists.IsPopup[i] == PopupCollection.None)
                                    {
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(url) + "' style='text-decoration:none;color:" + textcolor + ";'>";
                                    }
                                    cell = icon + "&nbsp;" + hyperlink + celltext + "</a>";
                                }
                                else
                                {
                                    cell = icon + "&nbsp;" + celltext;
                                }
                                // Url Bind With Multiple Field
                            }
                            else
                            {
                                // With no link source the cell holds only the icon, a non-breaking
                                // space and the text.
                                cell = icon + "&nbsp;" + celltext;
                            }
                            // Link Show Icon + Link When Url provided

                            sb.Append("<td style='text-align:"+ ColLists.Alignment[i] + ";color:" + textcolor + ";'>" + cell + "</td>");
                        }
                        // Additional columns come after the data columns in every row, in the same
                        // order as their header cells.
                        if (ColLists.AdditionalColumns != null)
                        {
                            string cell = "";
                            for (int i = 0; i <= ColLists.AdditionalColumns.Length - 1; i++)
                            {
                                // Called with the icon alone, so these icons always get an empty
                                // title.
                                string icon = GetIcon(ColLists.AdditionalColumns[i].Icon);

                                // Unlike in data columns, the icon sits inside the link together
                                // with the text here, and the four link sources are tried in the
                                // order Url, UrlField, UrlFieldForMultiple, TextField.
                                if (ColLists.AdditionalColumns[i].Url != "")
                                {
                                    string hyperlink = "";
                                    if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(ColLists.AdditionalColumns[i].Url, "300", "500");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(ColLists.AdditionalColumns[i].Url, "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(ColLists.AdditionalColumns[i].Url, "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(ColLists.AdditionalColumns[i].Url, "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.None)
                                    {
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(ColLists.AdditionalColumns[i].Url) + "' style='text-decoration:none;'>";
                                    }
                                    // Text is written as given and is the same on every row.
                                    cell = hyperlink + icon + "&nbsp;" + ColLists.AdditionalColumns[i].Text + "</a>";
                                }
                                else if (ColLists.AdditionalColumns[i].UrlField != "")
                                {
                                    // Url Bind With Another Field
                                    string hyperlink = "";

                                    string url = ColLists.AdditionalColumns[i].UrlField;
                                    // As for data columns, the row value of this column's
                                    // FieldName is URI-escaped and appended to UrlField.
                                    url = ColLists.AdditionalColumns[i].UrlField + Uri.EscapeDataString(dt.Rows[j][ColLists.AdditionalColumns[i].FieldName].ToString());

                                    if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "300", "500");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.None)
                                    {
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(url) + "' style='text-decoration:none;'>";
                                    }
                                    cell = hyperlink + icon + "&nbsp;" + ColLists.AdditionalColumns[i].Text + "</a>";
                                    // Url Bind With Another Field
                                }
                                else if (ColLists.AdditionalColumns[i].UrlFieldForMultiple != "")
                                {
                                    // Url Bind With Multiple Field
                                    string hyperlink = "";
                                    string url = ColLists.AdditionalColumns[i].UrlFieldForMultiple;

                                    string FieldValue = "";

                                    // Same token replacement as for data columns, but using this
                                    // additional column's own template and names.
                                    string[] FieldNameList = ColLists.AdditionalColumns[i].FieldNameForMultiple.Split(',');

                                    for (int k = 0; k <= FieldNameList.Length - 1; k++)
                                    {
                                        FieldValue = dt.Rows[j][FieldNameList[k]].ToString();
                                        FieldValue = Uri.EscapeDataString(FieldValue);

                                        url = url.Replace("##" + FieldNameList[k] + "##", FieldValue);
                                    }

                                    if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "300", "500");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(url, "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.None)
                                    {
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(url) + "' style='text-decoration:none;'>";
                                    }
                                    cell = hyperlink + icon + "&nbsp;" + ColLists.AdditionalColumns[i].Text + "</a>";
                                    // Url Bind With Multiple Field
                                }
                                else if (ColLists.AdditionalColumns[i].TextField != "")
                                {
                                    // Url Bind With another text field

                                    string hyperlink = "";
                                    // The row's TextField value is the link target itself, so it
                                    // passes through LinkUrl before being used as the href or
                                    // popup target. The variable holds the URL, not display text.
                                    string celltext = LinkUrl(dt.Rows[j][ColLists.AdditionalColumns[i].TextField].ToString());

                                    if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Small)
                                    {
                                        string onclick = GetJavaScriptToolWindow(celltext, "300", "500");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Medium)
                                    {
                                        string onclick = GetJavaScriptToolWindow(celltext, "600", "550");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.Large)
                                    {
                                        string onclick = GetJavaScriptToolWindow(celltext, "700", "900");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.XL)
                                    {
                                        string onclick = GetJavaScriptToolWindow(celltext, "700", "1100");
                                        hyperlink = "<a onclick=" + onclick + " style='text-decoration:none;'>";
                                    }
                                    else if (ColLists.AdditionalColumns[i].IsPopup == PopupCollection.None)
                                    {
                                        hyperlink = "<a href='" + HttpUtility.HtmlAttributeEncode(celltext) + "' style='text-decoration:none;'>";
                                    }
                                    // This branch and the plain one below join the icon and the
                                    // text with an ordinary space rather than &nbsp;.
                                    cell = hyperlink + icon + " " + ColLists.AdditionalColumns[i].Text + "</a>";
                                    // Url Bind With another text field

                                }
                                else
                                {
                                    cell = icon + " " + ColLists.AdditionalColumns[i].Text;
                                }

                                // Alignment comes from the column object, not from
                                // ColLists.Alignment.
                                sb.Append("<td style='text-align:" + ColLists.AdditionalColumns[i].ColAlign + ";'>" + cell + "</td>");
                            }
                        }

                        sb.Append("</tr>");
                    }


                    // One cell for each of the colCnt columns. A cell gets content only when
                    // ft.col names its index, counted from 0 over the data columns first.
                    if (ft != null)
                    {
                        sb.Append("<tr class='sub-nav'>");


                        for (int i = 0; i <= colCnt - 1; i++)
                        {
                            string cellvalue = "";
                            string CellAlignment = "";

                            // Scans every pair; when an index appears twice, the later value wins.
                            // A col entry that is not a number throws, and so does a matched index
                            // past the end of Alignment; either way the whole result is empty.
                            for (int j = 0; j <= ft.col.Length - 1; j++)
                            {
                                if (i == Convert.ToInt32(ft.col[j]))
                                {
                                    cellvalue = ft.value[j];

                                    // Takes that column's entry from ColAlign; cells with no entry
                                    // get an empty text-align.
                                    CellAlignment = ColAlign[Convert.ToUInt32(ft.col[j])];
                                }
                            }

                            // cellvalue is written without encoding.
                            sb.Append("<td style='text-align:" + CellAlignment + ";'>" + cellvalue + "</td>");
                        }
                        sb.Append("</tr>");
                    }
                }
                sb.Append("</tbody>");
                // Table Body End

                // Table Footer
                string build_url = Url + "/" + sort + "/" + order;
                // The page bar needs a nonzero row count. build_url is Url/sort/order, and
                // AddPageBar adds /page plus SelectTab, so page 3 of a list under /list sorted by
                // Name ascending links to /list/Name/asc/3.
                if (TotalRows != 0)
                {
                    // A fixed colspan of 50 is used here rather than colCnt.
                    sb.Append("<tfoot><tr><td colspan='50' class='text-right'>");
                    // Both strings are attribute-encoded here because AddPageBar puts them into
                    // href as they are. Its return value is not used; the bar reaches the output
                    // through sb.
                    AddPageBar(TotalRows, PageSize, CurrentPage, HttpUtility.HtmlAttributeEncode(build_url), HttpUtility.HtmlAttributeEncode(SelectTab));
                    sb.Append("</td></tr></tfoot>");
                }
                // Table Footer End

                sb.Append("</table></div></div>");
                return sb.ToString();
            }
            catch
            {
                // Partial, unclosed markup would break the rest of the page.
                return "";
            }
        }

        /// <summary>
        /// Appends a page list and a "Showing x to y of n entries" line to sb. Url and SelectTab
        /// are used exactly as passed, so callers must encode them first. Returns the text of the
        /// whole builder, not just the bar.
        /// </summary>
        private string AddPageBar(int TotalRows, int PageSize, int CurrentPage, string Url, string SelectTab)
        {
            try
            {
                // Page 0 is treated as the first page.
                if (CurrentPage == 0)
                {
                    CurrentPage = 1;
                }

                int TotalPage = 0;
                // The page count is the ceiling of TotalRows / PageSize: 45 rows at 10 per page
                // give 4.5 against 4, so 5 pages, while 40 rows give 4.0 against 4, so 4 pages. A
                // PageSize of 0 makes the integer division throw before anything is appended, and
                // the catch leaves sb as it was.
                double dbpage = (float)TotalRows / (float)PageSize;
                int intpage = TotalRows / PageSize;

                if ((dbpage - intpage) == 0)
                    TotalPage = intpage;
                if ((dbpage - intpage) != 0)
                    TotalPage = intpage + 1;

                // Pagination Starts
                sb.Append("<ul class='page-bar'>");
                // A single page gives an empty list.
                if ((TotalPage == 1))
                {

                }
                else if ((TotalPage == 2))
                {
                    // With two or three pages every page number is listed, plus Prev, Next, First
                    // and Last links depending on the current page.
                    if ((CurrentPage == 1))
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append(" <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>");
                    }

                    else if ((CurrentPage == 2))
                    {
                        sb.Append(" <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                    }
                }

                else if ((TotalPage == 3))
                {
                    // On page 1 of 3, Next goes to 2 and Last goes to 3. On page 3 there are First
                    // and Prev links but no Next or Last.
                    if ((CurrentPage == 1))
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append("<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>");
                        sb.Append(" <li><a href='" + Url + "/2" + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + TotalPage + SelectTab + "' >Last</a></li> ");
                    }

                    else if ((CurrentPage == 2))
                    {
                        sb.Append("  <li><a href='" + Url + "/1" + SelectTab + "' >Prev</a></li>");
                        sb.Append(" <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li  class='active'><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append("<li><a href='" + Url + "/3" + SelectTab + "' >3</a></li>");
                        sb.Append(" <li><a href='" + Url + "/3" + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + TotalPage + SelectTab + "' >Last</a></li> ");
                    }
                    else if ((CurrentPage == 3))
                    {
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ");
                        sb.Append("  <li ><a href='" + Url + "/2" + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li><a href='" + Url + "/1" + SelectTab + "' >1</a></li>");
                        sb.Append("<li><a href='" + Url + "/2" + SelectTab + "' >2</a></li>");
                        sb.Append(" <li  class='active'><a href='" + Url + "/3" + SelectTab + "'>3</a></li>");
                    }
                }

                else if (TotalPage > 3)
                {
                    // With more than three pages, a window of four page numbers is shown. For 7
                    // pages: page 1 shows 1 to 4 with Next and Last; page 7 shows First, Prev and
                    // 4 to 7; page 6 shows 4 to 7 with Next; page 5 shows 4 to 7 with Next and
                    // Last; page 3 shows 3 to 6.
                    if ((CurrentPage == 1))
                    {
                        sb.Append(" <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + TotalPage + SelectTab + "' >Last</a></li>");
                    }

                    else if ((TotalPage == CurrentPage))
                    {
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li> ");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 3) + SelectTab + "' >" + (CurrentPage - 3) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                    }
                    else if ((TotalPage == CurrentPage + 1))
                    {
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 2) + SelectTab + "' >" + (CurrentPage - 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append(" <li class='active'><a href='" + Url + "/" + (CurrentPage) + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                    }
                    else if ((TotalPage == CurrentPage + 2))
                    {
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li ><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >" + (CurrentPage - 1) + "</a></li>");
                        sb.Append("<li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append(" <li ><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + TotalPage + SelectTab + "' >Last</a></li> ");
                    }
                    else
                    {
                        // Any other page starts the window at the current page, so the page before
                        // it is reachable only through Prev.
                        sb.Append("<li><a href='" + Url + "/1" + SelectTab + "' >First</a></li>");
                        sb.Append("  <li><a href='" + Url + "/" + (CurrentPage - 1) + SelectTab + "' >Prev</a></li>");
                        sb.Append("  <li class='active'><a href='" + Url + "/" + CurrentPage + SelectTab + "' >" + CurrentPage + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >" + (CurrentPage + 1) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 2) + SelectTab + "' >" + (CurrentPage + 2) + "</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + (CurrentPage + 3) + SelectTab + "' >" + (CurrentPage + 3) + "</a></li>");
                        sb.Append(" <li><a href='" + Url + "/" + (CurrentPage + 1) + SelectTab + "' >Next</a></li>");
                        sb.Append("<li><a href='" + Url + "/" + TotalPage + SelectTab + "' >Last</a></li> ");
                    }
                }
                sb.Append("</ul>");

                // The last row shown is capped at TotalRows. With 45 rows at 10 per page, page 5
                // gives "Showing 41 to 45 of 45 entries" and page 2 gives "Showing 11 to 20 of 45
                // entries".
                if ((CurrentPage * PageSize > TotalRows))
                    sb.Append("Showing " + ((CurrentPage - 1) * PageSize + 1) + " to " + (TotalRows) + " of " + TotalRows + " entries");
                else
                    sb.Append("Showing " + ((CurrentPage - 1) * PageSize + 1) + " to " + ((CurrentPage - 1) * PageSize + PageSize) + " of " + TotalRows + " entries");

                // Returns everything in sb, including the table markup written before the bar.
                return sb.ToString();
            }
            catch
            {
                // On an exception, whatever was already appended stays in sb.
                return sb.ToString();
            }
        }
    }
}
