#!/usr/bin/env python3
"""Stand-in for the servers the program calls, listening on 127.0.0.1 only.

It does the work of each call from what it holds and receives:
- update check (/api2/CheckForUpdates and, for update.txt's "test", /api2/CheckForStageUpdates):
  the latest version of the application named in the request, the address it serves that
  version's installer from, and its description (a head, then zh-TW, zh-CN, ja-JP and English,
  "#section#" between them and "#sting#" between lines);
- installer download (/installer/NAME): the file given with --installer;
- member service (/Vendor/Members/...): REQUESTLOGIN hands out a new salt for the account,
  LOGINCHECKWITHKEY checks SHA1(password + salt) against the accounts it holds and hands out a
  token, WITHTOKEN gives the nickname of the token's account;
- ad services (.../Gallery/DISPLAYBANNER and VIEWBANNER): count each report per region and image
  group, for requests that carry an access key; .../Gallery/COUNTS lists the counts;
  .../Gallery/BANNERLIST gives a page's banners for a region and language, with the access key
  their reports need, and /banner/NAME.png draws each banner's image.

Usage: server.py --port 8765 --latest 3.7.0 --account user@example.com:secret:Nick
"""
import argparse
import hashlib
import json
import secrets
import struct
import zlib
from collections import Counter
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse


def banner_png(name, width=728, height=90):
    """A banner image: a band of a colour taken from its name, lighter towards the bottom."""
    r, g, b = hashlib.sha1(name.encode()).digest()[:3]
    rows = b''.join(b'\0' + bytes((min(255, r + y), min(255, g + y), min(255, b + y))) * width for y in range(height))

    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 2, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(rows)) + chunk(b'IEND', b''))


def serve(args):
    accounts = {}
    for account in args.account:
        email, password, nickname = account.split(':', 2)
        accounts[email] = {'password': password, 'nickname': nickname}
    salts, tokens, reports = {}, {}, Counter()
    catalogue = {'CheckForUpdates': args.latest, 'CheckForStageUpdates': args.stage_latest}

    class Handler(BaseHTTPRequestHandler):
        def reply(self, body, content_type='application/json'):
            data = body if isinstance(body, bytes) else (json.dumps(body) + '\n').encode()
            self.send_response(200)
            self.send_header('Content-Type', content_type)
            self.send_header('Content-Length', str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def do_GET(self):
            url = urlparse(self.path)
            query = {k: v[0] for k, v in parse_qs(url.query).items()}
            parts = url.path.strip('/').split('/')
            if parts[0] == 'api2' and len(parts) == 2 and parts[1] in catalogue:
                app = query.get('app', '')
                version = catalogue[parts[1]]
                host = self.headers.get('Host')
                # A head section, then zh-TW, zh-CN, ja-JP and English, each led by its name.
                description = '#section#'.join(
                    ['Version %s' % version] + ['%s#sting#Version %s#sting#%s' % (language, version, text) for language, text in (
                        ('zh-TW', '改進與修正。'), ('zh-CN', '改进与修正。'), ('ja-JP', '改善と修正。'), ('en-US', 'Improvements and fixes.'))])
                return self.reply({app: {'latest_version': version,
                                         'download_url': 'http://%s/installer/BraviTraSetup-%s.exe' % (host, version),
                                         'fingerprint': hashlib.sha1(app.encode()).hexdigest(),
                                         'description': description}})
            if parts[0] == 'installer' and args.installer:
                with open(args.installer, 'rb') as installer:
                    return self.reply(installer.read(), 'application/octet-stream')
            if parts[:2] == ['Vendor', 'Members'] and len(parts) >= 3:
                return self.member(parts[2])
            if parts[0] == 'banner' and len(parts) == 2:
                return self.reply(banner_png(parts[1]), 'image/png')
            if 'Gallery' in parts[:2] and parts.index('Gallery') + 1 < len(parts):
                call = parts[parts.index('Gallery') + 1]
                if call == 'BANNERLIST':
                    host = self.headers.get('Host')
                    name = '%s_%s_%s' % (query.get('page', 'cover'), query.get('region', ''), query.get('targetlang', ''))
                    return self.reply({'retCode': 0, 'AccessKey': hashlib.sha1(name.encode()).hexdigest()[:16],
                                       'banners': [{'image': 'http://%s/banner/%s_%d.png' % (host, name, group),
                                                    'link': 'http://%s/page/%s_%d' % (host, name, group),
                                                    'start': '2020-01-01 00:00:00', 'end': '2099-12-31 23:59:59', 'group': group}
                                                   for group in (1, 2, 3)]})
                if call == 'COUNTS':
                    return self.reply({'%s/%s/%s' % k: n for k, n in reports.items()})
                if not self.headers.get('key'):
                    return self.reply({'retCode': 1, 'retMessage': 'no access key'})
                reports[(call, query.get('region', ''), query.get('imageGroup', ''))] += 1
                return self.reply({'retCode': 0, 'retMessage': 'counted'})
            self.send_error(404)

        def member(self, call):
            email = self.headers.get('EMAIL', '')
            if call == 'REQUESTLOGIN':
                salts[email] = secrets.token_hex(8)
                return self.reply({'retCode': '0', 'retMessage': salts[email]})
            if call == 'LOGINCHECKWITHKEY':
                account = accounts.get(email)
                if account is None:
                    return self.reply({'retCode': '1', 'retMessage': 'email is not exist'})
                expected = hashlib.sha1((account['password'] + salts.pop(email, '')).encode()).hexdigest()
                if self.headers.get('PASS', '') != expected:
                    return self.reply({'retCode': '1', 'retMessage': 'password is not correct'})
                token = secrets.token_hex(16)
                tokens[token] = email
                return self.reply({'retCode': '0', 'retMessage': token})
            if call == 'WITHTOKEN':
                token = self.headers.get('token', '')
                if token not in tokens:
                    return self.reply({'retCode': '2', 'retMessage': 'no available record', 'memberList': []})
                return self.reply({'retCode': '0', 'retMessage': token,
                                   'memberList': [{'nickname': accounts[tokens[token]]['nickname']}]})
            self.send_error(404)

        def log_message(self, format, *values):
            pass

    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=8765)
    parser.add_argument('--latest', default='3.6.9')
    parser.add_argument('--stage-latest', default='3.6.9')
    parser.add_argument('--account', action='append', default=[])
    parser.add_argument('--installer')
    serve(parser.parse_args())
