#!/usr/bin/env python3
"""Blank placeholder textures for the game (it ships no art).

Reads tools/placeholders.txt -- one texture per line: `<asset name> <width> <height>`,
the asset name relative to Content/ without extension (it may contain spaces; the last
two fields are the size); blank lines and `#` comments are ignored -- and writes
Content/<asset name>.png, a flat half-transparent mid-grey RGBA (128,128,128,128) image.
MonoGame 3.8.3 loads name.png for a Texture2D when name.xnb is missing.

Rerun from the repo root:  python3 001_MiniExtermv2/tools/make_placeholders.py [another list]
"""
import os, struct, sys, zlib

HERE = os.path.dirname(os.path.abspath(__file__))
CONTENT = os.path.join(HERE, "..", "Content")
PIXEL = bytes((128, 128, 128, 128))


def png(width, height):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    raw = (b"\0" + PIXEL * width) * height  # filter byte 0 + one row, per row
    return (b"\x89PNG\r\n\x1a\n"
            + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw, 9))
            + chunk(b"IEND", b""))


def main(listing):
    with open(listing, encoding="utf-8") as f:
        for n, line in enumerate(f, 1):
            line = line.split("#", 1)[0].strip()
            if not line:
                continue
            try:
                name, w, h = line.rsplit(None, 2)
                w, h = int(w), int(h)
            except ValueError:
                sys.exit(f"{listing}:{n}: expected '<name> <width> <height>': {line!r}")
            path = os.path.join(CONTENT, name + ".png")
            os.makedirs(os.path.dirname(path), exist_ok=True)
            with open(path, "wb") as out:
                out.write(png(w, h))
            print(f"{name}.png {w}x{h}")


if __name__ == "__main__":
    main(sys.argv[1] if len(sys.argv) > 1 else os.path.join(HERE, "placeholders.txt"))
