# Stand-in for SQL Server, not the real thing: it speaks just enough TDS for SqlClient and
# runs each SQL batch on one in-memory SQLite database shared by every connection.
import socketserver, sqlite3, struct, sys

db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
DONE = b'\xfd' + bytes(12)


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        data = b''
        while head := self.rfile.read(8):
            data += self.rfile.read(int.from_bytes(head[2:4], 'big') - 8)
            if head[1] & 1:
                reply = self.answer(head[0], data)
                for i in range(0, len(reply), 4000):
                    part = reply[i:i + 4000]
                    self.wfile.write(struct.pack('>BBHI', 4, i + 4000 >= len(reply), len(part) + 8, 0) + part)
                data = b''

    def answer(self, kind, data):
        if kind == 0x12:
            return bytes.fromhex('00000b000601001100 01ff') + bytes(6) + b'\2'
        if kind == 0x10:
            return bytes.fromhex('ad0a0001740000040000000000') + DONE
        sql = data[int.from_bytes(data[:4], 'little'):].decode('utf-16-le')
        try:
            cursor = db.execute(sql)
            rows = cursor.fetchall()
        except sqlite3.Error as error:
            message = str(error).encode('utf-16-le')
            body = struct.pack('<iBBH', 50000, 1, 16, len(message) // 2) + message + bytes(6)
            return b'\xaa' + struct.pack('<H', len(body)) + body + DONE
        if not cursor.description:
            return DONE
        reply = b'\x81' + struct.pack('<H', len(cursor.description))
        for column in cursor.description:
            name = column[0][:128].encode('utf-16-le')
            reply += bytes(4) + bytes.fromhex('0100e7401f0904d00034') + bytes([len(name) // 2]) + name
        for row in rows:
            reply += b'\xd1'
            for value in row:
                text = str(value).encode('utf-16-le')
                reply += b'\xff\xff' if value is None else struct.pack('<H', len(text)) + text
        return reply + DONE


socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
