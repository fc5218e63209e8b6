/*
 * Request shape for a radio group: control id, label and its length, required and postback flags,
 * and a list of radio items. Each item has an id, text, value, and read-only and active flags.
 */
using System.Collections.Generic;

public class Radio18Model
{
    #region Request Response Models
    #region Request Models

    public class GetRadioRqstMdl
    {
        /// <summary>
        /// These three properties have no initializer and start null, unlike the item list, which
        /// starts empty.
        /// </summary>
        public string ControlID { get; set; }
        public string InputLabel { get; set; }
        public string InputLabelLength { get; set; }
        public bool IsRequired = false;
        public bool IsPostBack = false;
        public List<Radio> InputItem = new List<Radio>();
    }

    public class Radio
    {
        public string ID = "";
        public string Text = "";
        public string Value = "";
        public bool IsReadOnly = false;
        public bool IsActive = false;
    }

    #endregion
    #endregion
}
