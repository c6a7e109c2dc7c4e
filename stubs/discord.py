# Stand-in for the Discord desktop app's IPC socket and Discord's webhook endpoint.
# It prints each frame and webhook body it receives.
import getpass, http.server, json, os, socketserver, struct, sys, threading


class Ipc(socketserver.StreamRequestHandler):
    def send(self, data):
        body = json.dumps(data).encode()
        self.wfile.write(struct.pack('<II', 1, len(body)) + body)

    def handle(self):
        while len(head := self.rfile.read(8)) == 8:
            op, length = struct.unpack('<II', head)
            data = json.loads(self.rfile.read(length))
            print('frame', op, json.dumps(data), flush=True)
            if op == 0:
                client_id = data['client_id']
                config = {'cdn_host': 'localhost', 'api_endpoint': '//localhost/api', 'environment': 'local'}
                self.send({'cmd': 'DISPATCH', 'evt': 'READY', 'data': {'v': 1, 'config': config, 'user': {'username': getpass.getuser()}}})
            elif op == 1 and data['cmd'] == 'SET_ACTIVITY':
                activity = dict(data['args']['activity'], application_id=client_id)
                self.send({'cmd': 'SET_ACTIVITY', 'nonce': data['nonce'], 'evt': None, 'data': activity})
            elif op == 2:
                return


class Webhook(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        try:
            data = json.loads(self.rfile.read(int(self.headers['Content-Length'])))
            print('webhook', json.dumps(data), flush=True)
            self.send_response(204)
        except ValueError:
            self.send_response(400)
        self.end_headers()


path = os.path.join(os.environ.get('XDG_RUNTIME_DIR', '/tmp'), 'discord-ipc-0')
if os.path.exists(path):
    os.remove(path)
ipc = socketserver.ThreadingUnixStreamServer(path, Ipc)
threading.Thread(target=ipc.serve_forever, daemon=True).start()
http.server.ThreadingHTTPServer(('127.0.0.1', int((sys.argv + ['8787'])[1])), Webhook).serve_forever()
