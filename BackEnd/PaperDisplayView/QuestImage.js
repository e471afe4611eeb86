/*
 * The item images of the exam page (jQuery). An item's image names its resource by file name
 * (<resource SID>.<ext> under the page's resource base address). On load the page's
 * ResSID_ResPath_Table field ({'SID':'path',...}) gives each such image its path in the paper
 * package; the host may also call SetQuestionImage with rows "SID,width,height,path;".
 */

function ResourceSID(img) {
    var name = ($(img).attr('src') || '').split(/[\/\\]/).pop();
    return name.replace(/\.[^.]*$/, '');
}

function SetImage(sid, path, width, height) {
    $('img').filter(function () { return ResourceSID(this) == sid; }).each(function () {
        $(this).attr('src', path);
        if (width > 0) $(this).attr('width', width);
        if (height > 0) $(this).attr('height', height);
    });
}

function SetQuestionImage(table) {
    $.each((table || '').split(';'), function (n, row) {
        var f = $.trim(row).split(',');
        if (f.length >= 4) SetImage(f[0], f.slice(3).join(','), parseInt(f[1], 10), parseInt(f[2], 10));
    });
}

$(function () {
    var table = JSON.parse(($('#ResSID_ResPath_Table').val() || '{}').replace(/'/g, '"'));
    $.each(table, function (sid, path) { SetImage(sid, path); });
});
