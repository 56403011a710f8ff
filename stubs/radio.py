"""Plain stand-in for the radio device (which cannot be had here).

It serves the radio's serial protocol on a pseudo-terminal linked at PORT_PATH.
Usage: python3 stubs/radio.py PORT_PATH MEMORY_FILE [--bad-sum]
"""
import os
import pty
import signal
import sys
import tty

MEM_SIZE = 65536
PW_SIZE = 16
ACK = b"\x06"
NAK = b"\x15"


def read_exact(fd, n):
    buf = b""
    while len(buf) < n:
        chunk = os.read(fd, n - len(buf))
        if not chunk:
            raise EOFError
        buf += chunk
    return buf


def load(path):
    try:
        with open(path, "rb") as f:
            data = f.read()
        if len(data) == MEM_SIZE + PW_SIZE:
            return bytearray(data)
    except FileNotFoundError:
        pass
    data = bytearray(b"\xff" * (MEM_SIZE + PW_SIZE))
    save(path, data)
    return data


def save(path, data):
    with open(path, "wb") as f:
        f.write(data)


def serve(fd, path, data, bad_sum):
    while True:
        cmd = read_exact(fd, 1)
        if cmd == b"P":
            read_exact(fd, 6)
            given = read_exact(fd, PW_SIZE)
            os.write(fd, ACK if given == data[MEM_SIZE:] else NAK)
        elif cmd == b"R":
            hi, lo, n = read_exact(fd, 3)
            addr = (hi << 8) | lo
            block = bytes(data[addr:min(addr + n, MEM_SIZE)]).ljust(n, b"\xff")
            total = (sum(block) + (1 if bad_sum else 0)) % 256
            os.write(fd, b"W" + bytes([hi, lo, n]) + block + bytes([total]))
        elif cmd == b"W":
            hi, lo, n = read_exact(fd, 3)
            addr = (hi << 8) | lo
            block = read_exact(fd, n)
            total = read_exact(fd, 1)[0]
            if sum(block) % 256 == total:
                end = min(addr + n, MEM_SIZE)
                data[addr:end] = block[:end - addr]
                save(path, data)
                os.write(fd, ACK)
            else:
                os.write(fd, NAK)
        elif cmd == b"N":
            data[MEM_SIZE:] = read_exact(fd, PW_SIZE)
            save(path, data)
            os.write(fd, ACK)
        elif cmd == b"E":
            os.write(fd, ACK)


def main():
    if len(sys.argv) not in (3, 4) or sys.argv[3:] not in ([], ["--bad-sum"]):
        sys.exit("usage: radio.py PORT_PATH MEMORY_FILE [--bad-sum]")
    link, mem_path = sys.argv[1], sys.argv[2]
    bad_sum = len(sys.argv) == 4
    data = load(mem_path)

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        print("ready", flush=True)
        serve(master, mem_path, data, bad_sum)
    finally:
        if os.path.islink(link):
            os.remove(link)
        os.close(slave)


if __name__ == "__main__":
    main()
