using System;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace SelroVo
{
  /// <summary>
  /// A window with the same picture as the main window's left preview, following playback.
  /// </summary>
  public partial class FormPlaybackView : FormBase
  {
    private PE_SequenceTab_Control seqTab;
    private bool glLoaded;

    public FormPlaybackView(PE_SequenceTab_Control seqTab)
    {
      InitializeComponent();
      this.seqTab = seqTab;
    }

    private void glControl_Load(object sender, EventArgs e)
    {
      glLoaded = true;
      glControl.MakeCurrent();
      GL.ClearColor(System.Drawing.Color.Black);
    }

    private void glControl_Paint(object sender, PaintEventArgs e)
    {
      if (!glLoaded)
        return;
      SetupViewport(glControl);
      GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
      GL.MatrixMode(MatrixMode.Modelview);
      GL.LoadIdentity();
      seqTab.PaintPreview(glControl);
      glControl.SwapBuffers();
    }
  }
}
