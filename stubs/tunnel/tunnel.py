# Stand-in for the vendor's update web server behind Net.tunnel: answers from data/ and from what is posted.
import base64, io, json, os, re, sys, threading, time, zipfile
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote

DATA = os.environ.get('TUNNEL_DATA') or os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data')
RECEIVED = os.path.join(DATA, 'received')  # what clients posted: number ranges, user log
LOCK = threading.Lock()
NOFA_COLS = ['nofa_id', 'cor_id', 'uni_id', 'dvs', 'batch', 'year', 'number_start', 'number_end', 'spare', 'last_number']


def load(name, default):
    path = os.path.join(DATA, name)
    return json.load(open(path, encoding='utf-8')) if os.path.exists(path) else default


def save(name, value):
    os.makedirs(RECEIVED, exist_ok=True)
    with open(os.path.join(RECEIVED, name), 'w', encoding='utf-8') as f:
        json.dump(value, f, indent=1)


def packages():
    """Update packages: data/updates/<id>.sql, whose header lines '-- key: value' give db_dest, dept and is_active."""
    folder = os.path.join(DATA, 'updates')
    for name in sorted(os.listdir(folder)):
        if name.endswith('.sql'):
            sql = open(os.path.join(folder, name), encoding='utf-8').read()
            head = dict(re.findall(r'^-- (\w+): *(.*?)\s*$', sql, re.M))
            yield dict(head, id=name[:-4], sql=sql)


def sql_values(sql):
    """The rows of 'insert into t (cols) VALUES (...), (...) [ON DUPLICATE ...]' as dicts: 'x' -> str, numbers, NULL -> None."""
    tokens = re.findall(r"'(?:[^'\\]|\\.)*'|[(),]|[^\s(),']+", sql)
    upper = [t.upper() for t in tokens]
    if 'DUPLICATE' in upper:  # the ON DUPLICATE KEY UPDATE part holds no rows
        tokens = tokens[:upper.index('DUPLICATE') - 1]
    cols, rows, i = None, [], 0
    while i < len(tokens):
        if tokens[i] == '(' and cols is None:
            j = tokens.index(')', i)
            cols = [t.strip('`') for t in tokens[i + 1:j] if t != ',']
            i = j
        elif cols is not None and tokens[i].upper() in ('VALUES', 'VALUE'):
            i += 1
            while i < len(tokens) and tokens[i] == '(':
                vals, i = [], i + 1
                while tokens[i] != ')':
                    if tokens[i] != ',':
                        vals.append(literal(tokens[i]))
                    i += 1
                rows.append(dict(zip(cols, vals)))
                i += 2 if i + 1 < len(tokens) and tokens[i + 1] == ',' else 1
            break
        i += 1
    return rows


def literal(tok):
    if tok.startswith("'"):
        return re.sub(r'\\(.)', lambda m: {'n': '\n', 'r': '\r', 't': '\t', '0': '\0'}.get(m.group(1), m.group(1)), tok[1:-1])
    if tok.upper() == 'NULL':
        return None
    for kind in (int, float):
        try:
            return kind(tok)
        except ValueError:
            pass
    return tok


def sql_literal(v):
    if v is None:
        return 'NULL'
    if isinstance(v, (int, float)):
        return str(v)
    return "'" + str(v).replace('\\', '\\\\').replace("'", "\\'") + "'"


