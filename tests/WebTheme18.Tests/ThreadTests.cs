/*
 * Checks that Comments18 and Communication18 render the same three-row posts table as a titled
 * thread. Both are expected to encode name and post text, reformat the date to a 12-hour clock,
 * link an attachment for download and print the IP.
 */
using System.Data;
using WebTheme18.Models;
using Xunit;

namespace WebTheme18.Tests
{
    public class ThreadTests
    {
        static DataSet Posts()
        {
            // Columns are untyped strings. The second row has no attachment, and the third has
            // neither an attachment nor a date.
            DataTable t = new DataTable();
            foreach (string c in new[] { "Name", "Date", "Post", "Attachment", "AttachmentUrl", "IP" })
                t.Columns.Add(c);
            t.Rows.Add("Ann <A>", "2026-03-05 14:07:09", "First <b>post</b>", "plan.pdf", "/files/plan.pdf", "10.0.0.1");
            t.Rows.Add("Cy", "2026-03-06 09:01:02", "Second post", null, null, "10.0.0.2");
            t.Rows.Add("Dee", null, "Third post", null, null, "10.0.0.3");
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        [Fact]
        public void CommentsRenderEachRowWithItsDateAttachmentAndIp()
        {
            string html = Views.Text(Comments18.GetHTMLForComments(new Comments18Model.GetCommentsRqstMdl { Title = "Notes", Data = Posts() }));
            Assert.Contains("<th colspan='2'>Notes</th>", html);
            Assert.Contains("<td>Ann &lt;A&gt;</td>", html);
            // The stored 24-hour time is rewritten with a 12-hour clock and meridian, so 14:07:09
            // becomes 02:07:09 PM.
            Assert.Contains("Posted on :05-Mar-2026 02:07:09 PM", html);
            Assert.Contains("First &lt;b&gt;post&lt;/b&gt;</td>", html);
            Assert.Contains("<a href='/files/plan.pdf' download><i class='fa fa-download'></i>&nbsp;&nbsp;plan.pdf</a>", html);
            // A row without an attachment keeps an empty cell before its IP cell.
            Assert.Contains("<td></td>\n<td class='text-right'>IP: 10.0.0.2</td>", html);
            // When the date is missing, the name cell is followed directly by the post cell.
            Assert.Contains("<td>Dee</td>\n<td>Third post</td>", html);
        }

        [Fact]
        public void CommunicationRendersEachRowWithItsDateAttachmentAndIp()
        {
            string html = Views.Text(Communication18.GetHTMLForCommunication(new Communication18Model.GetCommunicationRqstMdl { Title = "Thread", Data = Posts() }));
            Assert.Contains("<th colspan='2'>Thread</th>", html);
            Assert.Contains("Posted on :06-Mar-2026 09:01:02 AM", html);
            Assert.Contains("Second post</td>", html);
            Assert.Contains("First &lt;b&gt;post&lt;/b&gt;</td>", html);
            Assert.Contains("plan.pdf</a></td>", html);
            Assert.Contains("<td></td>\n<td class='text-right'>IP: 10.0.0.2</td>", html);
            Assert.Contains("<td>Dee</td>\n<td>Third post</td>", html);
        }
    }
}
