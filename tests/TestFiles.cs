/*
 * Builds the small fixture files that the tests read: unique temporary folders, uncompressed AVI
 * and PCM WAV files, and XML sequence files. It can also point the settings location at an empty
 * folder. The AVI and WAV writers build their output from RIFF pieces. Chunk frames raw bytes as
 * an id, a little-endian length, the data and padding; List wraps chunks in a typed LIST chunk;
 * Concat joins byte arrays. Every writer returns the path it was given, so a call can be passed
 * straight into the code under test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes the small files that the tests read.
    /// </summary>
    static class TestFiles
    {
        public static string TempDir()
        {
            // A GUID in N format (32 hex digits, no hyphens) gives each call its own folder, so
            // tests do not see each other's files.
            string dir = Path.Combine(Path.GetTempPath(), "selrovo-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// An uncompressed 24-bit AVI with one frame per colour, each frame filled with its colour.
        /// </summary>
        public static string WriteAvi(string path, int width, int height, params Color[] frames)
        {
            // Each row is padded to a multiple of four bytes. For example, width 5 gives 15 bytes,
            // and (15 + 3) & ~3 rounds that to 16.
            int stride = (width * 3 + 3) & ~3;
            var movi = new MemoryStream();
            foreach (Color c in frames)
            {
                var data = new byte[stride * height];
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        // Pixels are stored blue, green, red. Every pixel of a frame has the same
                        // colour, so the order of the rows does not matter.
                        data[y * stride + x * 3] = c.B;
                        data[y * stride + x * 3 + 1] = c.G;
                        data[y * stride + x * 3 + 2] = c.R;
                    }
                // Each frame becomes one 00db chunk in the movi data, in the order the colours
                // were passed.
                Chunk(movi, "00db", data);
            }
            var strf = new MemoryStream();
            var w = new BinaryWriter(strf);
            // A 40-byte bitmap info header: width, height, one plane, 24 bits per pixel, no
            // compression, the frame size, then four zero fields.
            w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24);
            w.Write(0); w.Write(stride * height); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            var strh = new byte[56];
            // The stream header is all zeros apart from its vids type, and the main avih header is
            // all zeros.
            Encoding.ASCII.GetBytes("vids").CopyTo(strh, 0);
            byte[] strl = List("strl", Chunk("strh", strh), Chunk("strf", strf.ToArray()));
            byte[] hdrl = List("hdrl", Chunk("avih", new byte[56]), strl);
            // Resulting layout: RIFF 'AVI ', then LIST hdrl holding avih and LIST strl, then LIST
            // movi with the frames.
            byte[] body = Concat(Encoding.ASCII.GetBytes("AVI "), hdrl, List("movi", movi.ToArray()));
            File.WriteAllBytes(path, Chunk("RIFF", body));
            return path;
        }

        /// <summary>
        /// A 16-bit mono WAV: a sine wave of the given peak, at 8000 samples per second.
        /// </summary>
        public static string WriteWav(string path, double seconds, short peak)
        {
            // At 8000 samples per second, two seconds gives 16000 samples.
            int count = (int)(seconds * 8000);
            var data = new MemoryStream();
            var w = new BinaryWriter(data);
            for (int i = 0; i < count; i++)
                w.Write((short)(peak * Math.Sin(i * 2 * Math.PI / 80)));
            var fmt = new MemoryStream();
            var f = new BinaryWriter(fmt);
            // The fmt fields are PCM, one channel, 8000 Hz, 16000 bytes per second, 2-byte blocks
            // and 16 bits per sample.
            f.Write((short)1); f.Write((short)1); f.Write(8000); f.Write(16000); f.Write((short)2); f.Write((short)16);
            File.WriteAllBytes(path, Chunk("RIFF", Concat(Encoding.ASCII.GetBytes("WAVE"), Chunk("fmt ", fmt.ToArray()), Chunk("data", data.ToArray()))));
            return path;
        }

        /// <summary>
        /// Points the settings (ApplicationData) at a new empty folder.
        /// </summary>
        public static string UseNewSettingsFolder()
        {
            string dir = TempDir();
            // On Unix, .NET takes the ApplicationData folder from XDG_CONFIG_HOME. The variable
            // applies to the whole process.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            return dir;
        }

        /// <summary>
        /// A sequence file of the sequence editor with a length, freeform timing marks and
        /// optionally a music file.
        /// </summary>
        public static string WriteSequence(string path, int totalCSec, string music, params int[] marks)
        {
            var timings = new StringBuilder();
            foreach (int m in marks)
                timings.Append("<timing centisecond=\"" + m + "\"/>");
            // A null music name leaves out the musicFilename attribute. Both channels are listed
            // by savedIndex in a single track whose totalCentiseconds sets the length. The marks
            // form the only freeform timing grid.
            File.WriteAllText(path, "<?xml version=\"1.0\"?><sequence" + (music == null ? "" : " musicFilename=\"" + music + "\"") + ">"
                + "<channels><channel name=\"Matrix A\" savedIndex=\"0\"/><channel name=\"Tree\" savedIndex=\"1\"/></channels>"
                + "<timingGrids><timingGrid type=\"freeform\">" + timings + "</timingGrid></timingGrids>"
                + "<tracks><track totalCentiseconds=\"" + totalCSec + "\"><channels><channel savedIndex=\"0\"/><channel savedIndex=\"1\"/></channels></track></tracks>"
                + "</sequence>");
            return path;
        }

        static byte[] List(string type, params byte[][] parts)
        {
            // Inside the LIST data, the four-character list type comes before the chunks it
            // contains.
            return Chunk("LIST", Concat(Encoding.ASCII.GetBytes(type), Concat(parts)));
        }

        static byte[] Chunk(string id, byte[] data)
        {
            var ms = new MemoryStream();
            Chunk(ms, id, data);
            return ms.ToArray();
        }

        static void Chunk(Stream s, string id, byte[] data)
        {
            var w = new BinaryWriter(s);
            w.Write(Encoding.ASCII.GetBytes(id));
            // BinaryWriter writes the length as a little-endian 32-bit integer, after the four
            // ASCII id bytes.
            w.Write(data.Length);
            w.Write(data);
            // Odd-sized data gets one pad byte so that the next chunk starts on an even offset.
            // The pad is not counted in the written length.
            if (data.Length % 2 == 1)
                w.Write((byte)0);
        }

        static byte[] Concat(params byte[][] parts)
        {
            var ms = new MemoryStream();
            foreach (byte[] p in parts)
                ms.Write(p, 0, p.Length);
            return ms.ToArray();
        }
    }
}
