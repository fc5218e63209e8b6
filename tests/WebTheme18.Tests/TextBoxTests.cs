using System;
using Xunit;

namespace WebTheme18.Tests
{
    public class TextBoxTests
    {
        [Fact]
        public void TextBox18RptPutsMaxLengthOnItsInputs()
        {
            string text = TextBox18.GetHTMLForTextBoxRpt("City", TextBox18.Type.Text, "Madurai", "City", false, false, "40").ToString();
            Assert.Contains("<input   id='City' name='City' type='Text' value='Madurai' class='form-control' maxlength='40'  />", text);

            string number = TextBox18.GetHTMLForTextBoxRpt("Qty", TextBox18.Type.Number, "5", "Qty", true, true, "3").ToString();
            Assert.Contains("<input id='Qty' name='Qty' type='hidden' value='5' onkeypress='if (this.value.length == 3) return false; ' />", number);
        }

        [Fact]
        public void iTextboxAutocompleteDateBoxesRenderAsTextDatepickers()
        {
            string today = DateTime.Now.ToString("dd-MMM-yyyy");
            string[] boxes =
            {
                iTextbox.GetTextbox("Due", iTextbox.Type.Date, "", "/lookup", "Due").ToString(),
                iTextbox.GetTextboxRpt("Due", iTextbox.Type.Date, "", "/lookup", "Due").ToString(),
                iTextbox.GetTextboxEdit("Due", iTextbox.Type.Date, "", "/lookup", "Due").ToString()
            };
            Assert.Contains("class=\"form-control inp datepicker\"", boxes[0] + boxes[1]);
            Assert.Contains("class=\"form-control datepicker input-sm width-200 inp margin-right-10\"", boxes[2]);
            foreach (string html in boxes)
            {
                Assert.Contains("data-autocomplete=\"true\" data-sourceurl=\"/lookup\" data-valuetarget=\"Due\" id=\"Due\" name=\"Due\" type=\"text\" value=\"" + today + "\"", html);
            }
        }

        [Fact]
        public void iTextboxDateandTimeDefaultsToNowWithItsMeridian()
        {
            string before = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
            string html = iTextbox.GetTextbox("At", iTextbox.Type.DateandTime, "", "When").ToString();
            string after = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
            Assert.True(html.Contains("value=\"" + before + "\"") || html.Contains("value=\"" + after + "\""), html);
            Assert.Contains("$('#At').datetimepicker({format: 'DD-MMM-YYYY LT'})", html);
        }
    }
}
