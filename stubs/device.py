#!/usr/bin/env python3
"""Stand-in for the controller that echoload downloads to; not the real device.

Serial: a pseudo-terminal whose slave side is linked at --tty; each "YYYYYYYY" read is
answered with "12345678".
UDP 127.0.0.1:1000: each frame is answered with its 6 header bytes, [cmd, id, num, len]
with num and len big-endian.
  0x01  keeps the data as block num of file id (6 zero bytes answer a length that
        differs from the data received; block 0 starts the file anew)
  0x05  writes file id's blocks in order to DIR/<id>
  0x07  run
Usage: python3 stubs/device.py --tty PATH --dir DIR
"""
import argparse
import os
import pty
import select
import socket
import tty


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--tty", required=True)
    parser.add_argument("--dir", required=True)
    args = parser.parse_args()
    os.makedirs(args.dir, exist_ok=True)

    master, slave = pty.openpty()
    tty.setraw(slave)
    # The slave stays open here too, so the master never reads EIO when the program
    # closes its port.
    if os.path.lexists(args.tty):
        os.remove(args.tty)
    os.symlink(os.ttyname(slave), args.tty)

    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    udp.bind(("127.0.0.1", 1000))
    print("device: serial %s, udp 127.0.0.1:1000, files to %s" % (args.tty, args.dir), flush=True)

    serial_in = b""
    blocks = {}
    while True:
        ready, _, _ = select.select([master, udp], [], [])
        if master in ready:
            serial_in += os.read(master, 1024)
            while b"YYYYYYYY" in serial_in:
                serial_in = serial_in.split(b"YYYYYYYY", 1)[1]
                os.write(master, b"12345678")
                print("serial: handshake answered", flush=True)
        if udp in ready:
            frame, peer = udp.recvfrom(2048)
            head = frame[:6]
            cmd, file_id = frame[0], frame[1]
            if cmd == 0x01:
                num = (frame[2] << 8) | frame[3]
                length = (frame[4] << 8) | frame[5]
                data = frame[6:]
                if length != len(data):
                    print("0x01: file %d block %d: length %d, got %d" % (file_id, num, length, len(data)), flush=True)
                    head = bytes(6)
                else:
                    if num == 0:
                        blocks[file_id] = {}
                    blocks.setdefault(file_id, {})[num] = data
                    print("0x01: file %d block %d, %d bytes" % (file_id, num, length), flush=True)
            elif cmd == 0x05:
                parts = blocks.get(file_id, {})
                with open(os.path.join(args.dir, str(file_id)), "wb") as out:
                    for num in sorted(parts):
                        out.write(parts[num])
                print("0x05: file %d stored, %d blocks" % (file_id, len(parts)), flush=True)
            elif cmd == 0x07:
                print("0x07: run", flush=True)
            else:
                print("command 0x%02x ignored" % cmd, flush=True)
                continue
            udp.sendto(head, peer)


if __name__ == "__main__":
    main()
