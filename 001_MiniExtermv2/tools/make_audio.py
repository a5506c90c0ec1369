#!/usr/bin/env python3
"""Placeholder XACT audio for the game (it ships no sound; no XACT tool exists here).

Scans src/ for every cue name the code plays -- the string constants of
AudioManager.Sounds plus the literal names passed to GetCue/PlaySound/PlayCue -- and
writes Content/Audio/{MiniExterm.xgs, Wave Bank.xwb, Sound Bank.xsb}: one category
"Default", one wave (0.1 s of silent 16-bit mono 22050 Hz PCM) and one simple sound
playing it, shared by every cue. The layouts are what MonoGame 3.8.3's readers parse
(Audio/Xact/AudioEngine.cs, AudioCategory.cs, WaveBank.cs, SoundBank.cs, XactSound.cs).

Rerun from the repo root:  python3 001_MiniExtermv2/tools/make_audio.py
"""
import glob, os, re
from struct import pack

HERE = os.path.dirname(os.path.abspath(__file__))
SRC, OUT = os.path.join(HERE, "..", "src"), os.path.join(HERE, "..", "Content", "Audio")
RATE, SAMPLES = 22050, 2205          # 0.1 s, 16-bit mono
VOL_0DB = 0xB4                       # XACT's byte for 0 dB

def cue_names():
    names = set()
    for path in glob.glob(os.path.join(SRC, "**", "*.cs"), recursive=True):
        text = open(path, encoding="utf-8-sig", errors="replace").read()
        names.update(re.findall(r'\b(?:GetCue|PlaySound|PlayCue)\("([^"]+)"', text))
        sounds = re.search(r'\bclass\s+Sounds\s*\{([^}]*)\}', text)   # no braces inside it
        if sounds:
            names.update(re.findall(r'\bconst\s+string\s+\w+\s*=\s*"([^"]+)"', sounds.group(1)))
    return sorted(names)

def fixed(s, n=64):
    return s.encode().ljust(n, b"\0")

def xgs():  # global settings: one category "Default", no variables, RPCs or DSP
    cats = 77                                       # header is 77 bytes
    names = cats + 10                               # category record is 10 bytes
    head = (b"XGSF" + pack("<HHHIIB", 0, 42, 0, 0, 0, 3)
            + pack("<7H", 1, 0, 0, 0, 0, 0, 0)      # 1 category, 0 vars, rpcs, dsp
            + pack("<11I", cats, 0, 0, 0, 0, 0, names, 0, 0, 0, 0))
    cat = pack("<BHHBHBB", 0xFF, 0, 0, 0, 0, VOL_0DB, 0x2)  # no instance limit, public
    return head + cat + b"Default\0"

def xwb():  # wave bank v46: one non-streamed PCM entry, no entry names
    data_off, meta_off = 52, 52 + 96
    wave_off, wave_len = meta_off + 24, SAMPLES * 2
    segs = [(data_off, 96), (meta_off, 24), (wave_off, 0), (0, 0), (wave_off, wave_len)]
    head = b"WBND" + pack("<II", 46, 44) + b"".join(pack("<II", *s) for s in segs)
    bank = pack("<II", 0, 1) + fixed("Wave Bank") + pack("<IIIIQ", 24, 64, 4, 0, 0)
    fmt = 0 | 1 << 2 | RATE << 5 | 2 << 23 | 1 << 31  # PCM, mono, rate, align 2, 16-bit
    meta = pack("<IIIIII", SAMPLES << 4, fmt, 0, wave_len, 0, 0)
    return head + bank + meta + bytes(wave_len)

def xsb(names):  # sound bank v43: every cue is a simple cue playing sound 0 (wave 0)
    table = "\0".join(names).encode() + b"\0"
    wb = 74 + 64                                    # header, then the bank's own name
    cues = wb + 64                                  # after the wave bank name table
    sound = cues + 5 * len(names)                   # simple cue record is 5 bytes
    cue_names = sound + 12                          # simple sound record is 12 bytes
    head = (b"SDBK" + pack("<HHHIIB", 0, 43, 0, 0, 0, 1)
            + pack("<HHHHBHHH", len(names), 0, 0, len(names), 1, 1, len(table), 0)
            + pack("<10I", cues, 0, cue_names, 0, 0, 0, wb, 0, 0, sound))
    body = b"".join(pack("<BI", 0, sound) for _ in names)
    snd = pack("<BHBhBHHB", 0, 0, VOL_0DB, 0, 0, 0, 0, 0)  # simple, category 0, wave 0 of bank 0
    return head + fixed("Sound Bank") + fixed("Wave Bank") + body + snd + table

if __name__ == "__main__":
    names = cue_names()
    os.makedirs(OUT, exist_ok=True)
    for name, data in (("MiniExterm.xgs", xgs()), ("Wave Bank.xwb", xwb()), ("Sound Bank.xsb", xsb(names))):
        open(os.path.join(OUT, name), "wb").write(data)
        print(f"{name}: {len(data)} bytes")
    print(f"{len(names)} cues: {' '.join(names)}")
