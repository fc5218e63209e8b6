/*
 * Renders the theme's text boxes, text areas and label grid through TextBox18, iTextbox,
 * TextArea18, iTextarea and LabelGrid18, and checks the markup by substring, or in one case
 * exactly. Date kinds are compared against DateTime.Now formatted the same way, because an empty
 * value makes them default to the current date or time. Several cases pair a read-only or disabled
 * field with a hidden input of the same name and value, and check that the hidden copy is absent
 * when that flag is off. Views.Text is used wherever the markup holds line ends, so that "\n" can
 * be matched.
 */
using System;
using Xunit;

namespace WebTheme18.Tests
{
    public class TextBoxTests
    {
        [Fact]
        public void TextBox18RptPutsMaxLengthOnItsInputs()
        {
            // The last argument becomes the maxlength attribute. The two false flags leave the
            // input editable with no hidden copy.
            string text = TextBox18.GetHTMLForTextBoxRpt("City", TextBox18.Type.Text, "Madurai", "City", false, false, "40").ToString();
            Assert.Contains("<input   id='City' name='City' type='Text' value='Madurai' class='form-control' maxlength='40'  />", text);

            // With both flags true, the visible Number input is readonly and has no name, while
            // the hidden input carries the name and value. The limit of 3 appears as a keypress
            // check rather than as maxlength.
            string number = TextBox18.GetHTMLForTextBoxRpt("Qty", TextBox18.Type.Number, "5", "Qty", true, true, "3").ToString();
            Assert.Contains("<input   id='Qty' type='Number' value='5' class='form-control' readonly  /><input id='Qty' name='Qty' type='hidden' value='5' onkeypress='if (this.value.length == 3) return false; ' />", number);
        }

        [Fact]
        public void iTextboxAutocompleteDateBoxesRenderAsTextDatepickers()
        {
            // Empty values default to today, so the expected value is built from the clock in the
            // same dd-MMM-yyyy format.
            string today = DateTime.Now.ToString("dd-MMM-yyyy");
            string[] boxes =
            {
                iTextbox.GetTextbox("Due", iTextbox.Type.Date, "", "/lookup", "Due").ToString(),
                iTextbox.GetTextboxRpt("Due", iTextbox.Type.Date, "", "/lookup", "Due").ToString(),
                iTextbox.GetTextboxEdit("Due", iTextbox.Type.Date, "", "/lookup", "Due").ToString()
            };
            // The plain and report builders share one class list, checked on their concatenation,
            // while the edit builder gets a longer one.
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
            // Reading the clock before and after the call lets the test pass if the minute changes
            // during rendering. The tt format makes the expected value carry AM or PM.
            string before = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
            string html = iTextbox.GetTextbox("At", iTextbox.Type.DateandTime, "", "When").ToString();
            string after = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
            Assert.True(html.Contains("value=\"" + before + "\"") || html.Contains("value=\"" + after + "\""), html);
            Assert.Contains("$('#At').datetimepicker({format: 'DD-MMM-YYYY LT'})", html);
        }

