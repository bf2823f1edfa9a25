<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<%-- Its script stands in for the grid's client side, which can't be had here. --%>
<!DOCTYPE html>
<html>
<body>
    <select id="group" onchange="load()">
        <option value="">none</option><option>ID</option><option>Name</option><option>UnitPrice</option>
    </select>
    <table>
        <thead><tr><th>ID</th><th>Name</th><th>UnitPrice</th></tr></thead>
        <tbody id="rows"></tbody>
        <tfoot><tr><td colspan="2"></td><td id="sum"></td></tr></tfoot>
    </table>
    <script>
        function row(cells) {
            return "<tr><td>" + cells.join("</td><td>") + "</td></tr>";
        }
        function items(products) {
            return products.map(function (p) { return row([p.ID, p.Name, p.UnitPrice]); }).join("");
        }
        function load() {
            var group = document.getElementById("group").value;
            var form = new URLSearchParams({ aggregates: "UnitPrice-sum" });
            if (group) form.append("groupBy", group + "-asc");
            fetch("<%= Url.Action("_Select") %>", { method: "POST", body: form })
                .then(function (response) { return response.json(); })
                .then(function (result) {
                    document.getElementById("rows").innerHTML = !group ? items(result.Data) : result.Data.map(function (g) {
                        return row([g.Key, "", ""]) + items(g.Items) + row(["", "", g.Aggregates.UnitPrice.Sum]);
                    }).join("");
                    document.getElementById("sum").textContent = result.Aggregates.UnitPrice.Sum;
                });
        }
        load();
    </script>
</body>
</html>
