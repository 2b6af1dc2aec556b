// Replacement for the RiffLib AVI reader: a small managed reader of uncompressed AVI files
// (RIFF "AVI ", a 24- or 32-bit BITMAPINFOHEADER in strf, frames in ##db/##dc chunks of movi).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace RiffLib
{
    public class AviReader
    {
        private FileStream stream;
        private BinaryReader reader;
        private readonly List<long> frameOffsets = new List<long>();
        private int frameWidth;
        private int frameHeight;
        private int bitCount;

        public string LastErrorMessage { get; private set; }
        public Bitmap CurrentBitmap { get; private set; }
        public long FrameCount { get { return frameOffsets.Count; } }

        /// <summary>
        /// The next frame that ReadMovieFrame reads.
        /// </summary>
        public long FrameNumber { get; private set; }

        public AviReader(string filename)
        {
            LastErrorMessage = String.Empty;
            try
            {
                stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                reader = new BinaryReader(stream);
                if (stream.Length < 12 || ReadFourCC() != "RIFF")
                    throw new InvalidDataException("Not a RIFF file");
                reader.ReadUInt32();
                if (ReadFourCC() != "AVI ")
                    throw new InvalidDataException("Not an AVI file");
                ReadChunks(stream.Length, false);
                if (bitCount == 0)
                    throw new InvalidDataException("No video stream format found");
                if (bitCount != 24 && bitCount != 32)
                    throw new InvalidDataException("Only uncompressed 24 or 32-bit AVI files are supported");
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Close();
            }
        }

        private string ReadFourCC()
        {
            return System.Text.Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        private void ReadChunks(long end, bool inMovi)
        {
            while (stream.Position + 8 <= end)
            {
                string id = ReadFourCC();
                long size = reader.ReadUInt32();
                long dataStart = stream.Position;
                if (id == "LIST")
                {
                    string listType = ReadFourCC();
                    ReadChunks(Math.Min(dataStart + size, end), inMovi || listType == "movi");
                }
                else if (id == "strf" && bitCount == 0)
                {
                    reader.ReadUInt32();
                    frameWidth = reader.ReadInt32();
                    frameHeight = reader.ReadInt32();
                    reader.ReadUInt16();
                    bitCount = reader.ReadUInt16();
                    if (reader.ReadUInt32() != 0)
                        throw new InvalidDataException("Compressed AVI files are not supported");
                }
                else if (inMovi && (id.EndsWith("db") || id.EndsWith("dc")) && size > 0)
                {
                    frameOffsets.Add(dataStart);
                }
                // chunks are padded to an even size
                stream.Position = dataStart + size + (size & 1);
            }
        }

        public void SeekFrame(long frame)
        {
            FrameNumber = frame;
        }

        /// <summary>
        /// Reads the frame at FrameNumber and moves on to the next; the frame becomes CurrentBitmap
        /// when makeBitmap is true. False past the last frame or on an error.
        /// </summary>
        public bool ReadMovieFrame(bool makeBitmap)
        {
            if (reader == null || FrameNumber < 0 || FrameNumber >= FrameCount)
                return false;
            try
            {
                stream.Position = frameOffsets[(int)FrameNumber];
                FrameNumber++;
                if (!makeBitmap)
                    return true;
                int bytesPerPixel = bitCount / 8;
                int height = Math.Abs(frameHeight);
                int stride = (frameWidth * bytesPerPixel + 3) & ~3;
                byte[] data = reader.ReadBytes(stride * height);
                if (data.Length < stride * height)
                    throw new InvalidDataException("Frame data is truncated");
                var bmp = new Bitmap(frameWidth, height, PixelFormat.Format32bppArgb);
                BitmapData bits = bmp.LockBits(new Rectangle(0, 0, frameWidth, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                var row = new byte[frameWidth * 4];
                for (int y = 0; y < height; y++)
                {
                    // rows are stored bottom-up unless the height is negative
                    int srcRow = frameHeight > 0 ? height - 1 - y : y;
                    for (int x = 0; x < frameWidth; x++)
                    {
                        int src = srcRow * stride + x * bytesPerPixel;
                        row[x * 4] = data[src];
                        row[x * 4 + 1] = data[src + 1];
                        row[x * 4 + 2] = data[src + 2];
                        row[x * 4 + 3] = 255;
                    }
                    Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
                }
                bmp.UnlockBits(bits);
                if (CurrentBitmap != null)
                    CurrentBitmap.Dispose();
                CurrentBitmap = bmp;
                return true;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return false;
            }
        }

        public void Close()
        {
            if (reader != null)
                reader.Close();
            reader = null;
            stream = null;
        }
    }
}