        [Fact]
        public void TextBox18WritesTheKindsInputWithItsLimitsAndPicker()
        {
            // The "10" caps the main input through a keypress check, and "91" fills a separate
            // _Code input beside it. With these arguments the code input is width-150 and the
            // number input width-200.
            string mobile = TextBox18.GetHTMLForTextBox("Mob", TextBox18.Type.MobileNumber, "98400", "Mobile", false, false, TextBox18.Length.L3, TextBox18.Length.L2, "10", "91").ToString();
            Assert.Contains("<input style='max-width:80px;' id='Mob_Code' name='Mob_Code' type='number' value='91' class='form-control width-150'>&nbsp;&nbsp;"
                + "<input  id='Mob' name='Mob' type='Number' value='98400' class='form-control width-200' onkeypress='if (this.value.length == 10) return false; '  />", mobile);

            string today = DateTime.Now.ToString("dd-MMM-yyyy");
            // A disabled future date puts today's value in both its visible and hidden inputs,
            // with the hidden one taking the default maxlength of 250. Its picker starts at the
            // current date.
            string due = TextBox18.GetHTMLForTextBox("Due", TextBox18.Type.FutureDate, "", "Due", true, true).ToString();
            Assert.Contains("<input  id='Due' name='Due' type='Text' value='" + today + "' class='form-control width-150' disabled  /><input id='Due' name='Due' type='hidden' value='" + today + "' maxlength='250' />", due);
            Assert.Contains("$('#Due').datetimepicker({ startDate: new Date(), format: 'dd-M-yyyy'", due);

            // Price inputs add a digits-and-separators pattern on top of the default maxlength of
            // 250.
            Assert.Contains("value='12.5' class='form-control width-150' maxlength='250' pattern=\"[0-9-_.]{1,200}\"", TextBox18.GetHTMLForTextBox("Amt", TextBox18.Type.Price, "12.5", "Amount").ToString());
            // The icon variant appends a button whose id is the input id plus _btn and whose icon
            // class is fa- plus the icon name.
            Assert.Contains("type='Email' value='a@b.c' class='form-control width-150' maxlength='250'  /><button id='Mail_btn' class='textbox-btn'><i class='fa fa-envelope'></i></button>",
                TextBox18.GetHTMLForTextBoxwithIcon("Mail", TextBox18.Type.Email, "a@b.c", "Mail", "envelope").ToString());
        }

        [Fact]
        public void AutoFillBoxesPostTheTypedTermToTheirUrl()
        {
            // Both builders name the keyup function after the id and post the typed term under a
            // key equal to the id.
            foreach (string html in new[] { TextBox18.GetHTMLForAutoFillBox("Cust", "As", "Customer", "/cust/find").ToString(), TextBox18.GetHTMLForAutoFillBoxRpt("Cust", "As", "Customer", "/cust/find").ToString() })
            {
                Assert.Contains("<input onkeyup=\"CustMyFunction()\"  id='Cust' name='Cust' type='text' value='As'", html);
                Assert.Contains("url:'/cust/find',", html);
                Assert.Contains("data: { Cust: request.term },", html);
                // Each output carries a loader that writes a jQuery script tag only when
                // window.jQuery is missing.
                Assert.Contains("<script>window.jQuery || document.write(\"<script src='https://code.jquery.com/jquery-1.12.4.js'><\\/script>\");</script>", html);
            }
        }

        [Fact]
        public void iTextboxLayoutsCarryTheValueAndTheirWidths()
        {
            // L1 gives the label width-100 and L3 gives the field width-200. The required flag
            // adds the red asterisk, and the read-only flag disables the field and adds a hidden
            // copy after a line break.
            Assert.Contains("<label class=\"width-100 pull-left control-label\">Qty <span style='color:red;'>*</span></label><div class=\"width-200 pull-left\"><input class=\"form-control inp\" disabled=\"\" id=\"Qty\" name=\"Qty\" type=\"Number\" value=\"5\"></input>\n<input id=\"Qty\" name=\"Qty\" type=\"hidden\" value=\"5\" />",
                Views.Text(iTextbox.GetTextbox("Qty", iTextbox.Type.Number, "5", "Qty", true, true, iTextbox.Length.L3, iTextbox.Length.L1)));
            // With the sixth argument false, the same box has no hidden copy.
            Assert.DoesNotContain("hidden", iTextbox.GetTextbox("Qty", iTextbox.Type.Number, "5", "Qty", true, false, iTextbox.Length.L3, iTextbox.Length.L1).ToString());
            Assert.Contains("<label class=\"filter-col\" style=\"margin-right:0;\">Qty: </label><input class=\"form-control input-sm\" id=\"Qty\" name=\"Qty\" type=\"Number\" value=\"5\">",
                iTextbox.GetTextboxRpt("Qty", iTextbox.Type.Number, "5", "Qty").ToString());
            // DivLength.L3 maps to col-md-8. The "4" becomes a keydown check that blocks a fifth
            // printable character, with its && HTML-encoded. The last argument becomes the
            // placeholder.
            string edit = iTextbox.GetTextboxEdit("Qty", iTextbox.Type.Number, "5", "Qty", true, iTextbox.DivLength.L3, "4", "Quantity").ToString();
            Assert.Contains("<div class=\"form-group col-md-8 col-no-pad\">", edit);
            Assert.Contains("onKeyDown=\"if(this.value.length==4 &amp;&amp; event.key.length==1) return false;\"", edit);
            Assert.Contains("placeholder=\"Quantity\"", edit);
        }

