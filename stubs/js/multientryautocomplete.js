// Stand-in for the theme's multientryautocomplete.js: an autocomplete source that posts the typed
// term for one column of a multi-row entry table; the server writes its ids and urls in.
function MyFunction(index) {
    $("[name = 'ControlId[" + index + "].ColId']").autocomplete({
        minLength: '#MinLength#',
        source: function (request, response) {
            $.ajax({
                url: 'EntryUrl',
                type: 'POST',
                dataType: 'json',
                data: { ColId: request.term },
                success: function (data) { response(data); }
            });
        },
        //select
    });
}
