#!/usr/bin/env python3
"""Stand-in for the signage server (and for the MGM forecast files), for trying TormeTec here.

    python3 stubs/signage_server.py <port> <folder>

Listens on 127.0.0.1:<port>. /restapi?...&method=videoList&sign=<code> answers the list in
<folder>/devices/<code>.json (a JSON list of entries: "image - <seconds> - /uploads/<file>",
"/uploads/<video>", "news") as {"customData": [{"signageSourceFK": entry}, ...],
"customData2": "<URL of /news.json>"}; an unknown code gets 404. Any other path is the file under
<folder>, 404 when absent. In news.json, GalleryImages given as paths ("/newsimages/x.jpg") are
handed out as URLs on this server's own address and port.
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlparse


class Handler(BaseHTTPRequestHandler):
    def base(self):
        return 'http://127.0.0.1:%d' % self.server.server_address[1]

    def send(self, status, body, kind='application/octet-stream'):
        self.send_response(status)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlparse(self.path)
        if url.path == '/restapi':
            self.video_list(parse_qs(url.query))
            return
        path = os.path.realpath(os.path.join(self.server.folder, unquote(url.path).lstrip('/')))
        if not path.startswith(self.server.folder + os.sep) or not os.path.isfile(path):
            self.send(404, b'not found', 'text/plain')
            return
        with open(path, 'rb') as f:
            body = f.read()
        if os.path.basename(path) == 'news.json':
            items = json.loads(body)
            for item in items:
                item['GalleryImages'] = [self.base() + p if p.startswith('/') else p for p in item['GalleryImages']]
            body = json.dumps(items, ensure_ascii=False).encode('utf-8')
        self.send(200, body, 'application/json' if path.endswith('.json') else 'application/octet-stream')

    def video_list(self, query):
        code = query.get('sign', [''])[0]
        device = os.path.join(self.server.folder, 'devices', os.path.basename(code) + '.json')
        if query.get('method', [''])[0] != 'videoList' or not code or not os.path.isfile(device):
            self.send(404, b'unknown device', 'text/plain')
            return
        with open(device, encoding='utf-8') as f:
            entries = json.load(f)
        answer = {'customData': [{'signageSourceFK': e} for e in entries], 'customData2': self.base() + '/news.json'}
        self.send(200, json.dumps(answer, ensure_ascii=False).encode('utf-8'), 'application/json')


def main():
    port, folder = int(sys.argv[1]), os.path.realpath(sys.argv[2])
    server = ThreadingHTTPServer(('127.0.0.1', port), Handler)
    server.folder = folder
    print('signage server stand-in on 127.0.0.1:%d serving %s' % (server.server_address[1], folder), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
