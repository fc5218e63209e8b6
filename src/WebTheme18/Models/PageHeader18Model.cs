/*
 * Carries a page header's title and its buttons; the list and each button's text, name, value,
 * type and click-handler strings start non-null, as empty values.
 */
using System.Collections.Generic;

namespace WebTheme18.Models
{
    public class PageHeader18Model
    {
        public class GetPageHeaderRqstMdl
        {
            public string Title { get; set; }
            public List<Button> Buttons = new List<Button>();
        }
        public class Button
        {
            public string Text = "";
            public string Name = "";
            public string Value = "";
            public string Type = "";
            public string OnClick = "";
        }
    }
}
