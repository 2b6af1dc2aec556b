using System;
using System.Windows.Forms;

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
    }

    private void glControl_Paint(object sender, PaintEventArgs e)
    {
      if (glLoaded)
        PaintGL(glControl, () => seqTab.PaintPreview(glControl));
    }
  }
}
