/*
 * Returns a fixed block of head markup that loads the theme's stylesheets and scripts, jQuery and
 * jQuery UI, the Google Maps JavaScript API, an onload-chaining helper and a date-time picker.
 * MvcHtmlString.Create marks the block as already HTML, so the view writes it unencoded.
 */
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace WebTheme18
{
    /// <summary>
    /// Represents all event property
    /// </summary>
    public static class iCommon
    {
        /// <summary>
        /// Represents all event property
        /// </summary>
        /// <returns></returns>
        public static MvcHtmlString LoadTheme()
        {
            string html = "<link href='https://theme.portal.example/WebTheme18/main.css' rel='stylesheet' />";
            // jQuery comes first because the later jQuery UI script builds on it. The plugin_path
            // global is set before main.js loads.
            html += "<script type='text/javascript' src='https://theme.portal.example/WebTheme18/assets/plugins/jquery/jquery-2.1.4.min.js'></script>";
            html += "<script type='text/javascript'>var plugin_path = 'https://theme.portal.example/WebTheme18/assets/plugins/';</script>";
            html += "<script type='text/javascript' src='https://theme.portal.example/WebTheme18/main.js'></script>";
            html += "<link href='https://theme.portal.example/WebTheme18/assets/css/custom/jquery-ui.css' rel='stylesheet' />";
            html += "<script type='text/javascript' src='https://theme.portal.example/WebTheme18/assets/js/jquery-ui.js'></script>";

            // With async and defer, the Maps API may finish loading after the scripts that follow
            // it.
            html += "<script async defer src='https://maps.googleapis.com/maps/api/js?key=YOUR_GOOGLE_MAPS_API_KEY&libraries=geometry&libraries=drawing'></script>";

            // Each call to addLoadEvent keeps the current window.onload and wraps it, so handlers
            // run in the order they were added: after two calls, the first function runs, then the
            // second.
            html += "<script>function addLoadEvent(func) { var oldonload = window.onload; if (typeof window.onload != 'function') { window.onload = func; } else { window.onload = function () { if (oldonload) { oldonload(); } func(); } } }</script>";

            html += "<link href='https://theme.portal.example/WebTheme18/assets/plugins/timepicker/bootstrap-datetimepicker.css' rel='stylesheet' type='text/css' />";
            // moment is loaded before the date-time picker, which depends on it.
            html += "<script type='text/javascript' src='https://theme.portal.example/WebTheme18/assets/plugins/timepicker/moment.min.js'></script>";
            html += "<script type='text/javascript' src='https://theme.portal.example/WebTheme18/assets/plugins/timepicker/bootstrap-datetimepicker.js'></script>";

            return MvcHtmlString.Create(html);
        }
    }
}
