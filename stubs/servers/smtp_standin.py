# Stand-in for the mail server (classes/system.cs SendMail: SmtpClient with EnableSsl, i.e. STARTTLS,
# and a user/password). Any AUTH PLAIN/LOGIN is accepted; each message is stored as a .eml file.
# Usage: smtp_standin.py HOST PORT CERTFILE KEYFILE OUTDIR
import base64, itertools, os, socketserver, ssl, sys, time

host, port, certfile, keyfile, outdir = sys.argv[1:6]
ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
ctx.load_cert_chain(certfile, keyfile)
ctx.set_ciphers('DEFAULT:@SECLEVEL=0')  # Mono's TLS client signs only in ways level 1 and up refuse
counter = itertools.count(1)


class Handler(socketserver.BaseRequestHandler):
    def send(self, line):
        self.w.write(line.encode() + b'\r\n')
        self.w.flush()

    def read(self):
        line = self.r.readline(65536)
        if not line:
            raise EOFError
        return line.rstrip(b'\r\n').decode('utf-8', 'replace')

    def open_files(self, sock):
        self.sock = sock
        self.r, self.w = sock.makefile('rb'), sock.makefile('wb')

    def handle(self):
        self.open_files(self.request)
        tls, user, sender, rcpts = False, '', '', []
        self.send('220 localhost ESMTP serwis stand-in')
        try:
            while True:
                line = self.read()
                cmd, _, arg = line.partition(' ')
                cmd = cmd.upper()
                if cmd in ('EHLO', 'HELO'):
                    sender, rcpts = '', []
                    ext = ([] if tls else ['STARTTLS']) + ['AUTH PLAIN LOGIN', '8BITMIME']
                    self.send('250-localhost' if cmd == 'EHLO' else '250 localhost')
                    if cmd == 'EHLO':
                        for i, e in enumerate(ext):
                            self.send(('250 ' if i == len(ext) - 1 else '250-') + e)
                elif cmd == 'STARTTLS' and not tls:
                    self.send('220 2.0.0 Ready to start TLS')
                    self.open_files(ctx.wrap_socket(self.request, server_side=True))
                    tls, sender, rcpts = True, '', []
                elif cmd == 'AUTH':
                    mech, _, data = arg.partition(' ')
                    if mech.upper() == 'PLAIN':
                        if not data:
                            self.send('334 ')
                            data = self.read()
                        user = base64.b64decode(data).split(b'\0')[1].decode()
                    elif mech.upper() == 'LOGIN':
                        if not data:
                            self.send('334 VXNlcm5hbWU6')
                            data = self.read()
                        user = base64.b64decode(data).decode()
                        self.send('334 UGFzc3dvcmQ6')
                        self.read()
                    else:
                        self.send('504 5.5.4 Unrecognized authentication type')
                        continue
                    self.send('235 2.7.0 Authentication successful')
                elif cmd == 'MAIL':
                    sender, rcpts = arg.partition(':')[2].strip(), []
                    self.send('250 2.1.0 OK')
                elif cmd == 'RCPT':
                    rcpts.append(arg.partition(':')[2].strip())
                    self.send('250 2.1.5 OK')
                elif cmd == 'DATA':
                    if not rcpts:
                        self.send('503 5.5.1 RCPT first')
                        continue
                    self.send('354 End data with <CR><LF>.<CR><LF>')
                    body = []
                    while True:
                        raw = self.r.readline(1 << 20)
                        if not raw or raw.rstrip(b'\r\n') == b'.':
                            break
                        body.append(raw[1:] if raw.startswith(b'..') else raw)
                    self.save(sender, rcpts, user, tls, b''.join(body))
                    sender, rcpts = '', []
                    self.send('250 2.0.0 OK: queued')
                elif cmd == 'RSET':
                    sender, rcpts = '', []
                    self.send('250 2.0.0 OK')
                elif cmd == 'NOOP':
                    self.send('250 2.0.0 OK')
                elif cmd == 'QUIT':
                    self.send('221 2.0.0 Bye')
                    return
                else:
                    self.send('502 5.5.2 Command not recognized')
        except (EOFError, OSError, ValueError, IndexError):
            pass

    def save(self, sender, rcpts, user, tls, data):
        name = os.path.join(outdir, '%s-%04d.eml' % (time.strftime('%Y%m%d-%H%M%S'), next(counter)))
        head = 'X-Envelope-From: %s\r\nX-Envelope-To: %s\r\nX-Auth-User: %s\r\nX-TLS: %s\r\n' % (
            sender, ', '.join(rcpts), user, 'yes' if tls else 'no')
        with open(name + '.tmp', 'wb') as f:
            f.write(head.encode() + data)
        os.rename(name + '.tmp', name)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


os.makedirs(outdir, exist_ok=True)
Server((host, int(port)), Handler).serve_forever()
