/*
 * The exam page's own script (jQuery). The page is the body the paper's PageTemplate.xsl writes:
 * hidden fields PageResponse (hex of UTF-16 JSON), PageFlag (JSON with ' for "), SN_Place_Table,
 * and the item views (div.item#item-<SID>, div.subitem#subitem-<SID>, the interactions
 * .choice-interaction, .text-entry, .inline-choice, .gap-match, .docedit-interaction and
 * .fileoperations-interaction, each with its interaction SID as id).
 * Page to host: window.external.ScriptNotify(json) with the InvokeNotify messages the host decodes
 * (PageResponseInvokeNotify, PageFlagInvokeNotify, OnPageItemAttrValLooking, OnPageExecuteEIA,
 * OnPageExecuteEMA). Host to page: GetPageResponse, SetPageResponse, SetPageFlag, SetPageFocus,
 * GetPageItemContent.
 */

function ScriptNotify(notify) {
    if (window.external && window.external.ScriptNotify) window.external.ScriptNotify(JSON.stringify(notify));
}

// The element path of an element of an item view: item, sub-item and interaction SIDs.
function ElementPath(el) {
    var $el = $(el);
    return {
        Item: ($el.closest('.item').attr('id') || '').replace(/^item-/, ''),
        SubItem: ($el.closest('.subitem').attr('id') || '').replace(/^subitem-/, ''),
        Interaction: $el.closest('[id]:not(.item,.subitem)').attr('id') || ''
    };
}

// An interaction's answer: the chosen choice SIDs, the text, or the chosen gap texts in gap order
// (an empty place for an empty gap), joined by ','; '' when nothing is answered.
function InteractionAnswer($i) {
    if ($i.hasClass('choice-interaction')) return $i.find('input:checked').map(function () { return this.value; }).get().join(',');
    if ($i.hasClass('gap-match')) {
        var gaps = $i.find('select.gap').map(function () { return $(this).val(); }).get().join(',');
        return gaps.replace(/,/g, '') ? gaps : '';
    }
    return $i.val() || '';
}

function SetInteractionAnswer($i, answer) {
    var values = (answer || '').split(',');
    if ($i.hasClass('choice-interaction')) $i.find('input').each(function () { this.checked = $.inArray(this.value, values) >= 0; });
    else if ($i.hasClass('gap-match')) $i.find('select.gap').each(function (n) { $(this).val(values[n] || ''); });
    else $i.val(answer || '').trigger('autosize.resize');
}

function ResponseItem($i) {
    var path = ElementPath($i), answer = InteractionAnswer($i);
    return { Page: '', Item: path.Item, SubItem: path.SubItem, Interaction: $i.attr('id'), Answer: answer, Display: answer, Parameters: '', State: answer ? '2' : '0' };
}

function Interactions() {
    return $('.choice-interaction, .text-entry, .inline-choice, .gap-match');
}

function ElementOf(path) {
    return $('#' + (path.Interaction || (path.SubItem ? 'subitem-' + path.SubItem : 'item-' + path.Item)));
}

// An SN shows whether its element holds an answer.
function ShowAnswered() {
    $('.sn').each(function () {
        var $e = ElementOf($(this).data('path')), $i = $e.find(Interactions()).add($e.filter(Interactions()));
        $(this).toggleClass('answered', $i.filter(function () { return InteractionAnswer($(this)) !== ''; }).length > 0);
    });
}

function GetPageResponse() {
    return JSON.stringify({ FunctionName: 'GetPageResponse', Family: 'PageResponseInvokeNotify', PageResponseItems: Interactions().map(function () { return ResponseItem($(this)); }).get() });
}

function SetPageResponse(json) {
    if (!json) return;
    $.each(JSON.parse(json).PageResponseItems || [], function (n, r) { SetInteractionAnswer($('#' + r.Interaction), r.Answer); });
    ShowAnswered();
}

function SetPageFlag(json) {
    if (!json) return;
    $.each(JSON.parse(json).PageFlagItems || [], function (n, f) {
        $('.sn').filter(function () { var p = $(this).data('path'); return p.Item == f.Item && p.SubItem == f.SubItem && p.Interaction == f.Interaction; })
            .toggleClass('marked', f.State == 1);
    });
}

