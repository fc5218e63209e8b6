/*
 * Builds an editable multi-row table as one HTML string with its scripts, for an MVC view to
 * output. GetHtml writes the header and then one row per DataTable row, or a single blank row, and
 * asks GetInputString for each cell's control. It then appends the output of LoadScripts, which
 * downloads two shared script templates and rewrites marker text in them with this table's ids and
 * column settings. Input names (ControlId[row].ColumnId) and generated function names must match
 * between the cell markup and those scripts. The thread-static IsImage flag is cleared by GetHtml,
 * set while cells render, and read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;

namespace WebTheme18
{
    public class TableEdit18
    {
        /// <summary>
        /// GetHtml replaces an empty TableId with "dataTable", so two tables on one page need
        /// distinct ids to keep their add links and script selectors apart.
        /// </summary>
        public class GetHtmlRqstMdl
        {
            /// <summary>
            /// Prefix of every input's name and id, and of the row selectors built in LoadScripts.
            /// </summary>
            public string ControlId = "";//required
            public string TableId = "";//required
            /// <summary>
            /// When set, each row's delete link calls ConfirmDeleteCart, which navigates to
            /// AutoUpdateUrl/{value}/ using the row's AutoUpdateItem input, instead of removing the
            /// row on the page.
            /// </summary>
            public string AutoUpdateUrl = "";//optional
            public string AutoUpdateItem = "";//required if AutoUpdateUrl exists
            public List<Column> Columns = new List<Column>();
            /// <summary>
            /// Cells are read by column name equal to each Column.Id, so an Id missing from this
            /// table throws and GetHtml returns empty; null or no rows still yields one blank row.
            /// </summary>
            public DataTable Data = new DataTable();
            public bool IsView = false;//if true, delete and add links are hidden
            public bool IsAddNew = true;//optional
            /// <summary>
            /// A non-empty message replaces every row, including the blank entry row, with one cell
            /// showing the message between dashes.
            /// </summary>
            public string NodataMsg = "";
            /// <summary>
            /// Zero-based position in Columns; that header and cell get display:none but the input
            /// is still rendered and posted. -1 or any index past the last column hides nothing.
            /// </summary>
            public int HiidenCol = -1;//if 0 or higher, will hide 
        }
        /// <summary>
        /// Per-column settings; Id is at once the DataTable column name, the suffix of each input
        /// name and part of generated script selectors.
        /// </summary>
        public class Column//Column detail
        {
            public string Caption = "";
            public string Id = "";//required
            public int Width = 0;
            public TypeList Type = TypeList.Text;
            public bool ReadOnly = false;
            public string AutoFillUrl = "";//optional,if used AutoCompleteUrl mandatory
            public string AutoCompleteUrl = "";//optional
            /// <summary>
            /// Names another column id in the same row whose value is sent as Key with the search
            /// term.
            /// </summary>
            public string AutoCompleteGroupKey = "";//optional group aufcomplete on the key id
            /// <summary>
            /// Written into the autocomplete template in place of '#MinLength#'.
            /// </summary>
            public int MinLength = 3;//autocomplete search min length default 3
            /// <summary>
            /// With AutoFillUrl every comma-separated entry is a key posted to that URL; with
            /// PostbackUrl the first entry names the column that receives the reply and the rest
            /// are keys. An entry starting with # is read from a page element by id, one starting
            /// with $ from the chosen autocomplete item's label, any other from the same row's
            /// input of that column id.
            /// </summary>
            public string PostEventColumnIds = "";//required if AutoFillUrl exists
            /// <summary>
            /// A table with rows turns the cell into a select with option text from column 0 and
            /// option value from column 1; the default empty table leaves the cell as its type
            /// renders it.
            /// </summary>
            public DataTable DropdownList = new DataTable();//optional
            public string PostbackUrl = "";
            public string PlaceHolder = "";
            public bool IsRequired = false;
        }
        /// <summary>
        /// Label shows the value as text and also posts it through a hidden input; Image renders
        /// only an img, so nothing is posted for that column.
        /// </summary>
        public enum TypeList//type of input
        {
            Text,
            Date,
            Currency,
            Number,
            Checkbox,
            Image,
            Float,
            Label,
        }

        /// <summary>
        /// ThreadStatic gives each thread its own flag, so requests rendering on different threads
        /// do not share it; GetInputString sets it for Image cells and GetHtml and LoadScripts read
        /// it after the rows are built.
        /// </summary>
        [ThreadStatic]
        static bool IsImage = false;
        /// <summary>
        /// Writes header, body and scripts in that order; LoadScripts must run after the rows so
        /// IsImage reflects the rendered cells. Any exception yields an empty MvcHtmlString rather
        /// than a partial table.
        /// </summary>
        public static MvcHtmlString GetHtml(GetHtmlRqstMdl model) //control creation
        {
            try
            {
                // Cleared first because the flag stays on the thread between calls; without this
                // an earlier table's image cells would add the popup here too.
                IsImage = false;
                if (model.TableId == "")
                {
                    model.TableId = "dataTable";//Assign default table id
                }
                string html = "<table id='" + model.TableId + "' class='data-table-multi table table-bordered table-striped table-hover table-vertical-middle'>";
                html += "<thead><tr class='sub-nav' style='font-weight:bold'>";
                // The header starts with a serial-number column and ends with Delete only when
                // IsView is false.
                html += "<th style='width:20px;'>S.No</th>";
                string reqLabel = "";
                for (int i = 0; i <= model.Columns.Count - 1; i++)
                {
                    string hide = "";
                    if (model.HiidenCol == i)
                    {
                        hide = "display:none;";
                    }
                    reqLabel = "";
                    // Required columns only get a red asterisk in the caption; nothing here
                    // enforces a value.
                    if (model.Columns[i].IsRequired) reqLabel = "<span style='color:red;'> *</span>";
                    html += "<th style='width:" + model.Columns[i].Width + "%;" + hide +"'>" + model.Columns[i].Caption + reqLabel + "</th>";
                }
                if (!model.IsView)
                    html += "<th style='width:30px;'>Delete</th>";
                html += "</tr></thead><tbody class='sts-striped-cl'>";

                if (model.NodataMsg == "")
                {
                    if (model.Data != null)
                    {
                        if (model.Data.Rows.Count > 0)//Data in grid exists
                        {
                            // Row position i gives both the visible serial (i + 1) and the input
                            // index: ControlId "Items", row 2, column "Qty" gives name and id
                            // "Items[2].Qty", the indexed form the MVC model binder reads into a
                            // list.
                            for (int i = 0; i <= model.Data.Rows.Count - 1; i++)
                            {
                                html += "<tr style='border:1px solid black'>";
                                html += "<td style='width:20px;'>" + (i + 1) + "</td>";
                                for (int j = 0; j <= model.Columns.Count - 1; j++)
                                {
                                    string hide = "";
                                    if (model.HiidenCol == j)
                                    {
                                        hide = "display:none;";
                                    }
                                    // The value is converted with ToString, so DBNull becomes an
                                    // empty string, and an empty Date cell then shows today's
                                    // date.
                                    string str = GetInputString(model.ControlId + "[" + i + "]." + model.Columns[j].Id, model.Columns[j].Type,
                                                                model.Data.Rows[i][model.Columns[j].Id].ToString(), model.Columns[j].DropdownList,
                                                                model.Columns[j].AutoCompleteUrl, model.ControlId, model.TableId, model.Columns[j].Id, i.ToString(),
                                                                model.Columns[j].ReadOnly, j.ToString(), model.Columns[j].PostbackUrl, model.Columns[j].PlaceHolder);
                                    html += "<td width='" + model.Columns[j].Width + "%' style='" + hide + "'>" + str + "</td>";
                                }
                                // With AutoUpdateUrl the link calls ConfirmDeleteCart from
                                // LoadScripts; otherwise it only carries the removeLink class and
                                // no inline handler.
                                if (!model.IsView)
                                    if (model.AutoUpdateUrl != "")
                                    {
                                        html += "<td style='white-space:nowrap;text-align:center;width:30px;'><a onclick=\"return ConfirmDeleteCart(this);\" href='#'><i class='fa fa-remove' style='color:red;text-align:center;'></i></a></td>";
                                    }
                                    else
                                        html += "<td style='white-space:nowrap;text-align:center;width:30px;'><a href='#' class='removeLink'><i class='fa fa-remove' style='color:red;text-align:center;'></i></a></td>";
                                html += "</tr>";
                            }
                        }
                        else//No data in grid
                        {
                            // An empty table still gets one entry row with index 0 and empty
                            // values so the user has a row to fill.
                            html += "<tr style='border:1px solid black'>";
                            html += "<td style='width:20px;'>1</td>";
                            for (int j = 0; j <= model.Columns.Count - 1; j++)
                            {
                                string hide = "";
                                if (model.HiidenCol == j)
                                {
                                    hide = "display:none;";
                                }
                                //Hide hiiden column
                                string str = GetInputString(model.ControlId + "[0]." + model.Columns[j].Id, model.Columns[j].Type,
                                                            "", model.Columns[j].DropdownList, model.Columns[j].AutoCompleteUrl, model.ControlId, model.TableId, model.Columns[j].Id, "0",
                                                            model.Columns[j].ReadOnly, j.ToString(), model.Columns[j].PostbackUrl, model.Columns[j].PlaceHolder);
                                html += "<td width='" + model.Columns[j].Width + "%' style='" + hide + "'>" + str + "</td>";
                            }
                            if (!model.IsView)
                                if (model.AutoUpdateUrl != "")
                                {
                                    html += "<td style='white-space:nowrap;text-align:center;width:30px;'><a onclick=\"return ConfirmDeleteCart(this);\" href='#'><i class='fa fa-remove' style='color:red;text-align:center;'></i></a></td>";
                                }
                                else
                                    html += "<td style='white-space:nowrap;text-align:center;width:30px;'><a href='#' class='removeLink'><i class='fa fa-remove' style='color:red;text-align:center;'></i></a></td>";
                            html += "</tr>";
                        }
                    }
                    else//No data in grid
                    {
                        // A null Data is treated the same as an empty table: one blank row at
                        // index 0.
                        html += "<tr style='border:1px solid black'>";
                        html += "<td style='width:20px;'>1</td>";
                        for (int j = 0; j <= model.Columns.Count - 1; j++)
                        {
                            string hide = "";
                            if (model.HiidenCol == j)
                            {
                                hide = "display:none;";
                            }
                            //Hide hiiden column
                            string str = GetInputString(model.ControlId + "[0]." + model.Columns[j].Id, model.Columns[j].Type,
                                                        "", model.Columns[j].DropdownList, model.Columns[j].AutoCompleteUrl, model.ControlId, model.TableId, model.Columns[j].Id, "0",
                                                        model.Columns[j].ReadOnly, j.ToString(), model.Columns[j].PostbackUrl, model.Columns[j].PlaceHolder);
                            html += "<td width='" + model.Columns[j].Width + "%' style='" + hide + "'>" + str + "</td>";
                        }
                        if (!model.IsView)
                            if (model.AutoUpdateUrl != "")
                            {
                                html += "<td style='white-space:nowrap;text-align:center;width:30px;'><a onclick=\"return ConfirmDeleteCart(this);\" href='#'><i class='fa fa-remove' style='color:red;text-align:center;'></i></a></td>";
                            }
                            else
                                html += "<td style='white-space:nowrap;text-align:center;width:30px;'><a href='#' class='removeLink'><i class='fa fa-remove' style='color:red;text-align:center;'></i></a></td>";
                        html += "</tr>";
                    }
                }
                else
                {
                    // colspan covers the serial and Delete columns on top of the data columns,
                    // e.g. 4 columns give colspan 6.
                    html += "<td class='text-center' colspan='" + (model.Columns.Count + 2) + "' >- " + model.NodataMsg + " -</td>";
                }
                html += "</tbody></table>";
                // The combobox plugin and its stylesheet are loaded after the table, and once the
                // document is ready every select with class newcombo, which is every dropdown
                // cell, becomes a combobox.
                html += "<script src='https://theme-assets.example/WebTheme18/default/assets/Combo/jquery.scombobox.js' type='text/javascript'></script>\r\n";
                html += "<link href='https://theme-assets.example/WebTheme18/default/assets/Combo/jquery.scombobox.min.css' media='screen' rel='stylesheet' type='text/css'>\r\n";
                html += "<script>\r\n";
                html += "$(document).ready(function(){ \r\n";
                html += "$('.newcombo').scombobox({inputclass: 'width-150', fullMatch: true, disable: ''});\r\n";
                html += "});\r\n";
                html += "</script> \r\n";
                html += LoadScripts(model);
                // The link id ends with TableId to match the "#addNew" selector that LoadScripts
                // rewrites in the downloaded script to "#addNew" + TableId.
                if (!model.IsView)
                    if (model.IsAddNew)
                    {
                        html += "<div class='pull-right'><a href='#' id='addNew" + model.TableId + "'><i class='fa fa-plus' style='color:green;text-align:center;'></i></a></div>";
                    }
                // Added only when some cell was of Image type, since IsImage was set while the
                // rows were rendered.
                if (IsImage) html += LoadPopUp();
                return new MvcHtmlString(html);
            }
            catch
            {
                return new MvcHtmlString("");
            }
        }
        /// <summary>
        /// Returns a fixed modal with id DescModal and an empty orderDetails body; the image click
        /// handler in LoadScripts fills that body and shows the modal by those ids.
        /// </summary>
        static string LoadPopUp()
        {
            try
            {
                string Script = "";
                Script += " <div class='modal fade' id='DescModal' role='dialog'><div class='modal-dialog modal_dialog' style='display: inline-grid'><div class='modal-content modal_content' style='display: inline-block'><div class='modal-header modal_header'><button type='button' class='close' data-dismiss='modal' aria-hidden='true'>x</button></div>";
                Script += "<div id='orderDetails' class='modal-body modal_body'></div></div></div></div>";
                return Script;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Makes one pass over Columns to build script fragments, injects them at marker comments
        /// and fixed statements of the downloaded row script, then emits one adapted copy of the
        /// autocomplete template per autocomplete column. String.Replace leaves text unchanged when
        /// a marker is absent, so that fragment is silently dropped; a failed download or any
        /// exception returns an empty string and the table renders without scripts.
        /// </summary>
        static string LoadScripts(GetHtmlRqstMdl model)
        {
            try
            {
                string html = "";
                string scripts = "";
                // A blocking request is made on every render; nothing here caches the downloaded
                // text.
                System.Net.WebRequest request = System.Net.WebRequest.Create("https://theme-assets.example/WebTheme18/assets/js/multientry.js");
                using (System.Net.WebResponse response = request.GetResponse())
                  using (System.IO.Stream data = response.GetResponseStream())
                  using (var reader = new System.IO.StreamReader(data))
                  {
                      scripts = reader.ReadToEnd();
                  }


                // Renumbering loop: itemIndex starts at -1 so the header row takes -1 and the
                // first body row 0, and every column's name and id in each row become
                // ControlId[itemIndex].ColId.
                string NewRowAdd = " var itemIndex = -1;$('#" + model.TableId + " tr').each(function () {var this_row = $(this);";
                string AutoColId = "";
                string AutoUrl = "";
                string GroupKey = "";
                // These keep the values of the latest autocomplete column seen in the loop below,
                // and later statements use them as they stand at that point.
                string coltypeKey = "0";
                int minlen = 3;


                string AFColId = "";
                string AFUrl = "";
                string keyColIds = "";
                string TIndex = "0";
                string AutoFillUrl = "";
                string PAFillUrl = "";
                string onfocusMethd = "";
                string onChangeMethd = "";
                for (int i = 0; i <= model.Columns.Count - 1; i++)
                {
                    if (!string.IsNullOrEmpty(model.Columns[i].AutoCompleteUrl))
                    {
                        AutoUrl = model.Columns[i].AutoCompleteUrl;
                        minlen = model.Columns[i].MinLength;
                        AutoColId = model.Columns[i].Id;
                        coltypeKey = i.ToString();
                        GroupKey = model.Columns[i].AutoCompleteGroupKey;

                        // Code for the //Attrhook marker: an element named
                        // ControlId[suffix+1].ColId gets an onkeyup calling TableId + MyFunction +
                        // column index with the new row's index; suffix comes from the downloaded
                        // script's scope.
                        PAFillUrl += "if ($(this).attr('name') === \""+ model.ControlId + "[\" + (parseInt(suffix) + 1) + \"]."+AutoColId+"\") {";
                        PAFillUrl += "$(this).attr('onkeyup', '" + model.TableId + "MyFunction" + coltypeKey + "(' + (parseInt(suffix) + 1) + ')'); }";
                    }
                    if (!string.IsNullOrEmpty(model.Columns[i].AutoFillUrl))
                    {
                        AFColId = model.Columns[i].Id;
                        AFUrl = model.Columns[i].AutoFillUrl;
                        keyColIds = model.Columns[i].PostEventColumnIds;
                        TIndex = i.ToString();
                        string keyVarDecs = "";
                        string keyDecs = "";
                        string keyAllDecs = "";
                        // Example: "#Branch,$Item,Qty" declares branch from the element with id
                        // Branch, item from ui.item.label and qty from the row's Qty input, giving
                        // parameters "branch,item,qty" and post data "Branch: branch ,Item: item
                        // ,Qty: qty ".
                        string[] arr = keyColIds.Split(',');
                        for (int j = 0; j <= arr.Length - 1; j++)
                        {
                            keyDecs += arr[j].ToLower().Replace("#", "").Replace("$", "") + ",";
                            keyAllDecs += arr[j].Replace("#", "").Replace("$", "") + ": " + arr[j].ToLower().Replace("#", "").Replace("$", "") + " ,";
                            if (arr[j].StartsWith("#"))
                                keyVarDecs += " var " + arr[j].ToLower().Replace("#", "") + " = document.getElementById('" + arr[j].Replace("#", "") + "').value;";
                            else if (arr[j].StartsWith("$"))
                                keyVarDecs += " var " + arr[j].ToLower().Replace("$", "") + " = ui.item.label;";
                            else
                                keyVarDecs += " var " + arr[j].ToLower() + " = $(\"[name = '" + model.ControlId + "[\" + index + \"]." + arr[j] + "']\").val();";
                        }
                        // Drops the trailing comma; Split always returns at least one entry, so
                        // both lists end in a comma and Remove always has a character to drop.
                        keyDecs = keyDecs.Remove(keyDecs.Length - 1);
                        keyAllDecs = keyAllDecs.Remove(keyAllDecs.Length - 1);

                        // AutoFillSelect plus the column index (e.g. AutoFillSelect2) posts the
                        // keys to AutoFillUrl and writes the first element of the JSON reply into
                        // this column's input in row index.
                        AutoFillUrl += " function AutoFillSelect" + TIndex + "(index," + keyDecs + ") {$.ajax({url: '" + AFUrl + "',type: 'POST',dataType: 'json',data: { " + keyAllDecs + " },success: function (data) {";
                        AutoFillUrl += "$(\"input[name = '" + model.ControlId + "[\" + index + \"]." + AFColId + "']\").val(data[0]);";
                        AutoFillUrl += "},failure: function (data) {console.log(data);}});} ";

                        // Declarations and calls add up over every auto-fill column, and the whole
                        // accumulated text becomes the select handler of each autocomplete column
                        // that has its own AutoFillUrl; it refers to ui and index, so it only
                        // works inside that handler.
                        onChangeMethd += keyVarDecs;
                        onChangeMethd += " AutoFillSelect" + TIndex + "(index," + keyDecs + ");";
                    }

                    NewRowAdd += "this_row.find('[name$=\"." + model.Columns[i].Id + "\"]').attr('name', '" + model.ControlId + "[' + itemIndex + ']." + model.Columns[i].Id + "');";
                    NewRowAdd += "this_row.find('[id$=\"." + model.Columns[i].Id + "\"]').attr('id', '" + model.ControlId + "[' + itemIndex + ']." + model.Columns[i].Id + "');";
                    // Uses coltypeKey, the index of the latest autocomplete column at or before
                    // column i, and touches only elements whose onkeyup ends in ")", which are the
                    // autocomplete inputs GetInputString writes.
                    NewRowAdd += "this_row.find('[name$=\"." + model.Columns[i].Id + "\"][onkeyup$=\")\"]').attr('onkeyup', '" + model.TableId + "MyFunction" + coltypeKey + "(' + itemIndex + ')');";
                    // Here arr[0] is the target column and keys start at arr[1]; the function name
                    // repeats the index, e.g. column 3 gives MyAutoPostFunction33, the name
                    // GetInputString writes into onfocusout as ColIndex + ColIndex.
                    if (!string.IsNullOrEmpty(model.Columns[i].PostbackUrl))
                    {
                        PAFillUrl += "if ($(this).attr('name') === \"" + model.ControlId + "[\" + (parseInt(suffix) + 1) + \"]."+model.Columns[i].Id+"\") {";
                        PAFillUrl += "$(this).attr('onfocusout', 'MyAutoPostFunction" +i.ToString()+i.ToString() + "(event,' + (parseInt(suffix) + 1) + ')'); }";


                        string keyVarDecs = "";
                        string keyDecs = "";
                        string keyAllDecs = "";
                        string[] arr = model.Columns[i].PostEventColumnIds.Split(',');
                        for (int j = 1; j <= arr.Length - 1; j++)
                        {
                            keyDecs += arr[j].ToLower().Replace("#", "").Replace("$", "") + ",";
                            keyAllDecs += arr[j].Replace("#", "").Replace("$", "") + ": " + arr[j].ToLower().Replace("#", "").Replace("$", "") + " ,";
                            if (arr[j].StartsWith("#"))
                                keyVarDecs += " var " + arr[j].ToLower().Replace("#", "") + " = document.getElementById('" + arr[j].Replace("#", "") + "').value;";
                            else if (arr[j].StartsWith("$"))
                                keyVarDecs += " var " + arr[j].ToLower().Replace("$", "") + " = ui.item.label;";
                            else
                                keyVarDecs += " var " + arr[j].ToLower() + " = $(\"input[name = '" + model.ControlId + "[\" + index + \"]." + arr[j] + "']\").val();";
                        }
                        // TrimEnd also copes with a single-entry list, where no key is added and
                        // both lists stay empty.
                        keyDecs = keyDecs.TrimEnd(',');
                        keyAllDecs = keyAllDecs.TrimEnd(',');

                        // Keeps onfocusout indexes in step with the renumbering for inputs that
                        // carry a postback handler.
                        NewRowAdd += "this_row.find('[onfocusout$=\")\"]').attr('onfocusout', 'MyAutoPostFunction" + i.ToString() + i.ToString() + "(event,' + itemIndex + ')');";
                        onfocusMethd += " function MyAutoPostFunction" + i.ToString() + i.ToString() + "(e,index) { " + keyVarDecs + " $.ajax({url: '" + model.Columns[i].PostbackUrl + "',type: 'POST',dataType: 'json',data: { " + keyAllDecs + " },success: function (data) {";
                        onfocusMethd += "$(\"input[name = '" + model.ControlId + "[\" + index + \"]." + arr[0] + "']\").val(data[0]);";
                        onfocusMethd += "},failure: function (data) {console.log(data);}});} ";
                    }
                }
                // The finished loop replaces the //rowindexhook marker below.
                NewRowAdd += "itemIndex++;  });";
                if (model.AutoUpdateUrl != "")
                {
                    string AutoUpdateScript = "function ConfirmDeleteCart(element) {";
                    // rowIndex counts the header row, so a link in rowIndex 3 reads
                    // ControlId[2].AutoUpdateItem and, after confirmation, navigates to
                    // AutoUpdateUrl/{value}/; cancelling returns false.
                    AutoUpdateScript += "var rowidn = element.parentNode.parentNode.rowIndex -1; var titem = $(\"[name = '" + model.ControlId + "[\" + rowidn + \"]."+model.AutoUpdateItem+"']\").val(); var x = confirm(\"Are you sure you want to remove ? \"); if (x)return location.replace(\"" + model.AutoUpdateUrl + "/\"+titem+\"/\");";
                    AutoUpdateScript += "else return false; }";
                    
                    html += "<script>" + AutoUpdateScript + "</script>";
                }

                // Replaces the downloaded statement that blanks a new row's inputs: text inputs
                // are emptied, a checkbox keeps value 'true' and the hidden input after it is set
                // to 'false', matching the checkbox pair GetInputString emits.
                string CBScript = "if ($(this)[0].type == 'text') { $(this)[0].value = ''; } else if ($(this)[0].type == 'checkbox') { $(this)[0].value = 'true'; var nxt = $(this)[0].nextSibling; if (nxt != null) { $(nxt)[0].value = 'false'; } }";

                // Inserted before the downloaded loop over $trNew's inputs and ending with that
                // loop's own opening text, so the loop still runs; each combobox wrapper becomes a
                // plain select again, with its index raised from suffix to suffix + 1 and class
                // newcombo.
                string NewDropdowns = "";
                NewDropdowns += "$.each($trNew.find('.scombobox'), function () {";
                NewDropdowns += "var selectdr = $(this).find('select');";
                NewDropdowns += "var oldN = selectdr.attr('name');";
                NewDropdowns += "var newN = oldN.replace('[' + suffix + ']', '[' + (parseInt(suffix) + 1) + ']');";
                NewDropdowns += "selectdr.attr('name', newN);";
                NewDropdowns += "$(this)[0].innerHTML = selectdr[0].innerHTML;$(this)[0].setAttribute(\"name\", newN);$(this)[0].setAttribute(\"id\", newN);$(this)[0].setAttribute(\"class\", \"form-control pointer newcombo\");$(this)[0].outerHTML = $(this)[0].outerHTML.replace(/div/g, \"select\");";
                NewDropdowns += "});";
                NewDropdowns += "$.each($trNew.find(':input'), function () {";
                scripts = scripts.Replace("$.each($trNew.find(':input'), function () {", NewDropdowns);

                // After the new row's serial cell is numbered, scombobox is applied again so the
                // rebuilt selects become comboboxes.
                string reloadCombo = "";
                reloadCombo += "$trLast1.children('td').first().text((parseInt(suffix1) + 1));";
                reloadCombo += "$('.newcombo').scombobox({inputclass: 'width-150', fullMatch: true, disable: ''});";
                scripts = scripts.Replace("$trLast1.children('td').first().text((parseInt(suffix1) + 1));", reloadCombo);

                scripts = scripts.Replace("//rowindexhook", NewRowAdd);
                scripts = scripts.Replace("//Attrhook", PAFillUrl);

                // Removal stops at the last body row: with rows.length 2 (header plus one row) it
                // returns instead. The inserted text says "#dataTable", which the replacement two
                // lines below turns into this table's id, so this must come first.
                scripts = scripts.Replace("trow.remove();", "var $tableBody1 = $(\"#dataTable\");var rcl = $tableBody1[0].rows.length;if (rcl != 2) {trow.remove();} else{return;}");
                scripts = scripts.Replace("$(this)[0].value = '';", CBScript);
                // Points every #dataTable and #addNew selector in the downloaded script at this
                // table and its add link.
                scripts = scripts.Replace("#dataTable", "#" + model.TableId ?? "");
                scripts = scripts.Replace("#addNew", "#addNew" + model.TableId ?? "");
                
                html += "<script>" + scripts + "</script>";
                scripts = "";

                request = System.Net.WebRequest.Create("https://theme-assets.example/WebTheme18/assets/js/multientryautocomplete.js");
                using (System.Net.WebResponse response = request.GetResponse())
                  using (System.IO.Stream data = response.GetResponseStream())
                  using (var reader = new System.IO.StreamReader(data))
                  {
                      scripts = reader.ReadToEnd();
                  }

                // Each autocomplete column gets its own copy of the script, named after its index.
                string AutoScript = scripts;
                for (int i = 0; i <= model.Columns.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(model.Columns[i].AutoCompleteUrl)) continue;
                    AutoUrl = model.Columns[i].AutoCompleteUrl;
                    minlen = model.Columns[i].MinLength;
                    AutoColId = model.Columns[i].Id;
                    coltypeKey = i.ToString();
                    GroupKey = model.Columns[i].AutoCompleteGroupKey;
                    // Each column starts from the untouched template so one column's substitutions
                    // do not carry into the next.
                    scripts = AutoScript;
                    if(GroupKey != "")
                    {
                        // Reads the row's GroupKey input into Type at the start of MyFunction; it
                        // must run before the rename below, which changes the text searched for
                        // here.
                        scripts = scripts.Replace("function MyFunction(index) {", " function MyFunction(index) { \n var Type = $(\"[name = '" + model.ControlId + "[\" + index + \"]." + GroupKey + "']\").val();");
                    }
                    scripts = scripts.Replace("MyFunction", model.TableId + "MyFunction" + coltypeKey);
                    scripts = scripts.Replace("ControlId", model.ControlId);
                    if (GroupKey != "")
                    {
                        // Replaced before the plain ColId replacement, which would otherwise
                        // consume this text; the term is posted under the column id, e.g.
                        // ItemName: request.term, plus Key: Type when grouped.
                        scripts = scripts.Replace("ColId: request.term", AutoColId + ": request.term, Key: Type");
                    }
                    else
                    {
                        scripts = scripts.Replace("ColId: request.term", AutoColId + ": request.term");
                    }                 
                    scripts = scripts.Replace("ColId", AutoColId);
                    scripts = scripts.Replace("EntryUrl", AutoUrl); 
                    // The quotes are replaced too, so MinLength becomes a numeric literal, e.g. 3.
                    scripts = scripts.Replace("'#MinLength#'", minlen.ToString());
                
                    string selectHandler = "";
                    if (!string.IsNullOrEmpty(model.Columns[i].AutoFillUrl))
                    {
                        selectHandler = "select: function (event, ui) {";
                        selectHandler += onChangeMethd;
                        selectHandler += "}";
                        scripts = scripts.Replace("//select", selectHandler);
                    }               

                    html += "<script>" + scripts + "</script> ";
                }
                // Auto-fill and postback functions go into top-level script blocks so select
                // handlers and onfocusout attributes can call them by name; each block is empty
                // when no column uses that feature.
                html += "<script>" + AutoFillUrl + "</scrip";
                html += "t>";
                html += "<script>" + onfocusMethd + "</scrip";
                html += "t>";                
                // The click handler is delegated on the table, so images in rows added later also
                // open in DescModal.
                if (IsImage) { html += "<script> $('#DescModal').draggable({handle: '.modal-header'}); $('#" + model.TableId + "').on('click', 'td img', function () {var name = $('td', this).context.src;$('#DescModal').modal('show');$('#DescModal').find('#orderDetails').html($('<img src=' + name + ' />')); });</script>"; }
                return html;
            }
            catch
            {
                return "";
            }

        }
        /// <summary>
        /// Builds the control for the column type, then a non-empty AutoCompleteUrl replaces it
        /// with an autocomplete text box, and a dropdown with rows replaces whatever came before;
        /// so a dropdown wins over autocomplete, which wins over the type. Values are HTML-encoded
        /// in attributes and labels.
        /// </summary>
        static string GetInputString(string Id, TypeList Type, string Value = "", DataTable Dropdown = null, string AutoCompleteUrl = "", string ControlId = "", string TableId = "", string ColId = "", string Index = "0", bool IsReadOnly = false, string ColIndex = "0", string PostbackUrl="", string PlaceHolder = "")
        {
            try
            {
                string str = "";
                string Isreadonly = "";
                if (IsReadOnly) Isreadonly = "readonly";
                if (string.IsNullOrEmpty(Value)) Value = "";
                // PlaceHolder and PostbackUrl are reused to hold the finished attribute text;
                // onfocusout calls MyAutoPostFunction + ColIndex twice with the row index,
                // matching the functions LoadScripts emits.
                if (!string.IsNullOrEmpty(PlaceHolder)) PlaceHolder = " placeholder='" + PlaceHolder + "'" ;
                if (!string.IsNullOrEmpty(PostbackUrl)) PostbackUrl = " onfocusout = 'MyAutoPostFunction" + ColIndex + ColIndex + "(event," + Index + ")'";
                if (Type == TypeList.Text)
                    str = "<input class='form-control inp' id='" + Id + "' name='" + Id + "' type='text' value='" + HttpUtility.HtmlEncode(Value) + "' " + Isreadonly + PostbackUrl + PlaceHolder + ">";
                else if (Type == TypeList.Number)
                    str = "<input class='form-control inp' id='" + Id + "' name='" + Id + "' type='number' value='" + HttpUtility.HtmlEncode(Value) + "' style='text-align:right;' " + Isreadonly + PostbackUrl + PlaceHolder + ">";
                else if (Type == TypeList.Currency)
                {
                    Value = GetCurrencyINR(Value);
                    str = "<input class='form-control inp' id='" + Id + "' name='" + Id + "' type='text' value='" + HttpUtility.HtmlEncode(Value) + "' style='text-align:right;' " + Isreadonly + PostbackUrl + PlaceHolder + ">";
                }
                else if (Type == TypeList.Date)
                {
                    // An empty date defaults to today, and GetSmallDate rewrites any parseable
                    // value as dd-MMM-yyyy.
                    if (Value == "") Value = DateTime.Now.ToString("dd-MMM-yyyy");
                    Value = GetSmallDate(Value);
                    str = "<input class='form-control inp datepicker' id='" + Id + "' name='" + Id + "' type='text' value='" + HttpUtility.HtmlEncode(Value) + "' " + Isreadonly + PostbackUrl + PlaceHolder + ">";
                }
                else if (Type == TypeList.Checkbox)
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case; any other text,
                    // including empty, throws and counts as unchecked.
                    bool value = false;
                    try
                    {
                        value = Convert.ToBoolean(Value);
                    }
                    catch
                    {
                        value = false;
                    }
                    string ckd = "";
                    if (value) ckd = " checked";
                    if (IsReadOnly)
                    {
                        Isreadonly = "disabled";
                        Value = value.ToString();
                    }
                    else
                        Value = "false";
                    // Same pair as MVC's CheckBox helper: when editable the hidden value is
                    // "false", so a checked box posts true and false and an unchecked one only
                    // false; when read-only the checkbox is disabled and not posted, so the hidden
                    // input carries the real value.
                    str = "<input class='checkbox-inline' id='" + Id + "' name='" + Id + "' type='checkbox' value='true' " + Isreadonly + ckd + ">";
                    str = str + "<input type='hidden' id='" + Id + "' name='" + Id + "' value='" + HttpUtility.HtmlEncode(Value) + "'>";

                }
                else if (Type == TypeList.Image)
                {
                    // Tells GetHtml and LoadScripts to add the image popup and its click handler.
                    IsImage = true;   
                    str = "<img src='" + HttpUtility.HtmlEncode(Value) + "' style='height: 30px;' />";
                }
                else if (Type == TypeList.Float)
                {
                    // Each input gets its own key filter named from Id without dots and brackets,
                    // e.g. Items[2].Rate gives isNumberKeyItems2Rate; typed characters other than
                    // digits, the decimal point and control keys are refused.
                    str = "<input class='form-control inp' id='" + Id + "' name='" + Id + "' type='text' onkeypress='return isNumberKey" + Id.Replace(".", "").Replace("[","").Replace("]","") + "(event)' value='" + HttpUtility.HtmlEncode(Value) + "' " + Isreadonly + PostbackUrl + PlaceHolder + ">";
                    str = str + "<script>function isNumberKey"+ Id.Replace(".", "").Replace("[", "").Replace("]", "") + "(evt) {var charCode = (evt.which) ? evt.which : evt.keyCode;if (charCode != 46 && charCode > 31&& (charCode < 48 || charCode > 57))return false;return true;}</script>";
                }
                else if (Type == TypeList.Label)
                {
                    // The hidden input keeps the label's value posted under the column's name.
                    str = "<label style='margin-bottom:0;'>" + HttpUtility.HtmlEncode(Value) + "</label><input class='form-control inp' id='" + Id + "' name='" + Id + "' type='hidden' value='" + HttpUtility.HtmlEncode(Value) + "'>";
                }

                if (AutoCompleteUrl != "")
                {
                    // onkeyup calls TableId + MyFunction + ColIndex with the row index, the name
                    // LoadScripts gives this column's template copy.
                    str = "<input class='form-control inp' id='" + Id + "' name='" + Id + "' type='text' value='" + HttpUtility.HtmlEncode(Value) + "' onkeyup='" + TableId + "MyFunction" + ColIndex + "(" + Index + ")'" + Isreadonly + PlaceHolder + ">";
                }

                if (Dropdown != null)
                {
                    string hid = "";
                    // Disabled fields are not submitted, so a read-only dropdown posts its value
                    // through a hidden input with the same name.
                    if (IsReadOnly)
                    {
                        Isreadonly = "disabled";
                        hid = "<input type='hidden' id=" + Id + " name=" + Id + " value='" + HttpUtility.HtmlEncode(Value) + "'>";
                    }
                    // A dropdown table with no rows keeps the earlier markup and drops the hidden
                    // input.
                    if (Dropdown.Rows.Count > 0)
                    {
                        str = "<select class='form-control pointer newcombo' id='" + Id + "' name='" + Id + "' " + Isreadonly + ">";
                        for (int i = 0; i <= Dropdown.Rows.Count - 1; i++)
                        {
                            string selected = "";
                            // Exact, case-sensitive match on column 1; with no match no option is
                            // marked selected.
                            if (Value == Dropdown.Rows[i][1].ToString())
                            {
                                selected = " selected='selected'";
                            }
                            str += "<option value='" + HttpUtility.HtmlEncode(Dropdown.Rows[i][1].ToString()) + "' " + selected + ">" + HttpUtility.HtmlEncode(Dropdown.Rows[i][0].ToString()) + "</option>\r\n";
                        }
                        str += "</select>";
                        str += hid;
                    }
                }
                return str;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Parses and formats with the current culture; "N" adds group separators and the culture's
        /// default decimals, e.g. "1234.5" gives "1,234.50" under en-US. Empty or unparseable text
        /// is returned unchanged.
        /// </summary>
        static string GetCurrencyINR(string StringVal)
        {
            try
            {
                double dblVal = Convert.ToDouble(StringVal);
                return dblVal.ToString("N");
            }
            catch
            {
                return StringVal;
            }
        }
        /// <summary>
        /// Parses with the current culture and returns day, abbreviated month and four-digit year;
        /// unparseable text is returned unchanged.
        /// </summary>
        static string GetSmallDate(string DateVal)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateVal);
                return dt.ToString("dd-MMM-yyyy");
            }
            catch
            {
                return DateVal;
            }
        }
        /// <summary>
        /// Same as GetSmallDate plus hh:mm, where hh is the 12-hour clock and no AM/PM marker is
        /// written.
        /// </summary>
        static string GetSmallDateTime(string DateTimeVal)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateTimeVal);
                return dt.ToString("dd-MMM-yyyy hh:mm");
            }
            catch
            {
                return DateTimeVal;
            }
        }
    }
}
