/*
 * Exposes a static helper that forwards text-area settings to Modules.TextArea18Module and turns
 * any exception into empty markup.
 */
using System.Web.Mvc;

namespace WebTheme18
{
    public class TextArea18
    {
        /// <summary>
        /// Width steps passed through unchanged for both the box and its label.
        /// </summary>
        public enum Width
        {
            L1, L2, L3, L4, L5
        }

        public static MvcHtmlString GetHTMLForTextArea(string ControlId, string Value, string LabelText, bool IsRequired = false, bool IsReadOnly = false, int Rows = 4, Width BoxWidth = Width.L2, Width LabelWidth = Width.L2, string MaxLength = "250")
        {
            try
            {
                return Modules.TextArea18Module.GetHTMLForTextArea(ControlId, Value, LabelText, IsRequired, IsReadOnly, Rows, BoxWidth, LabelWidth, MaxLength);


            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
    }
}
