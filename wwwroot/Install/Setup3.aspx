<%@ Page Language="C#" Inherits="Install.Setup3" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= ProductName %> 安装 - 第三步：创建数据表</title></head>
<body>
<h2><%= ProductName %> 安装 - 第三步：创建数据表</h2>
<div id="press">正在创建数据表……</div>
<div id="tables"></div>
<div id="error" style="color:red"></div>
<p id="next" style="display:none"><a href="Setup4.aspx">下一步：站点与管理员设置</a></p>
<p id="back" style="display:none"><a href="Setup2.aspx">返回上一步</a></p>
<script>
// 轮询建表进度：进度：正在创建N/M,tables,([t1]|[t2]…),error,<msg>,end
var step = 1;
function poll() {
    var x = new XMLHttpRequest();
    x.open("POST", "Setup3.aspx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onload = function () {
        var t = x.responseText, m = /^(进度：正在创建(\d+)\/(\d+))(,tables,\((.*?)\))?,error,(.*),end$/.exec(t);
        if (!m) { document.getElementById("error").innerHTML = t; return; }
        document.getElementById("press").innerHTML = m[1];
        if (m[5]) document.getElementById("tables").innerHTML = m[5].split("|").join(" ");
        if (m[6]) { document.getElementById("error").innerHTML = m[6]; document.getElementById("back").style.display = ""; return; }
        if (m[2] == m[3] && m[3] != "0") { document.getElementById("next").style.display = ""; return; }
        step++;
        setTimeout(poll, 500);
    };
    x.send("step=" + step);
}
poll();
</script>
<%= FootLink %>
</body>
</html>
