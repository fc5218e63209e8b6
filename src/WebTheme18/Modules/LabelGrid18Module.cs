/*
 * Wraps caller-supplied label markup into a grid of nested block-detail, col-md-12 and row divs.
 * Each label group gets one lbl-grid-item div holding its strings, one per line, inserted as raw
 * HTML. Any exception returns an empty string.
 */
using System.Text;
using System.Web.Mvc;
using System;

namespace WebTheme18.Modules
{
    public class LabelGrid18Module
    {
        public static MvcHtmlString GetHTMLForLabelGrid(LabelGrid18Model.GetLabelGridRqstMdl getLabelGridRqstMdl)
        {
            try
            {
                var parentDiv = new TagBuilder ("div");
                parentDiv.AddCssClass  ("block-detail LabelGrid18");

                var innerDiv  = new TagBuilder ("div");
                innerDiv.AddCssClass   ("col-md-12");
                
                var rowDiv    = new TagBuilder ("div");
                rowDiv.AddCssClass     ("row");

                for (int i = 0; i <= getLabelGridRqstMdl.LabelGroup.Count - 1; i++)
                {

                    TagBuilder div = new TagBuilder ("div");
                    div.AddCssClass ("lbl-grid-item");

                    var div1 = new StringBuilder ();
                        
                    for (int j = 0; j <= getLabelGridRqstMdl.LabelGroup[i].LabelList.Count - 1; j++)
                    {
                        div1.AppendLine (getLabelGridRqstMdl.LabelGroup[i].LabelList[j]);
                    }

                    div.InnerHtml = div1.ToString  ();
                    // Each rendered item is appended to the row's InnerHtml, so groups keep their
                    // list order. An empty LabelGroup yields an empty row div.
                    rowDiv.InnerHtml += div.ToString ();
                }

                innerDiv.InnerHtml = rowDiv.ToString ();

                parentDiv.InnerHtml = innerDiv.ToString ();
                return                MvcHtmlString.Create (parentDiv.ToString());
            }
            catch (Exception)
            {
                return MvcHtmlString.Create("");
            }
        }
    }
}