class Handler(BaseHTTPRequestHandler):
    def reply(self, body, ctype='application/json', code=200):
        if not isinstance(body, bytes):
            body = (body if isinstance(body, str) else json.dumps(body)).encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = unquote(self.path.split('?')[0])
        if path == '/':
            return self.reply('tunnel stand-in: syversion.php, syupdate.php, msnofadvs.php, syuserlog.php, files/\n', 'text/plain')
        name = path[len('/files/'):] if path.startswith('/files/') else ''
        file = os.path.join(DATA, 'files', name)
        if name and '/' not in name and os.path.isfile(file):
            return self.reply(open(file, 'rb').read(), 'application/octet-stream')
        self.reply({'error': 'not found: ' + path}, code=404)

    def do_POST(self):
        form = {k: v[-1] for k, v in parse_qs(self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8'), keep_blank_values=True).items()}
        page, action = self.path.split('?')[0].strip('/'), form.get('action', '').lower()
        handler = {('syversion.php', 'select'): self.versions, ('syupdate.php', 'select'): self.updates,
                   ('syupdate.php', 'sbindata'): self.bindata, ('msnofadvs.php', 'sync'): self.nofa,
                   ('syuserlog.php', 'insert'): self.userlog, ('syuserlog.php', 'select'): self.userlog}.get((page, action))
        if handler is None:
            return self.reply({'error': 'unknown page/action: %s %s' % (page, action)}, code=400)
        with LOCK:
            table, data, effected = handler(form, action)
        self.reply({'table': table, 'effected': effected, 'data': data})

    def versions(self, form, action):
        base = 'http://%s/files/' % self.headers.get('Host', '%s:%d' % self.server.server_address)
        rows = []
        for v in load('versions.json', []):
            file = os.path.join(DATA, 'files', v['file'])
            rows.append({'id': v['id'], 'mod_id': v['mod_id'], 'sub_mod': v['sub_mod'], 'version': v['version'], 'remark': v['remark'],
                         'update_date': datetime.fromtimestamp(int(os.path.getmtime(file))).isoformat(),
                         'is_must_update': int(v.get('is_must_update', 0)), 'url': base + v['file']})
        return 'sy_version', rows, len(rows)

    def updates(self, form, action):
        rows = [{'id': p['id'], 'db_dest': p['db_dest'], 'dept': p['dept'], 'db_count': str(len(p['db_dest'].split(';'))),
                 'is_active': p.get('is_active', '1')} for p in packages() if p.get('is_active', '1') == '1']
        return 'sy_update', rows, len(rows)

    def bindata(self, form, action):
        rows = []
        for p in packages():
            if p['id'] == form.get('id'):
                buf = io.BytesIO()
                with zipfile.ZipFile(buf, 'w', zipfile.ZIP_DEFLATED) as z:
                    z.writestr(p['id'], p['sql'])  # meldano unzips it to temps\<id> and sources that file
                rows.append({'id': p['id'], 'data_bin': base64.b64encode(buf.getvalue()).decode('ascii')})
        return 'sy_update', rows, len(rows)

    def nofa(self, form, action):
        cor, uni = form.get('cor_id', ''), form.get('uni_id', '')
        posted = load('received/nofa.json', {})
        mine = posted.setdefault(cor + '|' + uni, {})
        for r in sql_values(form.get('kueri', '')):
            mine[str(r['nofa_id'])] = {c: r.get(c) for c in NOFA_COLS}
        save('nofa.json', posted)
        held = {str(r['nofa_id']): r for r in load('nofa.json', []) if (r['cor_id'], r['uni_id']) == (cor, uni)}  # shipped ranges
        held.update(mine)
        values = ''.join('(' + ','.join(sql_literal(r.get(c)) for c in NOFA_COLS) + '), ' for _, r in sorted(held.items(), key=lambda kv: int(kv[0])))
        sql = 'INSERT IGNORE INTO ms_nofa_dvs (%s) VALUES %s' % (', '.join('`%s`' % c for c in NOFA_COLS), values)
        return 'ms_nofa_dvs', sql if held else '', len(held)

    def userlog(self, form, action):
        log = load('received/userlog.json', [])
        if action == 'insert':
            log.append(dict(((k, form.get(k, '')) for k in ('use_id', 'mod_id', 'db', 'computer', 'network')),
                            ip=self.client_address[0], date=time.strftime('%Y-%m-%dT%H:%M:%S')))
            save('userlog.json', log)
            return 'sy_user_log', log[-1:], 1
        rows = [e for e in log if e['use_id'] == form.get('use_id', e['use_id'])]
        return 'sy_user_log', rows, len(rows)


if __name__ == '__main__':
    port = int(sys.argv[1] if len(sys.argv) > 1 else os.environ.get('TUNNEL_PORT', 8088))
    print('tunnel: http://127.0.0.1:%d/ serving %s' % (port, DATA), flush=True)
    ThreadingHTTPServer(('127.0.0.1', port), Handler).serve_forever()
