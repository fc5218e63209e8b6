/*
 * Holds a title and a DataSet for a communication request; it has no behaviour.
 */
using System.Data;

namespace WebTheme18.Models
{
    public class Communication18Model
    {
        public class GetCommunicationRqstMdl
        {
            public string Title { get; set; }
            public DataSet Data { get; set; }
        }
    }
}