function SetPageFocus(json) {
    var $t = ElementOf(JSON.parse(json).PageFocusItems[0]);
    if ($t.length == 0) return;
    $t[0].scrollIntoView(true);
    var field = $t.find('input, textarea, select').andSelf().filter('input, textarea, select')[0];
    if (field) field.focus();
}

function GetPageItemContent(item) {
    return JSON.stringify({ FunctionName: 'GetPageItemContent', Family: 'PageItemContentInvokeNotify', Page: '', Item: item, ItemContent: $('#item-' + item).html() || '' });
}

// Item-attribute lookup (the help button asks for '_attr_help'), and the external interaction and material applications.
function LookItemAttr(item, attr) {
    ScriptNotify({ FunctionName: 'OnPageItemAttrValLooking', Family: 'PageItemAttrInvokeNotify', PageItemAttrItems: [{ Page: '', Item: item, Attr: attr, Parameters: '' }] });
}

function ExecuteEIA(item, interaction, eiaInfoText) {
    ScriptNotify({ FunctionName: 'OnPageExecuteEIA', Family: 'PageEIAInvokeNotify', Page: '', Item: item, Interaction: interaction, EIAInfoText: eiaInfoText });
}

function ExecuteEMA(item, interaction, emaName, emaFileName) {
    ScriptNotify({ FunctionName: 'OnPageExecuteEMA', Family: 'PageEMAInvokeNotify', Page: '', Item: item, Interaction: interaction, EMAName: emaName, EMAFileName: emaFileName });
}

// Hex of UTF-16 (little-endian) text back to the text.
function HexToText(hex) {
    var s = '';
    for (var n = 0; n + 3 < hex.length; n += 4) s += String.fromCharCode(parseInt(hex.substr(n, 2), 16) + 256 * parseInt(hex.substr(n + 2, 2), 16));
    return s;
}

$(function () {
    // SN places: {'item/subitem/interaction':'SN text'}; a click on an SN marks or unmarks its element.
    var places = JSON.parse(($('#SN_Place_Table').val() || '{}').replace(/'/g, '"'));
    $.each(places, function (key, text) {
        var p = key.split('/'), path = { Item: p[0], SubItem: p[1], Interaction: p[2] };
        var $sn = $('<span class="sn"></span>').text(text).data('path', path).toggleClass('big', !path.SubItem && !path.Interaction);
        if (path.Interaction) $('#' + path.Interaction).before($sn);
        else if (path.SubItem) $('#subitem-' + path.SubItem).prepend($sn);
        else $('#item-' + path.Item + ' > .item-head').prepend($sn);
    });
    $('.item > .item-head').each(function () {
        var item = ($(this).parent().attr('id') || '').replace(/^item-/, '');
        $('<span class="help"></span>').click(function () { LookItemAttr(item, '_attr_help'); }).appendTo(this);
    });
    $(document).on('click', '.sn', function () {
        var p = $(this).toggleClass('marked').data('path');
        ScriptNotify({ FunctionName: 'SetPageFlag', Family: 'PageFlagInvokeNotify', PageFlagItems: [{ Page: '', Item: p.Item, SubItem: p.SubItem, Interaction: p.Interaction, InteractionSeq: '', State: $(this).hasClass('marked') ? 1 : 0, Context: '', Parameters: '' }] });
    });
    $(document).on('change', '.choice-interaction input, .gap-match select, .inline-choice, .text-entry', function () {
        var $i = $(this).closest('.choice-interaction, .gap-match');
        if ($i.length == 0) $i = $(this);
        ScriptNotify({ FunctionName: 'SetPageResponse', Family: 'PageResponseInvokeNotify', PageResponseItems: [ResponseItem($i)] });
        ShowAnswered();
    });
    $(document).on('click', '.docedit-interaction, .fileoperations-interaction', function () {
        ExecuteEIA(ElementPath(this).Item, this.id, $(this).attr('data-doctype') || $(this).attr('data-code') || '');
    });
    if ($.fn.autosize) $('textarea.text-entry').autosize();
    var response = $('#PageResponse').val(), flag = $('#PageFlag').val();
    if (response) SetPageResponse(HexToText(response));
    if (flag) SetPageFlag(flag.replace(/'/g, '"'));
});
