/*
 * Holds the request data that Login18 turns into the login box: title and icon, logo, input rows,
 * remember-me field, message text, extra links, submit label and release-notes URL. Strings
 * default to empty, and lists and nested objects start as empty instances, so none is null unless
 * reassigned.
 */
using System.Collections.Generic;
using System.ComponentModel;

public class LoginModel
{
    #region Request Response Models
    #region Request Models

    public class GetLoginRqstMdl
    {
        public string Title { get; set; } = "";
        public string TitleIcon { get; set; } = "";

        public Logo logo = new Logo();

        public List<Input> Inputs = new List<Input>();
        /// <summary>
        /// Its Id names both the checkbox and the hidden false input that Login18 emits.
        /// </summary>
        public IsRemeber isremeber = new IsRemeber();
        public string MsgField { get; set; } = "";
        public List<Link> OtherLinks = new List<Link>();

        public string SubmitBtnName = "";
        public string ReleaseNotesUrl { get; set; } = "";

    }

    public class Logo
    {
        public string url = "";
        public string name = "";
        /// <summary>
        /// Height is a pixel count kept as a string, and the default 40 becomes height:40px in the
        /// logo style.
        /// </summary>
        public string height = "40";
    }

    public class Input
    {
        public string Id = "";
        public string Label = "";
        public string Value = "";
        public Type Type = Type.Text;
        public string maxlength = "";
    }
    public class IsRemeber
    {
        public string Id = "";
        public string Value = "";
    }
    /// <summary>
    /// The Description texts match HTML input types, but Login18 writes the member name by
    /// concatenation instead.
    /// </summary>
    public enum Type
    {
        [Description("text")]
        Text,
        [Description("email")]
        Email,
        [Description("password")]
        Password,
        [Description("number")]
        Number
    }

    public class Link
    {
        public string Url = "";
        public string Label = "";
        public bool IsNewTab = false;
    }
    #endregion
    #endregion
}
