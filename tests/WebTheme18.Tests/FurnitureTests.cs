/*
 * Covers the page furniture: theme tag blocks, info bars, the login box, page header buttons, site
 * headers, both menu builders, tabs and the notification script. Most tests fill a request model,
 * render it and look for exact fragments. The theme test compares IndexOf positions instead,
 * because it checks the order of tags rather than their markup. Several expectations show how
 * quotes in URLs and titles are escaped before they are placed inside inline script.
 */
using System.Collections.Generic;
using WebTheme18.Models;
using Xunit;

namespace WebTheme18.Tests
{
    public class FurnitureTests
    {
        [Fact]
        public void ThemeTagsLoadJQueryBeforeThePluginsThatNeedIt()
        {
            string common = Common18.LoadTheme().ToString();
            // Bootstrap's script needs jQuery already loaded, and the theme stylesheet must follow
            // Bootstrap's so that its rules win where both set the same property.
            Assert.True(common.IndexOf("jquery-3.3.1.min.js") < common.IndexOf("bootstrap.min.js"));
            Assert.True(common.IndexOf("bootstrap.min.css") < common.IndexOf("theme.css"));

            string portal = iCommon.LoadTheme().ToString();
            // The portal theme uses another jQuery version, and moment must precede
            // bootstrap-datetimepicker, which relies on it.
            Assert.True(portal.IndexOf("jquery-2.1.4.min.js") < portal.IndexOf("main.js"));
            Assert.True(portal.IndexOf("moment.min.js") < portal.IndexOf("bootstrap-datetimepicker.js"));
            Assert.Contains("function addLoadEvent(func) {", portal);
        }

        [Fact]
        public void InfobarsEncodeTheMessageUnderTheirOwnClassAndIcon()
        {
            Assert.Contains("<div class='alert alert-info alert-dismissible'>", Infobar18.GetHTMLForInfo("a").ToString());
            // Each level has its own alert class and icon, success using fa-check-circle, and the
            // message is HTML-encoded.
            Assert.Contains("<i class='fa fa-check-circle'></i><span>Saved &lt;3&gt;</span>", Infobar18.GetHTMLForSuccess("Saved <3>").ToString());
            string warning = Infobar18.GetHTMLForWarning("Low & slow").ToString();
            Assert.Contains("alert-warning", warning);
            Assert.Contains("<span>Low &amp; slow</span>", warning);
            Assert.Contains("alert-danger", Infobar18.GetHTMLForError("x").ToString());
        }

        [Fact]
        public void LoginBoxListsItsInputsLinksAndLogo()
        {
            var model = new LoginModel.GetLoginRqstMdl { Title = "Sign in", TitleIcon = "lock", SubmitBtnName = "Login", ReleaseNotesUrl = "/notes?v='1'" };
            // A height of "32" becomes style='height:32px'.
            model.logo = new LoginModel.Logo { url = "/logo.png", name = "Acme", height = "32" };
            model.Inputs.Add(new LoginModel.Input { Id = "User", Label = "User", Value = "asha", maxlength = "20" });
            model.Inputs.Add(new LoginModel.Input { Id = "Pwd", Label = "Password", Type = LoginModel.Type.Password });
            model.isremeber = new LoginModel.IsRemeber { Id = "Remember", Value = "true" };
            model.OtherLinks.Add(new LoginModel.Link { Url = "/forgot", Label = "Forgot?" });
            model.OtherLinks.Add(new LoginModel.Link { Url = "/help", Label = "Help", IsNewTab = true });

            string html = Views.Text(Login18.GetHTMLForPageHeader(model));

            Assert.Contains("<img src='/logo.png' alt='Acme' style='height:32px' />", html);
            Assert.Contains("<header><i class='fa fa-lock'></i>Sign in</header>", html);
            // An input without a Type renders as type='Text', and every input gets width-150.
            Assert.Contains("<input  id='User' name='User' type='Text' value='asha' class='form-control width-150' maxlength='20' />", html);
            // With no value or maxlength set, both attributes are still written, as empty strings.
            Assert.Contains("<input  id='Pwd' name='Pwd' type='Password' value='' class='form-control width-150' maxlength='' />", html);
            // Links are separated by a pipe padded with &nbsp; on its own line; IsNewTab adds
            // target='_blank'.
            Assert.Contains("</a>\n&nbsp;&nbsp;|&nbsp;&nbsp;\n<a href='/help' target='_blank'>", html);
            // The remember box follows the check box pattern, a hidden "false" after the box, with
            // the fixed text "Remember Me".
            Assert.Contains("type='checkbox' value='true'></input>Remember Me<input id='Remember' name='Remember' type='hidden' value='false'></input>", html);
            Assert.Contains("onclick=\"window.open('/notes?v=\\u00271\\u0027', '_blank', 'height=600,width=550')\"", html);
        }

