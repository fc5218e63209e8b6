// Stand-in for the theme's comboid.js: the server writes the select's id in place of the marker.
$(document).ready(function () {
    $('#Malini').combobox();
});
