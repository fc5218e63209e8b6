/*
 * Request shape for a page header: a control id, logo text and link, a label with its icon, a list
 * of navigation links and a list of info icons. Each link can be flagged to open in a new tab or
 * as a popup, and each info icon has a count, an icon and content text. Strings default to empty
 * and both lists start empty, so they are never null unless reassigned.
 */
using System.Collections.Generic;

public class Header18Model
{
    #region Request Response Models
    #region Request Models

    public class GetHeaderRqstMdl
    {
        public string ControlId { get; set; } = "";
        public string LogoText { get; set; } = "";
        public string LogoLink { get; set; } = "";
        public string LabelText { get; set; } = "";
        public string LabelIcon { get; set; } = "";
        public List<link> links = new List<link>();
        public List<InfoIcon> InfoIcons = new List<InfoIcon>();

    }

    public class link
    {
        public string Url = "";
        public string Text = "";
        public string Icon = "";
        public bool IsNewTab = false;
        public bool IsPopup = false;
    }

    public class InfoIcon
    {
        public string Count = "";
        public string Icon = "";
        public string Content = "";
    }

    #endregion
    #endregion
}
