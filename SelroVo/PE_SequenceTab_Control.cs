/*
 * Edits and plays one SequenceClass: Init loads it and sets up the timeline, the grid's mouse
 * handlers edit prop views, events and timing marks, and the left GL preview picks the prop those
 * edits use. Playback is split across threads: Play and StopPlayback run on the UI thread, while
 * DoTick runs on a timer thread, reads the tick from the timeline, renders into the mix channels
 * and hands every repaint back through BeginInvoke. The fields playing, propPlaying and
 * currentTick are shared between those threads. markLineX is shared between DrawTimingMark and the
 * timeline's Paint handler. The remaining methods read or write files: the sequence, the .lpe and
 * .lpi files, and xLights 3 imports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FenbeVio;
using OpenTK.Graphics.OpenGL;
using SelroVoLib;
using ValroLix;

namespace SelroVo
{
  /// <summary>
  /// One open sequence: the play tool strip, the timeline, and the grid of prop views with their
  /// events and the timing marks.
  /// </summary>
  public partial class PE_SequenceTab_Control : UserControl
  {
    /// <summary>
    /// Each prop view owns one horizontal band of this height in the grid; RowAt divides a y
    /// position by it, and the paint handler multiplies a row index by it.
    /// </summary>
    private const int RowHeight = 32;
    /// <summary>
    /// Extra timeline heights for the waveform, chosen by index in SetWaveformHeight; the
    /// constructor takes index 2 (80) for a musical sequence and index 0 otherwise.
    /// </summary>
    private static readonly int[] WaveformHeights = { 0, 40, 80, 160 };

    private SequenceClass seq;
    private FormEffectSettings effectDialog;
    private PE_Timeline_Animation_Control timeline;
    private FormPlaybackView playbackView;
    private PropClass selectedProp;
    private EventClass selectedEvent;
    /// <summary>
    /// Written on the UI thread and read by DoTick on the timer thread; currentTick is -1 when no
    /// tick is being played, and DrawTimingMark then removes the line.
    /// </summary>
    private volatile bool playing;
    private volatile bool propPlaying;
    private volatile int currentTick = -1;
    /// <summary>
    /// X of the play position line now drawn on the timeline, or -1 when none is drawn.
    /// </summary>
    private int markLineX = -1;
    /// <summary>
    /// Index into seq.TimingMarks of the mark being dragged, or -1; the two lists hold the events
    /// whose start or end sat on that mark when the drag began.
    /// </summary>
    private int dragMark = -1;
    private List<EventClass> dragStarts, dragEnds;
    /// <summary>
    /// Scale used by the last PaintPreview, kept so clicks can be mapped back to preview units; 0
    /// means nothing was painted.
    /// </summary>
    private float leftScale;

    public PE_SequenceTab_Control(SequenceClass seq, FormEffectSettings effectDialog)
    {
      InitializeComponent();
      this.seq = seq;
      this.effectDialog = effectDialog;
      // Play casts the selected index back to PlaybackRange, so the item order must follow the
      // enum's values.
      toolStripComboBoxRange.Items.AddRange(Enum.GetNames(typeof(PlaybackRange)));
      toolStripComboBoxRange.SelectedIndex = 0;
      // a musical sequence shows its music under the ruler
      timeline = Path.GetExtension(seq.LORFilename).Equals(".lms", StringComparison.OrdinalIgnoreCase)
               ? new PE_Timeline_Audio_Control() : new PE_Timeline_Animation_Control();
      timeline.Dock = DockStyle.Top;
      // For example, an audio timeline gets TimelineHeight + 80 pixels.
      timeline.Height = timeline.TimelineHeight + WaveformHeights[timeline is PE_Timeline_Audio_Control ? 2 : 0];
      // Zoom changes the pixel position of every centisecond, so the grid's events and marks must
      // be drawn again.
      timeline.ZoomChanged += (o, e) => pictureBoxGrid.Invalidate();
      // the timeline's paint wipes the play position line; a paint of part of it repaints it whole, so
      // that no piece of the line stays
      timeline.Paint += (o, e) =>
      {
        if (markLineX >= 0 && e.ClipRectangle != timeline.ClientRectangle)
          timeline.Invalidate();
        // After any paint the old line is gone; -1 keeps DrawTimingMark from drawing at the old
        // place, which would put a line back there instead of erasing it.
        markLineX = -1;
      };
      Controls.Add(timeline);
      // Docking is laid out from the highest index down: the tool strip docks at the top first,
      // the timeline under it, and the grid at index 0 fills the rest.
      Controls.SetChildIndex(timeline, 1);
    }

    public string LORFilename { get { return seq.LORFilename; } }
    public bool UnsavedChanges { get { return seq.UnsavedChanges; } }

    /// <summary>
    /// The selected prop view: the one Play Prop plays and the right preview shows.
    /// </summary>
    public PropViewClass PlayItem { get; private set; }

    public bool TimingMarksLocked { get; set; }
    public bool DragEventsWithTimings { get; set; }
    public bool ShowPreviewOnPropPlayback { get; set; }

    public void Init()
    {
      // Stopping first keeps the timer thread from rendering while the sequence reloads.
      StopPlayback();
      seq.Load();
      // On a failed load the timeline and selection are left as they were.
      if (!seq.IsLoaded)
        return;
      timeline.InitTimeline(seq.TotalCentiseconds);
      if (seq.MusicFilename != null)
        timeline.LoadMediaFile(seq.MusicFilename);
      timeline.FitToScreen();
      // The first prop view, or null when the sequence has none, becomes the row Play Prop uses.
      PlayItem = seq.PropViews.FirstOrDefault();
      selectedEvent = null;
      RepaintAll();
    }

    /// <summary>
    /// Writes nothing when the sequence did not load, so the backup of a damaged file is kept.
    /// </summary>
    public void SaveFile()
    {
      if (seq.IsLoaded)
        seq.SavePEFile();
    }

    public void SaveFileCopy()
    {
      var dlg = new SaveFileDialog();
      string ext = Path.GetExtension(seq.LORFilename);
      // The filter keeps the sequence's own extension, so the copy has the same type.
      dlg.Filter = "Sequence (*" + ext + ")|*" + ext;
      dlg.InitialDirectory = Path.GetDirectoryName(seq.LORFilename);
      if (dlg.ShowDialog(this) == DialogResult.OK)
        SaveFileCopy(dlg.FileName);
    }

    /// <summary>
    /// Copies the sequence file to the new name and writes the pixel editor file beside it; this tab
    /// stays on the original.
    /// </summary>
    public void SaveFileCopy(string newSequenceFilename)
    {
      // Overwrites an existing file; the .lpe name is derived from the new name, e.g. show2.lms
      // gives show2.lpe.
      File.Copy(seq.LORFilename, newSequenceFilename, true);
      seq.WritePEFile(Path.ChangeExtension(newSequenceFilename, "lpe"));
    }

    public void ChangePreview()
    {
      var ps = new FormSelectPreview();
      if (ps.ShowDialog(this) != DialogResult.OK)
        return;
      seq.SetPreview(ps.SelectedName);
      // The old selection belongs to the previous preview's props.
      selectedProp = null;
      RepaintAll();
    }

    private void RepaintAll()
    {
      pictureBoxGrid.Invalidate();
      // FindForm is null while the control is not on a form; InvalidateAll then does nothing.
      InvalidateAll(FindForm());
    }

    /// <summary>
    /// Invalidates the control and all controls inside it: under Mono, Invalidate(true) reaches only
    /// the direct children, not the previews deeper in the form.
    /// </summary>
    private static void InvalidateAll(Control control)
    {
      if (control == null)
        return;
      control.Invalidate();
      foreach (Control child in control.Controls)
        InvalidateAll(child);
    }

    #region Playback

    /// <summary>
    /// Plays the chosen range: every prop view, or with propOnly the selected one.
    /// </summary>
    private void Play(bool propOnly)
    {
      // StopPlayback resets the tick and the line before a new start.
      StopPlayback();
      propPlaying = propOnly;
      timeline.Play((PlaybackRange)toolStripComboBoxRange.SelectedIndex);
      // playing is set last, after the mode and the timeline are ready, because DoTick on the
      // timer thread starts rendering as soon as it sees it.
      playing = true;
    }

    private void toolStripButtonPlay_Click(object sender, EventArgs e)
    {
      Play(false);
    }

    private void toolStripButtonPlayProp_Click(object sender, EventArgs e)
    {
      // Without a selected prop view there is nothing to play alone.
      if (PlayItem != null)
        Play(true);
    }

    private void toolStripButtonStop_Click(object sender, EventArgs e)
    {
      StopPlayback();
    }

    private void StopPlayback()
    {
      timeline.Stop();
      playing = false;
      propPlaying = false;
      // With the tick at -1, DrawTimingMark erases the line and draws none.
      currentTick = -1;
      DrawTimingMark();
    }

    public bool IsPropPlaying()
    {
      return playing && propPlaying;
    }

    /// <summary>
    /// Renders the next tick of the playback and asks the previews to repaint. Runs on the timer
    /// thread, so it makes no GL calls.
    /// </summary>
    public void DoTick(OpenTK.GLControl gl1, OpenTK.GLControl gl2)
    {
      if (!playing)
        return;
      // A negative tick means the timeline has no more ticks to play; stopping is handed to the UI
      // thread, and only when a window handle exists, because BeginInvoke needs one.
      int tick = timeline.GetPlaybackTick();
      if (tick < 0)
      {
        if (IsHandleCreated)
          BeginInvoke((Action)StopPlayback);
        return;
      }
      currentTick = tick;
      // Read once so that the whole tick uses the same view even if the UI thread changes PlayItem
      // meanwhile.
      PropViewClass item = PlayItem;
      if (propPlaying)
      {
        // Prop play renders only the selected view, into the right preview's channel; the option
        // copies it to the main channel so the left preview shows it too.
        if (item != null)
        {
          item.Render(tick, MixChannel.SecondaryPreview);
          if (ShowPreviewOnPropPlayback)
            item.CopyBuffer(MixChannel.SecondaryPreview, MixChannel.MainPreview);
        }
      }
      else
      {
        // Walks a copy taken now, not the list the UI thread can change.
        foreach (PropViewClass view in seq.PropViews.ToList())
        {
          view.Render(tick, MixChannel.MainPreview);
          // The selected view's frame is copied so the right preview follows it during a full
          // play.
          if (view == item)
            view.CopyBuffer(MixChannel.MainPreview, MixChannel.SecondaryPreview);
        }
        // during a prop play, the right preview's paint moves the line
        if (IsHandleCreated)
          BeginInvoke((Action)DrawTimingMark);
      }
      // playbackView may be null or closed; Repaint skips those.
      Repaint(gl1, gl2, playbackView);
    }

    private static void Repaint(params Control[] controls)
    {
      foreach (Control c in controls)
      {
        // Each invalidate is posted to the control's own UI thread.
        if (c != null && c.IsHandleCreated && !c.IsDisposed)
          c.BeginInvoke((Action)(() => c.Invalidate(true)));
      }
    }

    /// <summary>
    /// Moves the play position line on the timeline to the tick being played; drawing the old line
    /// again erases it, unless the timeline has painted over it since.
    /// </summary>
    public void DrawTimingMark()
    {
      // A tick covers EffectBaseClass.TimerCSec centiseconds, so tick 10 is drawn at the pixel of
      // 10 * TimerCSec centiseconds.
      int x = currentTick < 0 ? -1 : timeline.Centisecond2Pixel(currentTick * EffectBaseClass.TimerCSec);
      // Drawing the same line twice would erase it, so an unchanged position draws nothing.
      if (x == markLineX)
        return;
      if (markLineX >= 0)
        timeline.DrawVerticalLine(markLineX);
      if (x >= 0)
        timeline.DrawVerticalLine(x);
      markLineX = x;
    }

    public void SetWaveformHeight(int heightIdx)
    {
      // heightIdx runs 0 to 3; e.g. 3 gives TimelineHeight + 160.
      timeline.Height = timeline.TimelineHeight + WaveformHeights[heightIdx];
    }

    public void HandleMouseWheel(MouseEventArgs e)
    {
      // One notch, where Delta equals MouseWheelScrollDelta, moves by 0.25; rolling forward gives
      // a negative amount.
      timeline.MovePercent(-e.Delta * 0.25 / SystemInformation.MouseWheelScrollDelta);
      pictureBoxGrid.Invalidate();
    }

    /// <summary>
    /// Returns true when the key was handled here.
    /// </summary>
    public bool ProcessKey(Keys keyData)
    {
      if (keyData == Keys.Space)
      {
        if (playing)
          StopPlayback();
        else
          Play(false);
        return true;
      }
      if (keyData == Keys.Delete && selectedEvent != null)
      {
        // The event is removed from whichever view holds it; Remove on the other views finds
        // nothing.
        foreach (PropViewClass view in seq.PropViews)
          view.Events.Remove(selectedEvent);
        selectedEvent = null;
        seq.UnsavedChanges = true;
        pictureBoxGrid.Invalidate();
        return true;
      }
      return false;
    }

    public void ShowPlaybackView()
    {
      // A closed window is disposed, so a new one is made.
      if (playbackView == null || playbackView.IsDisposed)
        playbackView = new FormPlaybackView(this);
      playbackView.Show(FindForm());
    }

    #endregion

    #region Left preview

    /// <summary>
    /// Paints every prop of the preview at its place with its main buffer, fitted to the control,
    /// each outlined (the selected prop in yellow); returns the scale used.
    /// </summary>
    public float PaintPreview(OpenTK.GLControl gl)
    {
      PreviewClass preview = seq.Preview;
      if (preview == null || preview.Props.Count == 0)
        return 0;
      // The bounding box runs from the origin to the farthest right and bottom edges; Math.Max
      // avoids dividing by zero. Example: props reaching 200 x 100 in a 400 x 300 control give
      // scale min(2, 3) = 2.
      int w = Math.Max(1, preview.Props.Max(p => p.X + p.Width));
      int h = Math.Max(1, preview.Props.Max(p => p.Y + p.Height));
      float scale = Math.Min((float)gl.ClientSize.Width / w, (float)gl.ClientSize.Height / h);
      foreach (PropClass prop in preview.Props)
      {
        var rect = new RectangleF(prop.X * scale, prop.Y * scale, prop.Width * scale, prop.Height * scale);
        // Props without a view are only outlined.
        PropViewClass view = seq.PropViews.FirstOrDefault(v => v.PropOrGroup == prop);
        if (view != null)
          SharedOutput.PaintMix(view, MixChannel.MainPreview, rect, false);
        GL.Color3(prop == selectedProp ? Color.Yellow : Color.DimGray);
        GL.Begin(PrimitiveType.LineLoop);
        GL.Vertex2(rect.Left, rect.Top);
        GL.Vertex2(rect.Right, rect.Top);
        GL.Vertex2(rect.Right, rect.Bottom);
        GL.Vertex2(rect.Left, rect.Bottom);
        GL.End();
      }
      return scale;
    }

    public void PaintLeftWindow(OpenTK.GLControl gl)
    {
      // Saved for ProcessLeftWindowClick.
      leftScale = PaintPreview(gl);
    }

    /// <summary>
    /// The prop under the click becomes the selected prop; true when that changed.
    /// </summary>
    public bool ProcessLeftWindowClick(MouseEventArgs e)
    {
      PreviewClass preview = seq.Preview;
      if (preview == null || leftScale <= 0)
        return false;
      // Maps the click back to preview units; a click at (100, 40) with scale 2 gives (50, 20).
      float x = e.X / leftScale, y = e.Y / leftScale;
      // With overlapping props the last in the list, painted on top, wins; a click on empty space
      // gives null and clears the selection.
      PropClass prop = preview.Props.LastOrDefault(p => x >= p.X && x < p.X + p.Width && y >= p.Y && y < p.Y + p.Height);
      if (prop == selectedProp)
        return false;
      selectedProp = prop;
      return true;
    }

    #endregion

    #region Prop views, events and timing marks

    public void AddPropView()
    {
      if (selectedProp == null)
      {
        MessageBox.Show("Select a prop in the preview first.", "Add Prop View");
        return;
      }
      // Only one view per prop name is allowed.
      if (seq.PropViews.Any(v => v.PropName == selectedProp.Name))
      {
        MessageBox.Show("The prop " + selectedProp.Name + " has a view already.", "Add Prop View");
        return;
      }
      var view = new PropViewClass(selectedProp.Name);
      view.ResolveProp(seq.Preview);
      seq.PropViews.Add(view);
      // The new view becomes the selected row.
      PlayItem = view;
      seq.UnsavedChanges = true;
      pictureBoxGrid.Invalidate();
    }

    public void UpdatePropView()
    {
      if (PlayItem == null || selectedProp == null)
      {
        MessageBox.Show("Select a prop view row and a prop in the preview first.", "Update Prop View");
        return;
      }
      // The same rule, but PlayItem itself is skipped so it may keep its own prop.
      if (seq.PropViews.Any(v => v != PlayItem && v.PropName == selectedProp.Name))
      {
        MessageBox.Show("The prop " + selectedProp.Name + " has a view already.", "Update Prop View");
        return;
      }
      PlayItem.PropName = selectedProp.Name;
      PlayItem.ResolveProp(seq.Preview);
      seq.UnsavedChanges = true;
      RepaintAll();
    }

    public void DeletePropView()
    {
      if (PlayItem == null)
        return;
      if (MessageBox.Show("Delete the prop view of " + PlayItem.PropName + " with its events?", "Delete Prop View",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        return;
      seq.PropViews.Remove(PlayItem);
      // Selection moves to the first remaining view, or null when none is left.
      PlayItem = seq.PropViews.FirstOrDefault();
      // The selected event may have belonged to the deleted view.
      selectedEvent = null;
      seq.UnsavedChanges = true;
      RepaintAll();
    }

    private PropViewClass RowAt(int y)
    {
      int row = y / RowHeight;
      // Integer division truncates toward zero, so y = -10 would give row 0; the y >= 0 test
      // excludes it. y = 70 gives row 2.
      return y >= 0 && row < seq.PropViews.Count ? seq.PropViews[row] : null;
    }

    private int MarkAt(int x)
    {
      // A mark within 2 pixels of x counts as hit; the first such mark's index is returned, or -1
      // when there is none.
      return seq.TimingMarks.FindIndex(m => Math.Abs(timeline.Centisecond2Pixel(m) - x) <= 2);
    }

    private void pictureBoxGrid_Paint(object sender, PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      for (int i = 0; i < seq.PropViews.Count; i++)
      {
        PropViewClass view = seq.PropViews[i];
        int top = i * RowHeight;
        if (view == PlayItem)
          g.FillRectangle(Brushes.LightYellow, 0, top, pictureBoxGrid.Width, RowHeight);
        g.DrawLine(Pens.LightGray, 0, top + RowHeight - 1, pictureBoxGrid.Width, top + RowHeight - 1);
        foreach (EventClass ev in view.Events)
        {
          int x1 = timeline.Centisecond2Pixel(ev.StartCSec), x2 = timeline.Centisecond2Pixel(ev.EndCSec);
          // The event box starts 14 pixels below the row top, under the prop name, and is 15
          // pixels high and at least 1 pixel wide.
          var box = new Rectangle(x1, top + 14, Math.Max(x2 - x1, 1), RowHeight - 17);
          g.FillRectangle(ev == selectedEvent ? Brushes.Orange : Brushes.LightSkyBlue, box);
          g.DrawRectangle(Pens.Black, box);
          g.DrawString(ev.EffectName, Font, Brushes.Black, box.X + 2, box.Y + 1);
        }
        g.DrawString(view.PropName, Font, Brushes.Gray, 2, top);
      }
      // Marks are drawn over the full grid height, across all rows.
      foreach (int mark in seq.TimingMarks)
      {
        int x = timeline.Centisecond2Pixel(mark);
        g.DrawLine(Pens.Red, x, 0, x, pictureBoxGrid.Height);
      }
    }

    private void pictureBoxGrid_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      // Hitting a mark takes precedence over selecting a row; locked marks cannot be dragged.
      dragMark = TimingMarksLocked ? -1 : MarkAt(e.X);
      if (dragMark >= 0)
      {
        // The events are captured at mouse down, so they keep following the mark after their times
        // differ from its first value.
        List<EventClass> events = seq.PropViews.SelectMany(v => v.Events).ToList();
        dragStarts = events.Where(ev => ev.StartCSec == seq.TimingMarks[dragMark]).ToList();
        dragEnds = events.Where(ev => ev.EndCSec == seq.TimingMarks[dragMark]).ToList();
        return;
      }
      PropViewClass view = RowAt(e.Y);
      if (view != null)
      {
        PlayItem = view;
        // A click between events sets selectedEvent to null.
        selectedEvent = view.EventAt(timeline.Pixel2Centisecond(e.X));
        RepaintAll();
      }
    }

    private void pictureBoxGrid_MouseMove(object sender, MouseEventArgs e)
    {
      if (dragMark < 0)
        return;
      int oldCSec = seq.TimingMarks[dragMark];
      // Keeps the mark within the sequence; e.g. dragging left of 0 gives 0.
      int newCSec = Math.Max(0, Math.Min(seq.TotalCentiseconds, timeline.Pixel2Centisecond(e.X)));
      if (newCSec == oldCSec)
        return;
      if (DragEventsWithTimings)
      {
        dragStarts.ForEach(ev => ev.StartCSec = newCSec);
        dragEnds.ForEach(ev => ev.EndCSec = newCSec);
      }
      // The mark list is left unsorted during the drag so dragMark keeps pointing at the same
      // mark.
      seq.TimingMarks[dragMark] = newCSec;
      seq.UnsavedChanges = true;
      pictureBoxGrid.Invalidate();
    }

    private void pictureBoxGrid_MouseUp(object sender, MouseEventArgs e)
    {
      // A drag can move a mark past its neighbours, so the list is sorted once the drag ends.
      if (dragMark >= 0)
        seq.TimingMarks.Sort();
      dragMark = -1;
    }

    private void pictureBoxGrid_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      PropViewClass view = RowAt(e.Y);
      if (view == null)
        return;
      int csec = timeline.Pixel2Centisecond(e.X);
      EventClass ev = view.EventAt(csec);
      if (ev != null)
      {
        // Cancel leaves the event as it was.
        if (!ShowEffectDialog(view, ev.EffectName, ev.Parms, ev.StartCSec, ev.EndCSec))
          return;
        ev.SetEffect(effectDialog.EffectName, effectDialog.EffectParms);
      }
      else
      {
        // the event spans the timing marks and the row's events around the click
        int start = seq.TimingMarks.Concat(view.Events.Select(x => x.EndCSec)).Where(m => m <= csec).DefaultIfEmpty(0).Max();
        int end = seq.TimingMarks.Concat(view.Events.Select(x => x.StartCSec)).Where(m => m > csec).DefaultIfEmpty(seq.TotalCentiseconds).Min();
        // The dialog's last effect name is offered for the new event, with no parameters.
        if (!ShowEffectDialog(view, effectDialog.EffectName, null, start, end))
          return;
        ev = new EventClass(effectDialog.EffectName, effectDialog.EffectParms, start, end);
        view.Events.Add(ev);
      }
      selectedEvent = ev;
      seq.UnsavedChanges = true;
      pictureBoxGrid.Invalidate();
    }

    private bool ShowEffectDialog(PropViewClass view, string effectName, string parms, int startCSec, int endCSec)
    {
      // The same dialog is passed in by the constructor and reused, so every field it shows is set
      // again on each call. For example, 150 to 400 centiseconds reads 1.50 s to 4.00 s.
      effectDialog.ShowCancel = true;
      effectDialog.InfoText = view.PropName + ": " + (startCSec / 100.0).ToString("0.00") + " s to "
                            + (endCSec / 100.0).ToString("0.00") + " s";
      effectDialog.LoadPreviews(new[] { seq.PreviewName }, view.PropName);
      effectDialog.EffectName = effectName;
      effectDialog.EffectParms = parms;
      return effectDialog.ShowDialog(this) == DialogResult.OK;
    }

    #endregion

    #region Migration and intensity data

    /// <summary>
    /// Renders the whole sequence into the .lpi file: the tick count and the bytes per tick as
    /// int32, then per tick, per prop view, per pixel row by row, R, G and B.
    /// </summary>
    public void WriteIntensityFile()
    {
      // Integer division drops a partial last tick.
      int ticks = seq.TotalCentiseconds / EffectBaseClass.TimerCSec;
      // Views without a main buffer are left out of both the byte count and the tick data.
      List<PropViewClass> views = seq.PropViews.Where(v => v.Buffer(MixChannel.MainPreview) != null).ToList();
      // Each pixel takes 3 bytes; a 10 x 5 prop gives 150 bytes per tick.
      int bytesPerTick = views.Sum(v => v.PropOrGroup.Width * v.PropOrGroup.Height * 3);
      using (var w = new BinaryWriter(File.Create(Path.ChangeExtension(seq.LORFilename, "lpi"))))
      {
        // BinaryWriter writes each int as 4 bytes, little-endian, and each colour component as one
        // byte.
        w.Write(ticks);
        w.Write(bytesPerTick);
        for (int tick = 0; tick < ticks; tick++)
        {
          foreach (PropViewClass view in views)
          {
            view.Render(tick, MixChannel.MainPreview);
            EffectBufferClass buffer = view.Buffer(MixChannel.MainPreview);
            for (int y = 0; y < buffer.height; y++)
            {
              for (int x = 0; x < buffer.width; x++)
              {
                Color c = buffer.GetPixel(x, y);
                w.Write(c.R);
                w.Write(c.G);
                w.Write(c.B);
              }
            }
          }
        }
      }
    }

    public void ImportXlightsFile()
    {
      var dlg = new OpenFileDialog();
      dlg.Filter = "xLights 3 sequence (*.xml)|*.xml";
      if (dlg.ShowDialog(this) == DialogResult.OK)
        ImportXlightsFile(dlg.FileName);
    }

    /// <summary>
    /// Adds the effects of an xLights 3 sequence that have a class here, on the props of the
    /// preview named like its models.
    /// </summary>
    public void ImportXlightsFile(string filename)
    {
      List<List<string>> rows;
      try
      {
        XElement root = XDocument.Load(filename).Root;
        // Each tr becomes one row of td texts; row 0 is the header, and its columns from 2 on name
        // the models.
        rows = root.Elements("tr").Select(tr => tr.Elements("td").Select(td => td.Value).ToList()).ToList();
        // Every failure, whether loading or format, ends in the same message.
        if (root.Name != "xsequence" || rows.Count == 0 || rows[0].Count < 2 || rows[0][0] != "Start Time")
          throw new InvalidDataException();
      }
      catch (Exception)
      {
        MessageBox.Show(filename + " is not an xLights 3 sequence.", "Import from xLights 3");
        return;
      }
      int imported = 0, skipped = 0;
      for (int r = 1; r < rows.Count; r++)
      {
        // Times are seconds in invariant culture, so "1.25" gives 125 centiseconds; each row ends
        // where the next starts, and the last ends at the sequence's end.
        int start = (int)Math.Round(double.Parse(rows[r][0], CultureInfo.InvariantCulture) * 100);
        int end = r + 1 < rows.Count ? (int)Math.Round(double.Parse(rows[r + 1][0], CultureInfo.InvariantCulture) * 100)
                                     : seq.TotalCentiseconds;
        // Columns past the header have no model name and are ignored.
        for (int col = 2; col < rows[r].Count && col < rows[0].Count; col++)
        {
          string[] parts = rows[r][col].Split(',');
          // Empty cells and None mean no effect and are not counted as skipped.
          if (parts[0].Length == 0 || parts[0] == "None")
            continue;
          PropClass prop = seq.Preview == null ? null : seq.Preview.FindProp(rows[0][col]);
          // Spaces are removed from the effect name, e.g. "Color Wash" becomes "ColorWash"; Effect
          // is null when no effect class has that name.
          var ev = new EventClass(parts[0].Replace(" ", ""), null, start, end);
          if (prop == null || ev.Effect == null)
          {
            skipped++;
            continue;
          }
          var settings = new Dictionary<string, string>();
          // Only key=value parts from the fourth on whose key starts with E1_ are kept, split at
          // the first '='; a repeated key keeps its last value.
          foreach (string[] kv in parts.Skip(3).Select(p => p.Split(new[] { '=' }, 2)).Where(kv => kv.Length == 2 && kv[0].StartsWith("E1_")))
            settings[kv[0]] = kv[1];
          ev.Effect.ImportParms(EffectBaseClass.ImportXlights3, settings);
          // Stores the imported settings as the event's parameter string.
          ev.SetEffect(ev.EffectName, ev.Effect.Parms2String());
          PropViewClass view = seq.PropViews.FirstOrDefault(v => v.PropName == prop.Name);
          // A prop with no view yet gets one, as Add Prop View would make.
          if (view == null)
          {
            view = new PropViewClass(prop.Name);
            view.ResolveProp(seq.Preview);
            seq.PropViews.Add(view);
          }
          view.Events.Add(ev);
          imported++;
        }
      }
      if (imported > 0)
        seq.UnsavedChanges = true;
      pictureBoxGrid.Invalidate();
      MessageBox.Show(imported + " effects imported, " + skipped + " skipped.", "Import from xLights 3");
    }

    /// <summary>
    /// Merges the sequence file's freeform timing marks into the pixel editor's.
    /// </summary>
    public void ImportFromSequenceEditor()
    {
      try
      {
        seq.ReadSequenceFile();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Unable to read " + seq.LORFilename + ":\n" + ex.Message, "Import from Sequence Editor");
        return;
      }
      // Only marks not already present are added, with duplicates dropped; when there are none,
      // nothing changes.
      List<int> added = seq.SequenceTimingMarks.Distinct().Except(seq.TimingMarks).ToList();
      if (added.Count == 0)
        return;
      seq.TimingMarks.AddRange(added);
      // Kept ascending, as a mark drag also leaves them.
      seq.TimingMarks.Sort();
      seq.UnsavedChanges = true;
      pictureBoxGrid.Invalidate();
    }

    /// <summary>
    /// Removes from the sequence file the channels of the props that have views here, with the
    /// tracks' references to them.
    /// </summary>
    public void RemoveChannelsFromSequenceEditor()
    {
      if (MessageBox.Show("Remove the channels of the props with prop views from " + seq.LORFilename + "?",
                          "Remove sequence from Sequence Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        return;
      XDocument doc = XDocument.Load(seq.LORFilename);
      List<string> names = seq.PropViews.Select(v => v.PropName).ToList();
      // A channel matches when its name starts with a view's prop name, so a view named Arch also
      // takes a channel named Arch1; a missing name counts as empty.
      List<XElement> removed = doc.Root.Elements("channels").Elements()
        .Where(c => (c.Name == "channel" || c.Name == "rgbChannel") && names.Any(n => ((string)c.Attribute("name") ?? "").StartsWith(n)))
        .ToList();
      // The saved indexes are collected before removal; the tracks refer to channels by
      // savedIndex.
      var indexes = new HashSet<string>(removed.Select(c => (string)c.Attribute("savedIndex")));
      removed.ForEach(c => c.Remove());
      doc.Root.Elements("tracks").Elements("track").Elements("channels").Elements("channel")
         .Where(c => indexes.Contains((string)c.Attribute("savedIndex"))).Remove();
      // Overwrites the sequence file in place.
      doc.Save(seq.LORFilename);
    }

    #endregion
  }
}
