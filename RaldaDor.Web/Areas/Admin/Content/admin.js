// Fills each table.grid from its controller's Search action (POST; JSON with Records and
// TotalRecordCount), taking the fields of the form whose data-grid names the table, with sorting
// by the column headers, paging, and per row a link to AddEdit and a delete (a POST with the
// layout's anti-forgery token).
(function () {
    var token = document.querySelector('input[name="__RequestVerificationToken"]');
    function format(value) {
        var date = /^\/Date\((-?\d+)\)\/$/.exec(value);
        if (date) return new Date(+date[1]).toISOString().slice(0, 10);
        return value === null || value === undefined ? '' : String(value);
    }
    Array.prototype.forEach.call(document.querySelectorAll('table.grid'), function (table) {
        var start = 0, pageSize = 10, sorting = table.getAttribute('data-sorting');
        var form = document.querySelector('form[data-grid="' + table.id + '"]');
        var pager = document.querySelector('.pager[data-grid="' + table.id + '"]');
        var headers = table.tHead.rows[0].cells;
        function remove(id) {
            if (!confirm('Delete this record?')) return;
            var url = table.getAttribute('data-delete') + '/' + id;
            if (table.hasAttribute('data-delete-navigates')) {
                var post = document.createElement('form');
                post.method = 'post';
                post.action = url;
                post.appendChild(token.cloneNode());
                document.body.appendChild(post).submit();
                return;
            }
            var body = new URLSearchParams();
            body.set(token.name, token.value);
            fetch(url, { method: 'POST', body: body, credentials: 'same-origin' }).then(load, load);
        }
        function load() {
            var body = new URLSearchParams(form ? new FormData(form) : undefined);
            body.set('jtStartIndex', start);
            body.set('jtPageSize', pageSize);
            body.set('jtSorting', sorting);
            fetch(table.getAttribute('data-search'), { method: 'POST', body: body, credentials: 'same-origin' })
                .then(function (response) { return response.json(); })
                .then(function (data) {
                    var tbody = table.tBodies[0];
                    tbody.innerHTML = '';
                    data.Records.forEach(function (record) {
                        var row = tbody.insertRow();
                        Array.prototype.forEach.call(headers, function (th) {
                            var cell = row.insertCell(), field = th.getAttribute('data-field');
                            if (field) { cell.textContent = format(record[field]); return; }
                            var edit = document.createElement('a');
                            edit.href = table.getAttribute('data-edit') + '/' + record.Id;
                            edit.textContent = 'Edit';
                            var del = document.createElement('button');
                            del.type = 'button';
                            del.textContent = 'Delete';
                            del.onclick = function () { remove(record.Id); };
                            cell.appendChild(edit);
                            cell.appendChild(document.createTextNode(' '));
                            cell.appendChild(del);
                        });
                    });
                    var pages = Math.max(1, Math.ceil(data.TotalRecordCount / pageSize));
                    pager.innerHTML = '';
                    [['Previous', start - pageSize, start > 0], ['Next', start + pageSize, start + pageSize < data.TotalRecordCount]]
                        .forEach(function (b) {
                            var button = document.createElement('button');
                            button.type = 'button';
                            button.textContent = b[0];
                            button.disabled = !b[2];
                            button.onclick = function () { start = b[1]; load(); };
                            pager.appendChild(button);
                        });
                    pager.appendChild(document.createTextNode(' Page ' + (start / pageSize + 1) + ' of ' + pages +
                        ', ' + data.TotalRecordCount + ' records'));
                })
                .catch(function () { pager.textContent = 'The records could not be loaded.'; });
        }
        Array.prototype.forEach.call(headers, function (th) {
            var field = th.getAttribute('data-sort');
            if (!field) return;
            th.onclick = function () {
                sorting = field + (sorting === field + ' ASC' ? ' DESC' : ' ASC');
                start = 0;
                load();
            };
        });
        if (form) form.onsubmit = function (e) { e.preventDefault(); start = 0; load(); };
        load();
    });
})();