        [Fact]
        public void PageHeaderWritesEachButtonAndOnlyTheHandlersGiven()
        {
            var model = new PageHeader18Model.GetPageHeaderRqstMdl { Title = "Orders" };
            // Button Text is written as raw markup, so the icon element stays an element and is
            // not encoded.
            model.Buttons.Add(new PageHeader18Model.Button { Text = "<i class='fa fa-save'></i> Save", Name = "cmd", Value = "save", Type = "submit" });
            model.Buttons.Add(new PageHeader18Model.Button { Text = "Print", Name = "print", Value = "p", Type = "button", OnClick = "window.print()" });

            string html = PageHeader18.GetHTMLForPageHeader(model).ToString();

            Assert.Contains("<h5>Orders</h5>", html);
            Assert.Contains("<button class=\"btn btn-primary\" name=\"cmd\" type=\"submit\" value=\"save\"><i class='fa fa-save'></i> Save</button>", html);
            // onclick appears only on the button whose OnClick is set; the Save button has none.
            Assert.Contains("<button class=\"btn btn-primary\" name=\"print\" onclick=\"window.print()\" type=\"button\" value=\"p\">Print</button>", html);
        }

        [Fact]
        public void SiteHeadersListTheirLinksAndIcons()
        {
            // The user text is encoded, and the empty fifth argument leaves out the User Profile
            // link; Change Password opens a 600 by 550 popup.
            string plain = Header18.GetHTMLForHeader("top", "Acme", "Asha <R>", "/help", "", "/logout", "/pwd").ToString();
            Assert.Contains("&nbsp;&nbsp; Asha &lt;R&gt; &nbsp;&nbsp;", plain);
            Assert.Contains("href='/help'><i class='fa fa-question-circle'></i>Help</a>", plain);
            Assert.DoesNotContain("User Profile", plain);
            Assert.Contains("onclick=\"window.open('/pwd', '_blank', 'height=600,width=550')\" href='#'><i class='fa fa-key'></i>Change Password</a>", plain);

            var model = new Header18Model.GetHeaderRqstMdl { ControlId = "top", LogoText = "Acme", LogoLink = "/", LabelText = "Asha", LabelIcon = "user" };
            model.links.Add(new Header18Model.link { Url = "/profile", Text = "Profile", Icon = "user", IsNewTab = true });
            model.links.Add(new Header18Model.link { Url = "/settings", Text = "Settings", Icon = "cog", IsPopup = true });
            // The double quotes in this URL must become \&quot;: the backslash escapes them for
            // the script string, and the entity escapes them for the HTML attribute.
            model.links.Add(new Header18Model.link { Url = "/find?q=\"red\"", Text = "Find", Icon = "search", IsPopup = true });
            model.InfoIcons.Add(new Header18Model.InfoIcon { Icon = "bell", Count = "9+", Content = "<p>New order</p>" });
            string full = Header18.GetHTMLForHeader(model).ToString();
            // The info icon's classes come out as "fa-bell fa", and Count is shown in a span.
            Assert.Contains("<i class='fa-bell fa'></i><span>9+</span>", full);
            Assert.Contains("<a class='dropdown-item' target='_blank' href='/profile'><i class='fa fa-user'></i>Profile</a>", full);
            Assert.Contains("<a class='dropdown-item' href='#' onclick=\"window.open('/settings', '_blank', 'height=600,width=550')\"><i class='fa fa-cog'></i>Settings</a>", full);
            Assert.Contains("onclick=\"window.open('/find?q=\\&quot;red\\&quot;', '_blank', 'height=600,width=550')\"><i class='fa fa-search'></i>Find</a>", full);

            // The older iHeader returns a plain string, and its profile link opens a 500 by 500
            // popup.
            string old = new iHeader().AddHeader("Acme", "Asha", "/logout", "", "/me");
            Assert.Contains("<span class='hidden-xs'> Asha</span>", old);
            Assert.Contains("<li><a onclick=\"window.open('/me', '_blank', 'height=500,width=500')\"><i class='fa fa-user-edit'></i>Profile</a></li><li><a href='/logout'>", old);
            Assert.EndsWith("</li></ul></nav></header>", old);
        }