        [Fact]
        public void TextAreasKeepTheirRowsLimitAndEncodedText()
        {
            // The text is HTML-encoded inside the textarea. Rows 5 and maxlength 500 come straight
            // from the arguments, and the two true flags add the asterisk and disabled.
            string html = TextArea18.GetHTMLForTextArea("Note", "Call <me>", "Note", true, true, 5, TextArea18.Width.L3, TextArea18.Width.L1, "500").ToString();
            Assert.Contains("<label class='width-100'>Note&nbsp;<span style='color:red;'>*</span></label>", html);
            Assert.Contains("<textarea id='Note' name='Note' rows='5' class='form-control width-200' disabled maxlength='500'>Call &lt;me&gt;</textarea>", html);
            // The inline module drops the label and wraps the textarea in a form-group, with L2
            // giving width-150.
            Assert.Contains("<div class=\"form-group\"><textarea id='Note' name='Note' rows='2' class='form-control width-150'>Hi</textarea>",
                Modules.TextArea18Module.GetHTMLForTextAreaInline("Note", "Hi", "Note", false, false, 2, TextArea18.Width.L2).ToString());

            // Here L4 gives width-250, and the ampersand is encoded both in the textarea and in
            // the hidden copy's value.
            string read = iTextarea.GetTextarea("Note", "Hi & bye", "3", "Note", true, true, "100", iTextarea.Length.L4, iTextarea.Length.L1).ToString();
            Assert.Contains("<div class=\"width-250 pull-left\"><textarea class=\"form-control inp\" id=\"Note\" maxlength=\"100\" name=\"Note\" readonly=\"\" rows=\"3\">Hi &amp; bye</textarea>", read);
            Assert.Contains("<input id=\"Note\" name=\"Note\" type=\"hidden\" value=\"Hi &amp; bye\" />", read);
            // This overload takes a single flag and renders no hidden copy.
            Assert.DoesNotContain("hidden", iTextarea.GetTextarea("Note", "Hi", "3", "Note", true, iTextarea.Length.L4, iTextarea.Length.L1).ToString());
            // The follow-up variant has no label or width wrapper, and its last flag makes it
            // readonly.
            Assert.Contains("<textarea class=\"form-control input-sm\" id=\"Note\" name=\"Note\" readonly=\"\" rows=\"3\">Hi</textarea>", iTextarea.GetTextareaFollowUp("Note", "Hi", "3", false, true).ToString());
        }

        [Fact]
        public void LabelGridPutsEachGroupInItsOwnItem()
        {
            var model = new LabelGrid18Model.GetLabelGridRqstMdl();
            var person = new LabelGrid18Model.LabelGroupMdl();
            person.LabelList.Add("Name: Asha");
            person.LabelList.Add("City: Madurai");
            var orders = new LabelGrid18Model.LabelGroupMdl();
            orders.LabelList.Add("Orders: 4");
            model.LabelGroup.Add(person);
            model.LabelGroup.Add(orders);

            // Each label group becomes one lbl-grid-item div with every label followed by "\n",
            // all inside a single row, so the whole markup is compared exactly.
            Assert.Equal("<div class=\"block-detail LabelGrid18\"><div class=\"col-md-12\"><div class=\"row\"><div class=\"lbl-grid-item\">Name: Asha\nCity: Madurai\n</div><div class=\"lbl-grid-item\">Orders: 4\n</div></div></div></div>",
                Views.Text(LabelGrid18.GetHTMLForLabelGrid(model)));
        }
    }
}
