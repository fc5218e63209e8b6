/*
 * Request shape for a label grid: a list of groups, each holding a list of label strings, and both
 * lists start empty.
 */
using System.Collections.Generic;

public class LabelGrid18Model
{
    #region Request Response Models
    #region Request Models

    public class GetLabelGridRqstMdl
    {
        public List<LabelGroupMdl> LabelGroup = new List<LabelGroupMdl>();
    }
    public class LabelGroupMdl
    {
        public List<string> LabelList = new List<string>();

    }

    #endregion
    #endregion
}