        [Fact]
        public void Menu18BuildsTheThreeLevelTreeAndSkipsUntitledEntries()
        {
            // The menu has three levels, MenuList to SubMenuList to MenuItem; entries with an
            // empty name or title are to be skipped, as the last two asserts check.
            var item = new MenuModel.SubMenuList { SubMenuTitle = "Orders" };
            item.MultiSubMenuList.Add(new MenuModel.MenuItem { MenuName = "New order", MenuUrl = "/orders/new", IsNewTab = true });
            item.MultiSubMenuList.Add(new MenuModel.MenuItem { MenuName = "Rates", MenuUrl = "/rates", IsPopup = true });
            item.MultiSubMenuList.Add(new MenuModel.MenuItem { MenuName = "", MenuUrl = "/hidden" });
            var reports = new MenuModel.SubMenuList { SubMenuTitle = "Reports", SubMenuTitleLink = "/reports" };
            var sales = new MenuModel.MenuList { MenuTitle = "Sales", MenuIcon = "shopping-cart" };
            sales.SubMenuList.Add(item);
            sales.SubMenuList.Add(reports);
            var model = new MenuModel.GetMenuRqstMdl();
            model.MenuList.Add(sales);
            model.MenuList.Add(new MenuModel.MenuList { MenuTitle = "" });

            string html = Menu18.GetHTMLForMenu(model).ToString();

            Assert.Contains("<a href='#'><i class='fa fa-shopping-cart' title='Sales'></i><span name='menusidename'>Sales</span></a>", html);
            // The submenus' z-index counts down, 2 and then 1 for these two, and a submenu with no
            // SubMenuTitleLink renders its heading as a bare <a>.
            Assert.Contains("<ul style=\"z-index:2\"><li class='submenu-heading'><a>Orders</a></li>", html);
            Assert.Contains("<li><a href='/orders/new' target='_blank'>New order</a></li>", html);
            // IsPopup opens a 675 by 550 window, and IsNewTab uses target='_blank'.
            Assert.Contains("<li><a onclick=\"window.open('/rates','_blank','height=675,width=550')\">Rates</a></li>", html);
            Assert.Contains("<ul style=\"z-index:1\"><li style=\"left: Calc(100% + (160px * 0));\" class='submenu-heading'><a href='/reports'>Reports</a></li>", html);
            Assert.DoesNotContain("/hidden", html);
            // Splitting on the has-sub class and subtracting one counts its occurrences, so the
            // untitled second menu must add none.
            Assert.Equal(1, html.Split(new[] { "class=\"has-sub\"" }, System.StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void iMenuBuildsSingleAndMultiColumnMenus()
        {
            // iMenu builds up state between calls: New starts a menu, AddMainMenu opens a top
            // item, and the later AddMenuItem calls land under the most recent top item.
            iMenu menu = new iMenu();
            menu.New();
            menu.AddMainMenu("Sales", "fa fa-cart");
            menu.AddMenuItem("", "Orders", "", "/orders", 1);
            // The 200 and 400 come out as width=400,height=200, so the height comes before the
            // width in the arguments.
            menu.AddMenuItem("", "Rates", "", "/rates", 1, 1, iMenu.WindowState.Popup, 200, 400);
            menu.AddMainMenu("Reports", "fa fa-chart");
            // With 2 columns, each column is col-md-6, that is 12 divided by 2. In this mode the
            // second string is written as a caption link with an empty href ahead of the item's
            // own link.
            menu.AddMenuItem("Daily", "By day", "", "/daily", 2, 1);
            // This call closes the first column before the second column's item is added;
            // AppendMultipleMenu then closes the last column and the megamenu.
            menu.AppendMultipleMenuWithCaption("By month");
            menu.AddMenuItem("Monthly", "By month", "", "/monthly", 2, 2);
            menu.AppendMultipleMenu();
            string html = menu.GetHtml();

            Assert.StartsWith("<aside id='aside'><nav id='sideNav'><ul class='nav nav-list'> <li><a href='#'><i class='fa fa-cart'></i>", html);
            Assert.Contains("<ul><li><a href='/orders' rel='tab'>Orders</a></li><li><a onclick=javascript:window.open('/rates','_blank','width=400,height=200,", html);
            Assert.Contains("</ul> <li><a href='#'><i class='fa fa-chart'></i>", html);
            Assert.Contains("<ul class='megamenu'><div class='col-md-12'><div class='col-md-6'><ul><li><a href=''>By day</a></li><li><a href='/daily' rel='tab'>Daily</a></li>"
                + "</ul></div><div class='col-md-6'><ul><li><a href=''>By month</a></li><li><a href='/monthly' rel='tab'>Monthly</a></li></ul></div></div></ul></li>", html);
            Assert.EndsWith("<span id='asidebg'></span></aside>", html);
        }

        [Fact]
        public void TabsMarkOnlyTheActiveTabAndPane()
        {
            var model = new Tab18Model.GetTabRqstMdl();
            model.TabItem.Add(new Tab18Model.Tabs { Title = "General", TabId = "gen", IsActive = true, content = "<p>One</p>" });
            model.TabItem.Add(new Tab18Model.Tabs { Title = "Billing", TabId = "bill", content = "<p>Two</p>" });

            string html = Tab18.GetHTMLForTabs(model).ToString();

            // Only the tab with IsActive gets the active class, and aria-selected is the bool's
            // text, "True" or "False".
            Assert.Contains("<a class='nav-item nav-link active' data-toggle='tab' role='tab' id='gen' href='#nav-gen' aria-selected='True' title='General'>General</a>", html);
            Assert.Contains("<a class='nav-item nav-link ' data-toggle='tab' role='tab' id='bill' href='#nav-bill' aria-selected='False' title='Billing'>Billing</a>", html);
            // The active pane adds "show active", while an inactive pane keeps a trailing space in
            // its class.
            Assert.Contains("<div aria-labelledby=\"gen\" class=\"tab-pane fade form-block show active\" id=\"nav-gen\" role=\"tabpanel\"><p>One</p></div>", html);
            Assert.Contains("<div aria-labelledby=\"bill\" class=\"tab-pane fade form-block \" id=\"nav-bill\" role=\"tabpanel\"><p>Two</p></div>", html);
        }

        [Fact]
        public void NotificationScriptPollsTheUrlAndShowsTheTitle()
        {
            string html = Notification18.LoadNotification("New 'order'", "/bell.png", "/notify/poll").ToString();
            Assert.Contains("url: '/notify/poll', datatype: 'json',", html);
            // The URL is polled on a 50000 ms timer, that is every 50 seconds.
            Assert.Contains("}, 50000);", html);
            Assert.Contains("body: options1, icon: '/bell.png' };", html);
            Assert.Contains("new Notification('New \\u0027order\\u0027', options);", html);
        }
    }
}
