/*
 * Assembles a side navigation menu as one growing HTML string in the instance's StringBuilder,
 * which every method shares. Callers start with New, add each main menu with AddMainMenu followed
 * by its items, and finish with GetHtml, which closes the remaining open tags. Items in column
 * layout 2 or 3 become a megamenu split into side-by-side columns. AppendMultipleMenuWithCaption
 * starts each further column and AppendMultipleMenu closes the whole megamenu. Rather than keeping
 * separate state, the steps read the last few characters written to decide which tags still need
 * closing, and every public method returns the full markup so far.
 */
using System;
using System.Linq;
using System.Text;

namespace WebTheme18
{
    public class iMenu
    {
        /// <summary>
        /// Any value other than None makes the item open its Url through window.open in a sized
        /// "_blank" window. Popup and NewTab produce identical markup.
        /// </summary>
        public enum WindowState
        {
            None,
            Popup,
            NewTab
        }

        /// <summary>
        /// Only New replaces this builder, so calling New discards any unfinished menu on this
        /// instance.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        public string New()
        {
            try
            {
                // The outer list stays open here. Its class ending "list'>" is what AddMainMenu
                // recognises as meaning no main menu has been added yet.
                sb = new StringBuilder();
                sb.Append("<aside id='aside'>");
                sb.Append("<nav id='sideNav'>");
                sb.Append("<ul class='nav nav-list'>");
                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        public string AddMainMenu(string Caption, string Icon)
        {
            try
            {
                // Verify last text is <ul>
                string sLastChar = sb.ToString().Substring(sb.ToString().Length - 5);
                // Three endings are told apart. "ist'>" right after New means there is nothing to
                // close. The "lists" marker left by AppendMultipleMenu is stripped, keeping the
                // megamenu's closing "</li>". Any other ending except "</ul>" means the previous
                // main menu's item list is still open, so it gets closed. With fewer than five
                // characters in the builder, Substring throws and the catch returns the markup
                // unchanged.
                if (sLastChar == "ist'>")
                {
                    // No need to close TAG
                }
                else if (sLastChar == "lists")
                {
                    sb.Length -= 5;
                }
                else if (sLastChar != "</ul>") // Check Last Character is </ul> or not
                {
                    sb.Append("</ul>");
                }

                // Icon and Caption are inserted unencoded. The trailing "<ul>" is left open for
                // items, and that exact ending is what the megamenu builders test for.
                sb.Append(" <li><a href='#'><i class='" + Icon + "'></i>");
                sb.Append("<span><strong style='color:white;'>" + Caption + "</strong></span> </a>");
                sb.Append("<ul>");
                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        public string AddMenuItem(string SubMenu, string Caption, string Icon, string Url, int Column, int SubColumn = 1, WindowState Popup = WindowState.None, int Height = 300, int Width = 300)
        {
            try
            {
                // Column picks the layout: 1 gives a plain list item, 2 and 3 hand off to the two-
                // and three-column megamenu builders, and any other value adds nothing.
                if (Column == 1)
                {
                    if (Popup != WindowState.None)
                    {
                        string js = GetJavaScriptToolWindow(Url, Height, Width);
                        sb.Append("<li><a onclick=" + js + ">" + Caption + "</a></li>");
                    }
                    else
                        sb.Append("<li><a href='" + Url + "' rel='tab'>" + Caption + "</a></li>");
                }
                else if (Column == 2)
                {
                    AddMenuItemAsDouble(SubMenu, Caption, Icon, Url, Column, SubColumn, Popup, Height, Width);
                }
                else if (Column == 3)
                    AddMenuItemAsTriple(SubMenu, Caption, Icon, Url, Column, SubColumn, Popup, Height, Width);

                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        /// <summary>
        /// For example, right after AddMainMenu, AddMenuItem("Daily", "Reports", icon, "/r/d", 2)
        /// writes "&lt;ul class='megamenu'&gt;&lt;div class='col-md-12'&gt;&lt;div
        /// class='col-md-6'&gt;&lt;ul&gt;". It then writes a "Reports" heading item and the Daily
        /// link.
        /// </summary>
        private string AddMenuItemAsDouble(string SubMenu, string Caption, string Icon, string Url, int Column, int SubColumn = 1, WindowState Popup = WindowState.None, int Height = 300, int Width = 300)
        {
            try
            {
                if (Column == 1)
                {
                    if (Popup != WindowState.None)
                    {
                        string js = GetJavaScriptToolWindow(Url, Height, Width);
                        sb.Append("<li><a onclick=" + js + ">" + Caption + "</a></li>");
                    }
                    else
                    {
                        sb.Append("<li><a href='" + Url + "' rel='tab'>" + Caption + "</a></li>");
                    }
                }
                else
                {
                    // Verify last text is <ul>
                    string sLastChar = sb.ToString().Substring(sb.ToString().Length - 4);
                    // Check Sub Column
                    if (SubColumn == 1)
                    {
                        // Only the first SubColumn 1 item after AddMainMenu finds the bare "<ul>".
                        // That item cuts off the '>', reopens the tag with the megamenu class, and
                        // opens the grid divs, the first column's list and a Caption heading.
                        // Later SubColumn 1 items skip this and only append their link.
                        if (sLastChar == "<ul>")
                        {
                            sb.Length -= 1;
                            sb.Append(" class='megamenu'>");
                            sb.Append("<div class='col-md-12'>");
                            sb.Append("<div class='col-md-6'>");
                            sb.Append("<ul>");
                            sb.Append("<li><a href=''>" + Caption + "</a></li>");
                        }
                        if (Popup != WindowState.None)
                        {
                            string js = GetJavaScriptToolWindow(Url, Height, Width);
                            sb.Append("<li><a onclick=" + js + ">" + SubMenu + "</a></li>");
                        }
                        else
                        {
                            // A non-popup call with an empty SubMenu adds no link, so it only
                            // opens the megamenu with its heading. Popup items are written
                            // whatever SubMenu holds.
                            if (!string.IsNullOrEmpty(SubMenu))
                                sb.Append("<li><a href='" + Url + "' rel='tab'>" + SubMenu + "</a></li>");
                        }
                    }
                    else if (SubColumn == 2)
                    {
                        // No tag checks happen here, so the link lands in whichever column list is
                        // open. Before any AppendMultipleMenuWithCaption call, that is the first
                        // column.
                        if (Popup != WindowState.None)
                        {
                            string js = GetJavaScriptToolWindow(Url, Height, Width);
                            sb.Append("<li><a onclick=" + js + ">" + SubMenu + "</a></li>");
                        }
                        else
                            sb.Append("<li><a href='" + Url + "' rel='tab'>" + SubMenu + "</a></li>");
                    }
                }

                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        /// <summary>
        /// Follows the same flow as AddMenuItemAsDouble but uses "col-md-4" columns. SubColumn 2
        /// and 3 are handled alike, each going into the column opened most recently.
        /// </summary>
        private string AddMenuItemAsTriple(string SubMenu, string Caption, string Icon, string Url, int Column, int SubColumn = 1, WindowState Popup = WindowState.None, int Height = 300, int Width = 300)
        {
            try
            {
                if (Column == 1)
                {
                    if (Popup != WindowState.None)
                    {
                        string js = GetJavaScriptToolWindow(Url, Height, Width);
                        sb.Append("<li><a onclick=" + js + ">" + Caption + "</a></li>");
                    }
                    else
                    {
                        sb.Append("<li><a href='" + Url + "' rel='tab'>" + Caption + "</a></li>");
                    }
                }
                else
                {
                    // Verify last text is <ul>
                    string sLastChar = sb.ToString().Substring(sb.ToString().Length - 4);
                    // Check Sub Column
                    if (SubColumn == 1)
                    {
                        if (sLastChar == "<ul>")
                        {
                            sb.Length -= 1;
                            sb.Append(" class='megamenu'>");
                            sb.Append("<div class='col-md-12'>");
                            sb.Append("<div class='col-md-4'>");
                            sb.Append("<ul>");
                            sb.Append("<li><a href=''>" + Caption + "</a></li>");
                        }
                        if (Popup != WindowState.None)
                        {
                            string js = GetJavaScriptToolWindow(Url, Height, Width);
                            sb.Append("<li><a onclick=" + js + ">" + SubMenu + "</a></li>");
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(SubMenu))
                                sb.Append("<li><a href='" + Url + "' rel='tab'>" + SubMenu + "</a></li>");
                        }
                    }
                    else if (SubColumn == 2 || SubColumn == 3)
                    {
                        if (Popup != WindowState.None)
                        {
                            string js = GetJavaScriptToolWindow(Url, Height, Width);
                            sb.Append("<li><a onclick=" + js + ">" + SubMenu + "</a></li>");
                        }
                        else
                            sb.Append("<li><a href='" + Url + "' rel='tab'>" + SubMenu + "</a></li>");
                    }
                }

                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        public string AppendMultipleMenuWithCaption(string Caption, int TotalColumn = 2)
        {
            try
            {
                // A TotalColumn of 3 gives "col-md-4", and any other value gives "col-md-6".
                // Passing the same count as the items' Column keeps the new column the same width
                // as the first.
                string x = "6";
                if (TotalColumn == 3)
                    x = "4";

                // Closes the current column's list and div, then opens the next column inside the
                // same megamenu, starting with a Caption heading.
                sb.Append("</ul></div><div class='col-md-" + x + "'><ul><li><a href=''>" + Caption + "</a></li>");
                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        public string AppendMultipleMenu()
        {
            try
            {
                // Closes the column list, the column div, the col-md-12 div, the megamenu list and
                // the main menu's item. It then appends the five-character marker "lists", which
                // is not HTML. Only AddMainMenu and GetHtml strip that marker, so one of them has
                // to come next.
                sb.Append("</ul></div></div></ul></li>lists");
                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        public string GetHtml()
        {
            try
            {
                // Check Last Character is </ul> or not
                string sLastChar = sb.ToString().Substring(sb.ToString().Length - 5);
                // After a megamenu the marker and the "</li>" before it are removed, since that
                // markup is already closed and "</li>" is written again below.
                if (sLastChar == "lists")
                    sb.Length -= 10;
                else if (sLastChar != "</ul>")
                    sb.Append("</ul>");
                // Closes the last main menu item, then the outer list, nav and aside opened by
                // New. On an instance where New never ran, the Substring above throws and the
                // catch returns the empty builder.
                sb.Append("</li>");
                sb.Append("</ul>");
                sb.Append("</nav>");
                sb.Append("<span id='asidebg'></span>");
                sb.Append("</aside>");
                return sb.ToString();
            }
            catch { return sb.ToString(); }
        }

        private string GetJavaScriptToolWindow(string Url, int Height, int Width)
        {
            try
            {
                // Placeholders are replaced by name, so GetJavaScriptToolWindow(url, 400, 600)
                // yields "width=600,height=400". Url is inserted unencoded between single quotes.
                string js = "javascript:window.open('##URL##','_blank','width=##WIDTH##,height=##HEIGHT##,resizable=no,scrollbars=yes,toolbar=no,location=no,directories=no,status=no,menubar=no,copyhistory=no,pointer=yes');";
                js = js.Replace("##URL##", Url);
                js = js.Replace("##HEIGHT##", Height.ToString());
                js = js.Replace("##WIDTH##", Width.ToString());
                return js;
            }
            catch { return ""; }
        }
    }
}
