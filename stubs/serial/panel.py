#!/usr/bin/env python3
# Stand-in for the real panel device, which is not available here.
# Usage: python3 panel.py DEVICE MODEL RECORD [FRAMES]
# Answers a read request (0A AA A0 17 0D FE ...) with its 110-byte setup block and
# each 116-byte data frame (0A AA A0 17 0D F4 ...) with 8 bytes starting 4F. Frame 64
# after a read request becomes the new setup block. What it got is kept in RECORD (JSON).
# With FRAMES, it stalls as a failing panel does: it answers only that many frames after
# a read request, then stays silent.
import json, os, select, signal, sys, time, tty

HEAD = bytes.fromhex("0AAAA0170D")
dev, model, record = sys.argv[1:4]
answered = int(sys.argv[4]) if len(sys.argv) > 4 else None
setup = bytearray(b"\xff" * 110)
setup[0] = 0x3F                               # status byte the program looks for
setup[2:12] = b"WDH C-" + model.encode()[:4]  # model signature
setup[22:70] = bytes(range(1, 49))            # layout run 01..30, unique in the block
frames, reads, count = [], 0, 0


def hexs(b):
    return " ".join("%02X" % x for x in b)


def save():
    with open(record + ".tmp", "w") as f:
        json.dump({"frames": frames, "setup": hexs(setup), "reads": reads}, f)
    os.replace(record + ".tmp", record)


def send(fd, b, got):
    # A real cable carries 19200 baud, 10 bits a byte: the answer comes after the request and
    # itself have crossed the line.
    time.sleep((got + len(b)) * 10 / 19200)
    try:
        os.write(fd, b)
    except OSError:
        pass


signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
fd = os.open(dev, os.O_RDWR | os.O_NOCTTY)
tty.setraw(fd)
save()
buf, last = b"", time.time()
while True:
    quiet = not select.select([fd], [], [], 0.03)[0]
    if not quiet:
        try:
            data = os.read(fd, 4096)
        except OSError:
            data = b""
        if not data:  # other end closed: wait for it to come back
            time.sleep(0.05)
            continue
        buf, last = buf + data, time.time()
    while buf:
        if buf[:5] != HEAD[:len(buf[:5])] or (len(buf) > 5 and buf[5] not in (0xF4, 0xFE)):
            buf = buf[1:]  # not a request start: skip a byte
        elif len(buf) >= 116 and buf[5] == 0xF4:
            frame, buf = buf[:116], buf[116:]
            frames.append(hexs(frame))
            count += 1
            if count == 64:
                setup = bytearray(frame[6:116])
            if answered is None or count <= answered:
                send(fd, b"\x4f" + bytes(7), len(frame))
            save()
        elif len(buf) > 5 and buf[5] == 0xFE and quiet:
            got, buf, count, reads = len(buf), b"", 0, reads + 1
            send(fd, bytes(setup), got)
            save()
        else:
            break
    if buf and time.time() - last > 1:
        buf = b""  # drop an unfinished request
