/*
 * Data holder for a request carrying a list of tabs, each with a title, id, active flag and
 * content text.
 */
using System.Collections.Generic;
using System.Web;

public class Tab18Model
{
    public Tab18Model()
    {
    }

    public class GetTabRqstMdl
    {
        public List<Tabs> TabItem = new List<Tabs>();
    }

    public class Tabs
    {
        public string Title = "";
        public string TabId = "";
        public bool IsActive = false;
        public string content = "";
    }
}
