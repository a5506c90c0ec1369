#!/usr/bin/env python3
"""Level data for MiniExterm v2: the Living Room levels and tileset as XNB files.

Each level below is an ASCII map on the 192 px wall grid plus a few numbers; this script writes
Content/Levels/Living Room/level-<n> (LevelInfo) and level-<n>-{walls,blocks,npcs,floor,navmesh,dialog},
and Content/Tilesets/Living Room: uncompressed DesktopGL XNB files (platform 'd', version 5) naming the
readers of 002_Readers (assembly MiniExtermv2_Content), in the field order those readers read.

Rerun from the repo root:  python3 001_MiniExtermv2/tools/make_levels.py

Map legend (one character = one 192x192 cell; cell (c, r) spans x 192c-96..192c+96, y 192r-192..192r):
  #  wall (direction from its place: outer sides and corners; inner runs Top, inner columns Left)
  D  locked door (Right in a wall between left and right rooms, Bottom between upper and lower rooms)
  .  floor           P  player start      E  exit (level complete trigger)   !  King Goo dialog trigger
  b  standard block  p  pushable block    o  throwable pot (ThrowSolidBlock)  J  cookie jar (holds the key)
  a  NormalAnt       A  ArmouredAnt       F  FireAnt                          G  BossGeneral
Every non-wall cell is floor (128 px tiles) and a nav mesh node joined to its four neighbours.
Sprites anchor bottom-centre; objects stand at (192c, 192r-32), triggers sit at the cell centre.
Keep maps 10 cells wide: the minimap then scales by exactly 600/1920 (no rounding at its edges).
"""
import os, struct

HERE = os.path.dirname(os.path.abspath(__file__))
CONTENT = os.path.join(HERE, "..", "Content")
ZONE = "Living Room"

LEVELS = [
    dict(number=1, next=2, time=180, cookies=(2, 90, 8), portrait="KingGooTaunt",
         text="So the exterminator came! My ants hold the key to that door... come and take it!",
         map="""
##########
#P.oo#A#E#
#.po.#.#.#
#..!.D...#
#a..J#bF.#
##########"""),
    dict(number=2, next=3, time=180, cookies=(3, 90, 8), portrait="KingGooAngry",
         text="You again! Armour up, my ants: the way out is behind the wall!",
         map="""
##########
#P.o.o.ob#
#..p..!..#
#a......J#
####D#####
#E.#.a..F#
#.....A.o#
##########"""),
    dict(number=3, next=-1, time=240, cookies=(1, 120, 8), portrait="KingGooNervous",
         text="G-General! Crush this pest before it reaches my throne!",
         map="""
##########
#Poo#....#
#.p.#....#
#!..D.G..#
#a.J#..#.#
#ooo#A.#F#
#boo#...E#
#ooo######
#ooo######
##########"""),
]

WALL_TEXTURE = "Screens/Levels/%s/Walls/" % ZONE
TILESET = (  # Texture, Direction, Type, Decoration. Walls first: Tileset.GetTile never compares the type
    [(WALL_TEXTURE + d.lower(), d, "Wall", "None") for d in ("Top", "Bottom", "Left", "Right")]
    + [(WALL_TEXTURE + name, d, "Wall", "None") for name, d in (
        ("top_left", "TopLeftCorner"), ("top_right", "TopRightCorner"),
        ("bottom_left", "BottomLeftCorner"), ("bottom_right", "BottomRightCorner"))]
    + [("Screens/Levels/%s/Floor/floor" % ZONE, "None", "Floor", "Floor")]
    + [("Screens/Levels/%s/Blocks/%s" % (ZONE, name), "None", "Block", deco)
       for name, deco in (("block", "None"), ("push_block", "Pushable"), ("pot", "Throwable"))])

BLOCKS = {"b": "StandardSolidBlock", "p": "PushSolidBlock", "o": "ThrowSolidBlock", "J": "CookieJar"}
NPCS = {"a": "NormalAnt", "A": "ArmouredAnt", "F": "FireAnt", "G": "BossGeneral"}

