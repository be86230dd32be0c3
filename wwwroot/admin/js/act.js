// 会员与订单页：点到 Action.ashx 的链接或调用 act(url) 时后台执行操作，提示答复后刷新
function act(url) {
    var x = new XMLHttpRequest();
    x.open('GET', url + (url.indexOf('?') < 0 ? '?' : '&') + 't=' + new Date().getTime(), false);
    x.send();
    alert(x.responseText);
    location.reload();
    return false;
}
document.addEventListener('click', function (e) {
    var a = e.target.closest ? e.target.closest('a') : null;
    if (a && a.href.indexOf('Action.ashx') > -1 && (!a.getAttribute('data-confirm') || confirm(a.getAttribute('data-confirm')))) {
        e.preventDefault();
        act(a.href);
    } else if (a && a.getAttribute('data-confirm')) {
        e.preventDefault();
    }
});
function val(id) { return encodeURIComponent(document.getElementById(id).value); }
