#!/usr/bin/env python3
"""Stand-in for the light transmittance meter: it speaks the meter's serial protocol on a
pseudo-terminal linked under a /dev/ttyUSB name, where the program looks for serial ports.

    python3 stubs/meter/meter.py [--link /dev/ttyUSB0] [--address 1] [--reading FILE] [--records FILE]

The live reading is read from the reading file at every Read: UV, VL and IR in percent, "-" for a
channel with no reading. The stored records come from the records file, one "UV VL IR" a line.
Each command it takes is printed on a line of its own. It runs until it is stopped (SIGTERM, Ctrl-C
or the end of the process that started it) and then removes the link.
"""
import argparse
import ctypes
import os
import signal
import sys
import tty


COMMANDS = {0x01: "Open", 0x02: "Read", 0x03: "ReadBuff", 0x04: "Close"}


def numbers(path):
    try:
        with open(path) as f:
            return [line.split() for line in f if line.strip()]
    except (OSError, TypeError):
        return []


def tenths(percent):
    return int(round(float(percent) * 10))


def reading(path):
    """Read's answer: per channel 255 - low byte, 255 - high byte of percent x 10 (0, 0: none), CR LF."""
    fields = (sum(numbers(path), []) + ["-"] * 3)[:3]
    answer = []
    for field in fields:
        n = None if field == "-" else tenths(field)
        answer += [0, 0] if n is None else [255 - (n & 0xFF), 255 - (n >> 8)]
    return bytes(answer + [13, 10])


def records(path):
    """ReadBuff's answer: 128 slots of UV | VL << 10 | IR << 20 (FF FF FF FF unused), checksum, CR LF."""
    data = bytearray([0xFF] * 512)
    for i, record in enumerate(numbers(path)[:128]):
        word = sum(tenths(v) << (10 * k) for k, v in enumerate(record[:3]))
        data[i * 4:i * 4 + 4] = word.to_bytes(4, "little")
    return bytes(data) + bytes([sum(data) & 0xFF, 13, 10])


def main():
    parser = argparse.ArgumentParser(description="Meter stand-in on a pseudo-terminal")
    parser.add_argument("--link", default="/dev/ttyUSB0")
    parser.add_argument("--address", type=int, default=1)
    parser.add_argument("--reading")
    parser.add_argument("--records")
    args = parser.parse_args()

    master, slave = os.openpty()  # the meter keeps its own slave end open: closing the port hangs nothing up
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    ctypes.CDLL(None).prctl(1, signal.SIGTERM)  # PR_SET_PDEATHSIG: stop with the process that started it
    try:
        pending = b""
        while True:
            pending += os.read(master, 1024)
            while True:
                start = pending.find(b"\xAA")
                pending = pending[start:] if start >= 0 else b""
                size = 8 if pending[1:2] == b"\x04" else 4
                if len(pending) < size:
                    break
                frame, pending = pending[:size], pending[size:]
                if frame[-1] != 0x55:
                    pending = frame[1:] + pending
                    continue
                print(COMMANDS.get(frame[1], "?"), frame[2], flush=True)
                if frame[1] == 0x01:
                    os.write(master, b"OK\r\n")
                elif frame[1] == 0x02 and frame[2] == args.address:
                    os.write(master, reading(args.reading))
                elif frame[1] == 0x03 and frame[2] == args.address:
                    os.write(master, records(args.records))
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.link)


if __name__ == "__main__":
    main()