# Reader names, as MonoGame resolves them: nested readers with the readers' assembly
R, ASM = "MiniExterm_v2_Content.Readers.", ", MiniExtermv2_Content"
def reader(name): return R + name + ASM
def array(element): return "Microsoft.Xna.Framework.Content.ArrayReader`1[[%s]]" % element
def block_reader(cls):
    return reader("CookieJar+CookieJarReader") if cls == "CookieJar" else \
        R + "SolidBlock+SolidBlockReader`1[[" + reader(cls) + "]]" + ASM


class Body:
    """What a ContentReader reads: 7-bit ints, int32, strings (7-bit byte count + UTF-8)."""
    def __init__(self): self.data = bytearray()
    def u7(self, n):
        while n >= 0x80:
            self.data.append(n & 0x7F | 0x80); n >>= 7
        self.data.append(n); return self
    def i32(self, *ns):
        for n in ns: self.data += struct.pack("<i", n)
        return self
    def s(self, text):
        raw = text.encode("utf-8"); self.u7(len(raw)); self.data += raw; return self
    def array(self, index, items, write):
        """ReadObject<T[]>: the array reader's index, uint32 count, then per element its reader index and data."""
        self.u7(index).i32(len(items))
        for item in items: write(item)
        return self


def write_xnb(asset, readers, body):
    table = Body().u7(len(readers))
    for name in readers: table.s(name).i32(0)
    data = bytes(table.u7(0).u7(1).data) + bytes(body.data)  # no shared resources; primary object: reader 1
    path = os.path.join(CONTENT, asset + ".xnb")
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(b"XNBd" + bytes((5, 0)) + struct.pack("<I", 10 + len(data)) + data)
    print(asset)


def wall_direction(grid, c, r):
    h, w = len(grid), len(grid[0])
    vertical = "Top" if r == 0 else "Bottom" if r == h - 1 else ""
    side = "Left" if c == 0 else "Right" if c == w - 1 else ""
    if vertical and side: return vertical + side + "Corner"
    if vertical or side: return vertical or side
    return "Top" if grid[r][c - 1] in "#D" or grid[r][c + 1] in "#D" else "Left"


