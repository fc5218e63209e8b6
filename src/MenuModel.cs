/*
 * Describes a three-level menu. The request holds top-level entries with an icon, link and title.
 * Each entry holds submenus with a title and link, and each submenu holds items with a name, URL
 * and popup or new-tab flags. Every list starts empty.
 */
using System.Collections.Generic;
using System.Web;

public class MenuModel
{
    #region Request Response Models
    #region Request Models

    public class GetMenuRqstMdl
    {

        public string ControlId { get; set; } = "";
        public List<MenuList> MenuList = new List<MenuList>();

    }
    public class MenuList
    {
        public string MenuIcon = "";
        public string MenuLink = "";
        public string MenuTitle = "";
        public List<SubMenuList> SubMenuList = new List<SubMenuList>();
    }
    public class SubMenuList
    {
        public string SubMenuTitle = "";
        public string SubMenuTitleLink = "";
        public List<MenuItem> MultiSubMenuList = new List<MenuItem>();
    }

    public class MenuItem
    {
        public string MenuName = "";
        public string MenuUrl = "";
        public bool IsPopup = false;
        public bool IsNewTab = false;
    }

    #endregion
    #endregion
}
