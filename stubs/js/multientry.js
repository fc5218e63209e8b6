// Stand-in for the theme's multientry.js: adds, removes and renumbers the rows of a multi-row
// entry table; the server writes the table's ids and script into its markers.
$(document).ready(function () {
    $('#addNew').click(function (e) {
        e.preventDefault();
        var $tableBody = $('#dataTable tbody');
        var $trLast = $tableBody.find('tr:last');
        var $trNew = $trLast.clone();
        var suffix = $trNew.find(':input:first').attr('name').match(/\d+/);
        $.each($trNew.find(':input'), function () {
            var oldN = $(this).attr('name');
            if (oldN) {
                var newN = oldN.replace('[' + suffix + ']', '[' + (parseInt(suffix) + 1) + ']');
                $(this).attr('name', newN);
                $(this).attr('id', newN);
                //Attrhook
            }
            $(this)[0].value = '';
        });
        $trLast.after($trNew);
        var $trLast1 = $tableBody.find('tr:last');
        var suffix1 = suffix;
        $trLast1.children('td').first().text((parseInt(suffix1) + 1));
    });
    $('#dataTable').on('click', '.removeLink', function (e) {
        e.preventDefault();
        var trow = $(this).closest('tr');
        trow.remove();
        //rowindexhook
        $('#dataTable tbody tr').each(function (index) {
            $(this).children('td').first().text(index + 1);
        });
    });
});