def make_level(level):
    grid = level["map"].strip("\n").split("\n")
    h, w = len(grid), len(grid[0])
    assert all(len(row) == w for row in grid) and w == 10, "maps are 10 cells wide"
    cells = [(c, r, ch) for r, row in enumerate(grid) for c, ch in enumerate(row)]
    open_cells = [(c, r) for c, r, ch in cells if ch not in "# "]
    spot = lambda c, r: (192 * c, 192 * r - 32)       # where objects stand
    centre = lambda c, r: (192 * c, 192 * r - 96)     # where triggers sit
    find = lambda ch: [(c, r) for c, r, x in cells if x == ch]
    base = "Levels/%s/level-%d" % (ZONE, level["number"])

    body = Body()
    body.array(2, [(c, r, ch) for c, r, ch in cells if ch in "#D"], lambda t: wall(body, grid, *t))
    write_xnb(base + "-walls", [reader("LevelWalls+LevelWallsReader"), array(reader("WallObject")),
              reader("Walls.StaticWallObject+StaticWallObjectReader"), reader("Walls.DoorWallObject+DoorWallObjectReader")], body)

    blocks = [(BLOCKS[ch], c, r) for c, r, ch in cells if ch in BLOCKS]
    classes = sorted({cls for cls, _, _ in blocks})
    body = Body()
    body.array(2, [], None).array(3, blocks, lambda b: body.u7(4 + classes.index(b[0])).i32(*spot(b[1], b[2])))
    write_xnb(base + "-blocks", [reader("LevelBlocks+LevelBlocksReader"), array(reader("MapObject")),
              array(reader("SolidBlock"))] + [block_reader(cls) for cls in classes], body)

    body = Body()
    body.array(2, [(NPCS[ch], c, r) for c, r, ch in cells if ch in NPCS], lambda n: body.u7(3).s(n[0]).i32(*spot(n[1], n[2])))
    write_xnb(base + "-npcs", [reader("LevelNPCs+LevelNPCsReader"), array(reader("Npc")), reader("Npc+NpcReader")], body)

    # 128 px floor tiles over every open cell; the room's inner edge (x 96, y 0) lies on the tile grid
    tiles = [(x, y) for y in range(128, 192 * (h - 2) + 1, 128) for x in range(160, 192 * (w - 1) - 95, 128)
             if any(x - 64 < 192 * c + 96 and 192 * c - 96 < x + 64 and y - 128 < 192 * r and 192 * r - 192 < y
                    for c, r in open_cells)]
    body = Body()
    body.array(2, tiles, lambda t: body.u7(3).s("Floor").i32(*t)).array(2, [], None)  # no outside tiles
    write_xnb(base + "-floor", [reader("LevelFloor+LevelFloorReader"), array(reader("Floor.FloorTile")),
              reader("Floor.FloorTile+LevelFloorReader")], body)

    # one nav mesh node per open cell, its id its index, neighbours the open cells beside it
    body = Body()
    body.array(2, open_cells, lambda n: body.u7(3).i32(open_cells.index(n), 192 * n[0] - 96, 192 * n[1] - 192, 192 * n[0] + 96, 192 * n[1])
               .array(4, [open_cells.index(m) for m in ((n[0] - 1, n[1]), (n[0] + 1, n[1]), (n[0], n[1] - 1), (n[0], n[1] + 1))
                          if m in open_cells], body.i32))
    write_xnb(base + "-navmesh", [reader("NavMesh.NavMesh+NavMeshReader"), array(reader("NavMesh.NavMeshNode")),
              reader("NavMesh.NavMeshNode+NavMeshNodeReader"), array("System.Int32, mscorlib"),
              "Microsoft.Xna.Framework.Content.Int32Reader"], body)

    body = Body()
    body.array(2, find("!"), lambda t: body.u7(3).i32(*centre(*t), 160).s(level["text"]).s(level["portrait"]).i32(5000))
    write_xnb(base + "-dialog", [reader("LevelDialog+LevelDialogReader"), array(reader("Dialog.DialogTrigger")),
              reader("Dialog.DialogTrigger+DialogTriggerReader")], body)

    (player,), (exit_,) = find("P"), find("E")
    body = Body().i32(*spot(*player), level["time"], level["next"])
    for part in ("walls", "blocks", "npcs", "floor", "navmesh", "dialog"):
        body.s("%s-%s" % (base, part))
    write_xnb(base, [reader("LevelInfo+LevelInfoReader")], body.i32(*centre(*exit_), *level["cookies"]))

    # LevelFactory's limits: the minimap's pixel writes (floor), the quadtree box (walls +-200)
    assert all(-32 <= x and -64 <= y <= 192 * (h - 1) - 64 for x, y in tiles)
    assert grid[0] == grid[-1] == "#" * w and all(row[0] == row[-1] == "#" for row in grid), "walls enclose the level"


def wall(body, grid, c, r, ch):
    if ch == "D":  # a door: the passage runs across the wall it stands in
        across = grid[r][c - 1] not in "#D" and grid[r][c + 1] not in "#D"
        body.u7(4).i32(192 * c, 192 * r).s("Right" if across else "Bottom")
    else:
        body.u7(3).i32(192 * c, 192 * r).s(wall_direction(grid, c, r)).s("None")


def make_tileset():
    body = Body()
    body.array(2, TILESET, lambda t: body.u7(3).s(t[0]).s(t[1]).s(t[2]).s(t[3]))
    write_xnb("Tilesets/" + ZONE, [reader("Tileset+TilesetReader"), array(reader("Tile")), reader("Tile+TileReader")], body)


if __name__ == "__main__":
    for level in LEVELS:
        make_level(level)
    make_tileset()
