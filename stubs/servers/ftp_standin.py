# Stand-in for the FTP server where SAP leaves its result files (classes/sap.cs ReadZleceniaFromSap).
# pyftpdlib with one user; NLST also takes a file pattern ("NLST *.dat"), as the program lists that way.
# Usage: ftp_standin.py HOST PORT USER PASSWORD ROOT
import fnmatch, os, sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_NLST(self, path):
        folder, pattern = os.path.split(path)
        if not any(c in pattern for c in '*?[') or self.fs.lexists(path):
            return FTPHandler.ftp_NLST(self, path)
        try:
            names = sorted(n for n in self.fs.listdir(folder) if fnmatch.fnmatch(n, pattern))
        except OSError as err:
            self.respond('550 %s.' % err.strerror)
            return
        self.push_dtp_data(''.join(n + '\r\n' for n in names).encode('utf8'), cmd='NLST')
        return path


host, port, user, password, root = sys.argv[1:6]
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user(user, password, root, perm='elradfmw')
FTPServer((host, int(port)), Handler).serve_forever()
