#!/usr/bin/env python3
"""Stand-in for the UHF RFID reader, a device that can't be had here.

It plays the reader at the other end of two pseudo-terminals: one linked at the
serial path (default /dev/ttyUSB0), one at the HID path (default /dev/hidraw0),
both served from one reader state. Frames are those of src/Rfid/Reader.cs:
request A5 CMD LEN_H LEN_L DATA BCC, answer A5 CMD LEN_H LEN_L STATUS DATA BCC.
On the HID link the program writes 65-byte reports (id 0 and 64 bytes) and the
answers are padded to whole 64-byte reports. The firmware image it receives is
written to the --image file. It prints a line for each command it handles.
"""
import argparse
import os
import pty
import select
import signal
import sys
import tty

HEAD = 0xA5
REPORT = 64
OK, REFUSED, BAD_BCC, UNKNOWN = 0x00, 0x01, 0x02, 0xFF


def bcc(data):
    value = 0
    for b in data:
        value ^= b
    return value


class ReaderState:
    def __init__(self, image, power):
        self.image = image
        self.power = power
        self.freq = [4, 1, 112, 198, 51, 4, 0]
        self.beep = 1
        self.saved = self.settings()
        self.rn = None
        self.rn_ok = False
        self.length = None

    def settings(self):
        return {"power": self.power, "frequency": list(self.freq), "beeper": self.beep}

    def handle(self, cmd, data):
        """Returns (status, answer data) for one request."""
        if cmd == 0x10:
            print("power read: %d" % self.power)
            return OK, [self.power]
        if cmd == 0x11 and len(data) == 1:
            if not 5 <= data[0] <= 30:
                print("power %d refused" % data[0])
                return REFUSED, []
            self.power = data[0]
            print("power set: %d" % self.power)
            return OK, []
        if cmd == 0x12:
            print("frequency read: %s" % self.freq)
            return OK, list(self.freq)
        if cmd == 0x13 and len(data) == 7:
            self.freq = list(data)
            print("frequency set: %s" % self.freq)
            return OK, []
        if cmd == 0x14 and len(data) == 1 and data[0] in (0, 1):
            self.beep = data[0]
            print("beeper set: %s" % ("on" if self.beep else "off"))
            return OK, []
        if cmd == 0x15:
            self.saved = self.settings()
            print("saved: %s" % self.saved)
            return OK, []
        return self.update(cmd, data)

    def update(self, cmd, data):
        if cmd == 0x20:
            self.rn = list(os.urandom(4))
            self.rn_ok = False
            self.length = None
            print("update started, rn %s" % self.rn)
            return OK, self.rn
        if cmd == 0x21 and self.rn is not None and list(data) == self.rn:
            self.rn_ok = True
            print("rn accepted")
            return OK, []
        if cmd == 0x22 and self.rn is not None and self.rn_ok and len(data) == 4:
            self.length = int.from_bytes(data, "big")
            self.received = bytearray()
            self.index = 0
            self.last = False
            print("image length: %d" % self.length)
            return OK, []
        if cmd == 0x23 and self.length is not None and not self.last and len(data) >= 4:
            size = (data[2] << 8) | data[3]
            if (data[0] != self.index & 0xFF or len(data) != 4 + size
                    or len(self.received) + size > self.length):
                print("package %d refused" % data[0])
                return REFUSED, []
            self.received += bytes(data[4:])
            self.index += 1
            self.last = data[1] == 1
            print("package %d: %d bytes, %d of %d" % (data[0], size, len(self.received), self.length))
            return OK, []
        if cmd == 0x24 and self.length is not None:
            if not self.last or len(self.received) != self.length:
                print("update incomplete: %d of %d" % (len(self.received), self.length))
                return REFUSED, []
            with open(self.image, "wb") as f:
                f.write(self.received)
            print("update finished: %d bytes written to %s" % (self.length, self.image))
            self.rn = self.length = None
            return OK, []
        known = cmd in range(0x10, 0x16) or cmd in range(0x20, 0x25)
        print("command %02X %s" % (cmd, "refused" if known else "unknown"))
        return (REFUSED if known else UNKNOWN), []


class Link:
    """One pseudo-terminal linked at a device path; hid links speak in reports."""

    def __init__(self, path, hid, state):
        self.path, self.hid, self.state = path, hid, state
        self.master, self.slave = pty.openpty()
        tty.setraw(self.slave)
        if os.path.lexists(path):
            os.remove(path)
        os.symlink(os.ttyname(self.slave), path)
        self.raw = bytearray()
        self.frames = bytearray()

    def feed(self, data):
        if self.hid:
            self.raw += data
            while len(self.raw) >= REPORT + 1:
                self.frames += self.raw[1:REPORT + 1]
                del self.raw[:REPORT + 1]
        else:
            self.frames += data
        while True:
            start = self.frames.find(HEAD)
            if start < 0:
                self.frames.clear()
                return
            del self.frames[:start]
            if len(self.frames) < 4:
                return
            end = 4 + ((self.frames[2] << 8) | self.frames[3]) + 1
            if len(self.frames) < end:
                return
            frame = bytes(self.frames[:end])
            del self.frames[:end]
            self.answer(frame)

    def answer(self, frame):
        cmd = frame[1]
        if bcc(frame[1:-1]) != frame[-1]:
            print("command %02X: bad BCC" % cmd)
            status, data = BAD_BCC, []
        else:
            status, data = self.state.handle(cmd, frame[4:-1])
        length = len(data) + 1
        body = [cmd, length >> 8, length & 0xFF, status] + list(data)
        out = bytes([HEAD] + body + [bcc(body)])
        if self.hid:
            out += bytes(-len(out) % REPORT)
        os.write(self.master, out)
        sys.stdout.flush()

    def close(self):
        if os.path.islink(self.path):
            os.remove(self.path)


def main():
    parser = argparse.ArgumentParser(description="UHF reader stand-in on pseudo-terminals")
    parser.add_argument("--serial", default="/dev/ttyUSB0")
    parser.add_argument("--hid", default="/dev/hidraw0")
    parser.add_argument("--image", default="received.bin", help="file the firmware image is written to")
    parser.add_argument("--power", type=int, default=20, help="power the reader reports at start")
    args = parser.parse_args()
    state = ReaderState(args.image, args.power)
    links = [Link(args.serial, False, state), Link(args.hid, True, state)]
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("reader ready on %s and %s" % (args.serial, args.hid), flush=True)
    try:
        while True:
            ready, _, _ = select.select([l.master for l in links], [], [])
            for link in links:
                if link.master in ready:
                    link.feed(os.read(link.master, 4096))
    except KeyboardInterrupt:
        pass
    finally:
        for link in links:
            link.close()


if __name__ == "__main__":
    main()
