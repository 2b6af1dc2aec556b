using System;
using System.Drawing;
using FenbeVio;
using OpenTK.Graphics.OpenGL;
using SelroVoLib;

namespace SelroVo
{
  /// <summary>
  /// Paints pixel buffers with OpenGL into the current context.
  /// </summary>
  public static class SharedOutput
  {
    /// <summary>
    /// The largest rectangle of the prop's aspect, centred in the size.
    /// </summary>
    public static RectangleF SetScaleForEffectPlayback(PropClass prop, Size size)
    {
      if (prop.Width <= 0 || prop.Height <= 0)
        return RectangleF.Empty;
      float scale = Math.Min((float)size.Width / prop.Width, (float)size.Height / prop.Height);
      float w = prop.Width * scale, h = prop.Height * scale;
      return new RectangleF((size.Width - w) / 2, (size.Height - h) / 2, w, h);
    }

    /// <summary>
    /// Draws the prop view's buffer for the channel into the rectangle, and hands its colours,
    /// row by row, to the lights when sendToLights.
    /// </summary>
    public static void PaintMix(PropViewClass item, MixChannel channel, RectangleF rect, bool sendToLights)
    {
      EffectBufferClass buffer = item.Buffer(channel);
      if (buffer == null)
        return;
      PaintBuffer(buffer, rect);
      if (sendToLights)
      {
        var colors = new Color[buffer.width * buffer.height];
        for (int y = 0; y < buffer.height; y++)
          for (int x = 0; x < buffer.width; x++)
            colors[y * buffer.width + x] = buffer.GetPixel(x, y);
        LORDotNetShared.CommClient.Send(item.PropName, colors);
      }
    }

    /// <summary>
    /// One quad per pixel inside the rectangle.
    /// </summary>
    public static void PaintBuffer(EffectBufferClass buffer, RectangleF rect)
    {
      if (buffer.width == 0 || buffer.height == 0)
        return;
      float pw = rect.Width / buffer.width, ph = rect.Height / buffer.height;
      GL.Begin(PrimitiveType.Quads);
      for (int x = 0; x < buffer.width; x++)
      {
        for (int y = 0; y < buffer.height; y++)
        {
          GL.Color3(buffer.GetPixel(x, y));
          float left = rect.X + x * pw, top = rect.Y + y * ph;
          GL.Vertex2(left, top);
          GL.Vertex2(left + pw, top);
          GL.Vertex2(left + pw, top + ph);
          GL.Vertex2(left, top + ph);
        }
      }
      GL.End();
    }
  }
}
