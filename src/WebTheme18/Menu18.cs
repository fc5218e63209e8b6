/*
 * Turns a three-level menu model into an HTML navigation tree: a div with id cssmenu holding a ul
 * whose first item is a toggle link calling NavFun(). Each top-level entry with a title becomes a
 * has-sub li holding its link and one nested ul per titled submenu. Each of those lists a heading
 * and then its named leaf links. Model values are HTML-encoded before joining, because
 * TagBuilder.InnerHtml takes strings as they are. Any exception, such as a null list, discards the
 * whole menu and returns empty HTML.
 */
using System.Text;
using System.Web.Mvc;
using System.Web;
using static MenuModel;

namespace WebTheme18
{
    public class Menu18
    {
        public static MvcHtmlString GetHTMLForMenu(GetMenuRqstMdl getMenuRqstMdl)
        {
            try
            {
                TagBuilder tagDIV = new TagBuilder("div");
                tagDIV.Attributes.Add("id", "cssmenu");
                TagBuilder tagUL = new TagBuilder("ul");
                // One TagBuilder serves every top-level item. Its InnerHtml is replaced on each
                // pass and its markup is copied out as a string straight away, so later items
                // never change earlier ones.
                TagBuilder tagLIMainParent = new TagBuilder("li");
                tagLIMainParent.Attributes.Add("class", "has-sub");
                StringBuilder innerHTMLMainParent = new StringBuilder();

                innerHTMLMainParent.AppendLine("<li><a href='javascript:void(0)' onclick='NavFun()'><i class='fa fa-bars'></i></a></li>");
                //Loop for Level 0
                for (int i = 0; i <= getMenuRqstMdl.MenuList.Count - 1; i++)
                {
                    // Entries with an empty title are skipped along with their submenus, and an
                    // empty link gives href '#'.
                    if (getMenuRqstMdl.MenuList[i].MenuTitle != "")
                    {
                        StringBuilder innerHTMLParent = new StringBuilder();
                        if (getMenuRqstMdl.MenuList[i].MenuLink != "")
                            innerHTMLParent.AppendLine("<a href='" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuLink) + "'><i class='fa fa-" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuIcon) + "' title='" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuTitle) + "'></i><span name='menusidename'>" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuTitle) + "</span></a>");
                        else
                            innerHTMLParent.AppendLine("<a href='#'><i class='fa fa-" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuIcon) + "' title='" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuTitle) + "'></i><span name='menusidename'>" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].MenuTitle) + "</span></a>");

                        for (int j = 0; j <= getMenuRqstMdl.MenuList[i].SubMenuList.Count - 1; j++)
                        {
                            // A submenu with an empty title is dropped together with all its leaf
                            // items.
                            if (getMenuRqstMdl.MenuList[i].SubMenuList[j].SubMenuTitle != "")
                            {
                                string leftposition = "";
                                //Loop for Level 1
                                TagBuilder tagULParentChild = new TagBuilder("ul");
                                // Earlier submenus stack above later ones: with three submenus,
                                // z-index runs 3, 2, 1 for j = 0, 1, 2.
                                tagULParentChild.Attributes.Add("style", "z-index:" + (getMenuRqstMdl.MenuList[i].SubMenuList.Count - j));
                                StringBuilder innerHTMLParentChild = new StringBuilder();
                                // The first submenu keeps its CSS position and each later one is
                                // shifted right: j = 1 gives calc(100% + 160px * 0), and j = 2
                                // gives calc(100% + 160px * 1). The same style goes on the heading
                                // and on every leaf li of that submenu.
                                if (j != 0)
                                    leftposition = " style=\"left: Calc(100% + (160px * " + (j - 1) + "));\"";

                                if (getMenuRqstMdl.MenuList[i].SubMenuList[j].SubMenuTitleLink != "")
                                    innerHTMLParentChild.AppendLine("<li" + leftposition + " class='submenu-heading'><a href='" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].SubMenuTitleLink) + "'>" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].SubMenuTitle) + "</a></li>");
                                else
                                    innerHTMLParentChild.AppendLine("<li" + leftposition + " class='submenu-heading'><a>" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].SubMenuTitle) + "</a></li>");


                                for (int k = 0; k <= getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList.Count - 1; k++)
                                {
                                    //Loop for Level 2
                                    if (getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].MenuName != "")
                                    {
                                        if (getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].IsPopup)
                                        {
                                            // The URL sits in a JavaScript string inside an HTML
                                            // attribute. It is therefore JavaScript-encoded first
                                            // and HTML-encoded second, because the browser decodes
                                            // the attribute before it runs the script.
                                            innerHTMLParentChild.AppendLine("<li" + leftposition + "><a onclick=\"window.open('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].MenuUrl)) + "','_blank','height=675,width=550')\">" + HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].MenuName) + "</a></li>");
                                        }
                                        else
                                        {
                                            string newtabstring = "";
                                            // Plain links open in the same tab unless IsNewTab
                                            // adds target='_blank'.
                                            if (getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].IsNewTab)
                                                newtabstring = "target='_blank'";
                                            innerHTMLParentChild.AppendLine("<li" + leftposition + "><a href='" +
                                            HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].MenuUrl) + "' " + newtabstring + ">" +
                                            HttpUtility.HtmlEncode(getMenuRqstMdl.MenuList[i].SubMenuList[j].MultiSubMenuList[k].MenuName) + "</a></li>");

                                        }
                                    }
                                }


                                tagULParentChild.InnerHtml = innerHTMLParentChild.ToString();
                                innerHTMLParent.AppendLine(tagULParentChild.ToString());
                            }
                        }

                        tagLIMainParent.InnerHtml = innerHTMLParent.ToString();
                        innerHTMLMainParent.AppendLine(tagLIMainParent.ToString());

                    }
                }
                // After the loops the items are wrapped in the ul and then the div, with the
                // toggle item always first.
                tagUL.InnerHtml = innerHTMLMainParent.ToString();
                tagDIV.InnerHtml = tagUL.ToString();

                return new MvcHtmlString(tagDIV.ToString());
            }
            catch { return new MvcHtmlString(""); }
        }

    }
}
