/*
 * Builds the body in memory first so its length is known, then writes the header and the body to
 * the file.
 */
using System.Text;

namespace MiniExtermV2.Tests;

/// <summary>Writes an uncompressed DesktopGL XNB file: header, reader table, primary object.</summary>
static class Xnb
{
    public static void Write(string path, string[] readers, Action<BinaryWriter> body)
    {
        var data = new MemoryStream();
        var w = new BinaryWriter(data, Encoding.UTF8);
        w.Write7BitEncodedInt(readers.Length);
        foreach (string reader in readers)
        {
            w.Write(reader);
            // Each reader carries version 0.
            w.Write(0);
        }
        // No shared resources, then reader 1 for the primary object, whose fields body writes.
        w.Write7BitEncodedInt(0);
        w.Write7BitEncodedInt(1);
        body(w);
        w.Flush();

        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using var file = new BinaryWriter(File.Create(path));
        file.Write("XNBd"u8.ToArray());
        file.Write((byte)5);
        file.Write((byte)0);
        // File size: the 10-byte header (XNB 3, platform letter, version, flags, 4-byte size) plus
        // the body.
        file.Write((uint)(10 + data.Length));
        file.Write(data.ToArray());
    }
}
