using System;
using System.Drawing;

namespace FenbeVio
{
    /// <summary>
    /// The pixels an effect renders into: width × height colours, for one prop.
    /// </summary>
    public class EffectBufferClass
    {
        public readonly int width;
        public readonly int height;
        private readonly Color[,] pixels;

        /// <summary>
        /// Ticks from the start of the sequence.
        /// </summary>
        public int AbsoluteTick { get; set; }

        /// <summary>
        /// Ticks from the start of the event being rendered.
        /// </summary>
        public int EffectTick { get; set; }

        public EffectBufferClass(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width, height];
            Clear();
        }

        public void Clear()
        {
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    pixels[x, y] = Color.Black;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[x, y];
        }

        public void SetPixel(int x, int y, Color c)
        {
            pixels[x, y] = c;
        }

        public void LoadBitmap(Bitmap bitmap)
        {
            LoadBitmapOffset(bitmap, 0, 0);
        }

        /// <summary>
        /// Copies the bitmap with its top left at (xOffset, yOffset); what falls outside the buffer
        /// is left out.
        /// </summary>
        public void LoadBitmapOffset(Bitmap bitmap, int xOffset, int yOffset)
        {
            int xStart = Math.Max(0, xOffset);
            int yStart = Math.Max(0, yOffset);
            int xEnd = Math.Min(width, xOffset + bitmap.Width);
            int yEnd = Math.Min(height, yOffset + bitmap.Height);
            for (int x = xStart; x < xEnd; x++)
                for (int y = yStart; y < yEnd; y++)
                    pixels[x, y] = bitmap.GetPixel(x - xOffset, y - yOffset);
        }
    }
}
