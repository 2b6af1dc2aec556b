using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace SelroVo
{
  /// <summary>
  /// A form that comes back where it was last closed: its bounds are kept under SaveLocationID.
  /// </summary>
  public class FormBase : Form
  {
    public string SaveLocationID { get; set; }

    protected override void OnLoad(EventArgs e)
    {
      Rectangle bounds;
      if (!string.IsNullOrEmpty(SaveLocationID) && FormLocations.TryGet(SaveLocationID, out bounds))
      {
        StartPosition = FormStartPosition.Manual;
        Bounds = bounds;
      }
      base.OnLoad(e);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // recorded before the Closing handlers run, as they may save the locations
      if (!string.IsNullOrEmpty(SaveLocationID))
        FormLocations.Set(SaveLocationID, WindowState == FormWindowState.Normal ? Bounds : RestoreBounds);
      base.OnFormClosing(e);
    }

    /// <summary>
    /// The GL viewport is the client area, in pixels, with the origin at the top left.
    /// </summary>
    protected void SetupViewport(OpenTK.GLControl glctl)
    {
      glctl.MakeCurrent();
      int w = Math.Max(glctl.ClientSize.Width, 1);
      int h = Math.Max(glctl.ClientSize.Height, 1);
      GL.Viewport(0, 0, w, h);
      GL.MatrixMode(MatrixMode.Projection);
      GL.LoadIdentity();
      GL.Ortho(0, w, h, 0, -1, 1);
    }

    /// <summary>
    /// Paints a GL control that has loaded: black over the client area, then what draw paints.
    /// </summary>
    protected void PaintGL(OpenTK.GLControl glctl, Action draw)
    {
      SetupViewport(glctl);
      GL.ClearColor(Color.Black);
      GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
      GL.MatrixMode(MatrixMode.Modelview);
      GL.LoadIdentity();
      draw();
      glctl.SwapBuffers();
    }
  }
}
