/*
 * Carries a comments request: a title plus a DataSet holding the comment data.
 */
using System.Web;
using System.Data;

public class Comments18Model
{
    public Comments18Model()
    {
    }
    public class GetCommentsRqstMdl
    {
        public string Title { get; set; }
        public DataSet Data { get; set; }
    }
}
