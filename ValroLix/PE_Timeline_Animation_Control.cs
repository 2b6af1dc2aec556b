/*
 * Draws a zoomable time ruler over a sample-based time axis and tracks a range of playback ticks
 * on that axis. Every position is kept in samples at SampleRate() per second, and centiseconds,
 * pixels and ticks are converted to and from samples. The visible window is
 * m_firstVisibleSample..m_lastVisibleSample: Zoom, MoveStart, MovePercent and the mouse handlers
 * change it and repaint, and only Zoom raises ZoomChanged. InitTimeline must run first, because
 * every clamp uses NumSamples. After Play fixes the tick range, each GetPlaybackTick call returns
 * the next tick until the range is passed; it then stops playback and returns -1.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SelroVoLib;
using FenbeVio;
using NAudio.Wave;
using NAudio.FileFormats.Mp3;
using NAudio.MediaFoundation;
using NAudio.CoreAudioApi;
using NAudio.Wave.Compression;
using NAudio.FileFormats.Wav;

namespace ValroLix
{
    public partial class PE_Timeline_Animation_Control : UserControl
    {
        /// <summary>
        /// Widest view in seconds, used by FitToScreen and by the middle-click zoom-out; at 4000
        /// samples per second it is 15 * 4000 = 60000 samples.
        /// </summary>
        public const long MaxZoomOutSeconds = 15;

        /// <summary>
        /// When this is non-empty, OnPaint shows only this text and no ruler. Set it through
        /// UserMessage so that the control repaints.
        /// </summary>
        protected string message = "";
        #region "Public Properties"

        public Color WaveColor { get; set; }
        public Color MarkerColor { get; set; }
        public float WaveWidth { get; set; }
        /// <summary>
        /// Height in pixels of the ruler strip at the top. A value of 0 hides the ruler, and
        /// DrawWaveform is called only when Height is greater than this.
        /// </summary>
        public int TimelineHeight { get; set; }
        public Color TimelineBackColor { get; set; }
        public string UserMessage
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
                Invalidate();
            }
        }

        public PE_Timeline_Animation_Control()
        {
            InitializeComponent();
            // Double buffering makes OnPaint render off-screen before the result is shown.
            this.DoubleBuffered = true;
            WaveWidth = 1;
            WaveColor = Color.Blue;
            MarkerColor = Color.Black;
            TimelineHeight = 24;
            TimelineBackColor = Color.FromArgb(240, 240, 128);
        }
        #endregion

        #region "Events"

        public event EventHandler ZoomChanged;
        #endregion

        #region "Virtuals"
        /// <summary>
        /// Samples per second behind every conversion in the control. Derived classes can return
        /// another rate.
        /// </summary>
        protected virtual int SampleRate()
        {
            return 4000;
        }

        /// <summary>
        /// Converts the length from centiseconds to samples; for example, 1500 cs at 4000 Hz gives
        /// 4000 * 1500 / 100 = 60000 samples. The product is an int, so TotalCSec must stay below
        /// about 536870 at 4000 Hz. The visible window is not reset here.
        /// </summary>
        public virtual void InitTimeline(int TotalCSec)
        {
            m_numSamples = SampleRate() * TotalCSec / 100;
            m_maxSampleValue = 0;
        }

        /// <summary>
        /// Does nothing in this class; derived classes supply loading.
        /// </summary>
        public virtual void LoadMediaFile(string filename)
        {
        }


        /// <summary>
        /// The handler is copied into a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void onZoomChanged(EventArgs e)
        {
            var handler = ZoomChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region "Playback"
        /// <summary>
        /// Inclusive window bounds in samples, set by Zoom and MoveStart.
        /// </summary>
        protected long m_firstVisibleSample = 0;
        protected long m_lastVisibleSample = 0;
        protected short m_maxSampleValue = 0;
        protected long m_numSamples = 0;
        /// <summary>
        /// Playback range and cursor, in ticks of SamplesPerTick() samples each. CalcTickRange sets
        /// the range and Play sets the cursor.
        /// </summary>
        protected int m_firstPlaybackTick = 0;
        protected int m_lastPlaybackTick = 0;
        protected int m_currentPlaybackTick = 0;
        private bool m_isPlaying = false;

        /// <summary>
        /// The visible end comes from LastVisibleSample(), which rounds the window up to whole
        /// pixels. Adding samplesPerTick - 1 rounds the visible start up to a whole tick, and
        /// subtracting one from the end tick keeps only complete ticks. Example with 200 samples
        /// per tick and a window of 1000..5999: first = 1199 / 200 = 5 and last = 5999 / 200 - 1 =
        /// 28. SamplesPerTick() must not be zero, or Sample2Tick divides by zero.
        /// </summary>
        protected void CalcTickRange(PlaybackRange range)
        {
            long lastVisibleSample = LastVisibleSample();
            int samplesPerTick = SamplesPerTick();

            switch (range)
            {
                case PlaybackRange.All:
                    m_firstPlaybackTick = 0;
                    m_lastPlaybackTick = Sample2Tick(NumSamples - 1);
                    break;
                case PlaybackRange.Timeline:
                    m_firstPlaybackTick = Sample2Tick(m_firstVisibleSample + samplesPerTick - 1);
                    m_lastPlaybackTick = Sample2Tick(lastVisibleSample) - 1;
                    break;
                case PlaybackRange.TimelineStartAll:
                    m_firstPlaybackTick = 0;
                    m_lastPlaybackTick = Sample2Tick(lastVisibleSample) - 1;
                    break;
                case PlaybackRange.TimelineEndAll:
                    m_firstPlaybackTick = Sample2Tick(m_firstVisibleSample + samplesPerTick - 1);
                    m_lastPlaybackTick = Sample2Tick(NumSamples - 1);
                    break;
            }
            System.Diagnostics.Trace.WriteLine("Play range: " + range.ToString() + " " + m_firstPlaybackTick.ToString() + " - " + m_lastPlaybackTick.ToString());
        }

        /// <summary>
        /// Fixes the range and rewinds the cursor to its first tick. This class plays no sound, and
        /// HasAudio stays false unless it is overridden.
        /// </summary>
        public virtual void Play(PlaybackRange range)
        {
            CalcTickRange(range);
            m_currentPlaybackTick = m_firstPlaybackTick;
            m_isPlaying = true;
        }

        public int FirstPlaybackTick {
            get
            {
                return m_firstPlaybackTick;
            }
        }

        public virtual bool HasAudio { get { return false; } }

        public virtual bool IsPlaying()
        {
            return m_isPlaying;
        }

        /// <summary>
        /// Returns the current tick and then advances it, so successive calls give first, first+1,
        /// and so on.
        /// </summary>
        protected virtual int GetCurrentTick()
        {
            return m_currentPlaybackTick++;
        }

        /// <summary>
        /// With a range of 5..7 the calls return 5, 6 and 7. The next call finds the cursor at 8,
        /// which is past 7, so it stops playback and returns -1.
        /// </summary>
        public int GetPlaybackTick()
        {
            if (!IsPlaying() || m_currentPlaybackTick > m_lastPlaybackTick)
            {
                Stop();
                return -1; // we are done
            }

            return GetCurrentTick();
        }
        public virtual void Stop()
        {
            m_isPlaying = false;
        }

        #endregion

        #region "Utilities"
        /// <summary>
        /// Window span divided by width, plus one, so that Width pixels cover the whole window. For
        /// example, 0..59999 on 600 pixels gives 59999 / 600 + 1 = 100. The result is at least 1
        /// when Width is positive and 0 otherwise.
        /// </summary>
        public int SamplesPerPixel()
        {
            if (Width <= 0)
                return 0;
            return (int)((m_lastVisibleSample - m_firstVisibleSample) / Width + 1);
        }

        public long NumSamples
        {
            get
            {
                return m_numSamples;
            }
        }

        /// <summary>
        /// Whole pixels times samples per pixel, so this can be larger than the real window; 100 *
        /// 600 gives 60000.
        /// </summary>
        public long VisibleSamples
        {
            get
            {
                return SamplesPerPixel() * Width;
            }
        }

        /// <summary>
        /// The division is done in doubles, so a NumSamples of 0 gives NaN or infinity and does not
        /// throw.
        /// </summary>
        public double StartPct
        {
            get
            {
                return (double)m_firstVisibleSample / (double)NumSamples;
            }
        }

        public double StartTime
        {
            get
            {
                return (double)m_firstVisibleSample / (double)SampleRate();
            }
        }

        public double EndTime
        {
            get
            {
                return (double)m_lastVisibleSample / (double)SampleRate();
            }
        }

        /// <summary>
        /// Integer division truncates toward zero; sample 5999 at 200 samples per tick gives tick
        /// 29.
        /// </summary>
        public int Sample2Tick(long sample)
        {
            return (int)(sample / SamplesPerTick());
        }

        /// <summary>
        /// Samples in one EffectBaseClass.TimerMilliseconds period, with the value cast to int. For
        /// example, a 50 ms period at 4000 Hz gives 4000 * 50 / 1000 = 200.
        /// </summary>
        public int SamplesPerTick()
        {
            return SampleRate() * (int)(EffectBaseClass.TimerMilliseconds) / 1000;
        }

        /// <summary>
        /// The long cast comes before the multiplication, so large inputs do not overflow int; 150
        /// cs gives 6000 samples.
        /// </summary>
        public long Centisecond2Sample(int csec)
        {
            return (long)SampleRate() * csec / 100;
        }

        /// <summary>
        /// Unlike LastVisibleSample, this takes the larger value, so the result is never below
        /// NumSamples - 1, even when the window ends earlier.
        /// </summary>
        protected long ActualLastSample()
        {
            return Math.Max(m_firstVisibleSample + (SamplesPerPixel() * Width) - 1, NumSamples - 1);
        }

        /// <summary>
        /// The window end after rounding up to whole pixels, clamped to the last sample. With a
        /// start of 1000, 100 samples per pixel and 600 pixels, 60999 is clamped to 59999 when
        /// NumSamples is 60000.
        /// </summary>
        protected long LastVisibleSample()
        {
            return Math.Min(m_firstVisibleSample + (SamplesPerPixel() * Width) - 1,NumSamples - 1);
        }

        /// <summary>
        /// Returns -1 when the control has no width. With a start of 0 and 100 samples per pixel,
        /// 150 cs becomes sample 6000 and pixel 6000 / 100 + 1 = 61. Times before the window are
        /// not rejected; they give pixels of 1 or less.
        /// </summary>
        public int Centisecond2Pixel(int csec)
        {
            if (Width > 0)
            {
                int samplesPerPixel = SamplesPerPixel();
                long sample = Math.Min(ActualLastSample(), Centisecond2Sample(csec));
                if (samplesPerPixel == 0)
                    return -1;
                return (int)((sample - m_firstVisibleSample) / samplesPerPixel) + 1;
            }

            return -1;
        }

        /// <summary>
        /// This is the reverse of Centisecond2Pixel but without the +1 offset. Pixel 61 with a
        /// start of 0 gives sample 6100, which is 152 cs, so a round trip can drift.
        /// </summary>
        public int Pixel2Centisecond(int x)
        {
            if (Width > 0)
            {
                long sample = m_firstVisibleSample + (x * SamplesPerPixel());
                return (int)(sample * 100 / SampleRate());
            }

            return -1;
        }

        /// <summary>
        /// A sample outside the window becomes the new left edge through MoveStart. Near the end,
        /// MoveStart shifts the window back instead. ZoomChanged is not raised.
        /// </summary>
        public bool MakeVisible(int csec)
        {
            long sample = Centisecond2Sample(csec);
            if (m_firstVisibleSample <= sample && sample <= LastVisibleSample())
            {
                return false; // don't need to re-adjust
            }

            System.Diagnostics.Trace.WriteLine("MakeVisible: old start=" + m_firstVisibleSample.ToString() + ", new start=" + sample.ToString());
            // make visible
            MoveStart(sample);
            return true; // did adjustment
        }
        /// <summary>
        /// Shows the timeline from its start, either 15 seconds or the whole length if that is
        /// shorter. With 60000 samples this gives 0..59999.
        /// </summary>
        public void FitToScreen()
        {
            long nlastSample = Math.Min(MaxZoomOutSeconds * SampleRate(), NumSamples - 1);
            Zoom(0, nlastSample);
        }

        #endregion
        #region "Zoom, Move, and Draw"
        /// <summary>
        /// Only the ends are clamped, so the caller must keep leftSample no greater than
        /// rightSample. Listeners receive ZoomChanged after the repaint has been queued.
        /// </summary>
        public void Zoom(long leftSample, long rightSample)
        {
            m_firstVisibleSample = Math.Max(leftSample, 0);
            m_lastVisibleSample = Math.Min(rightSample, NumSamples - 1);
            Invalidate();
            onZoomChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Keeps the current width. If the new window would pass the end, it is shifted back so
        /// that it ends on the last sample. Example: a width of 14999 moved to 50000 on 60000
        /// samples ends at 59999 and starts at 45000. ZoomChanged is not raised.
        /// </summary>
        public void MoveStart(long leftSample)
        {
            long width = m_lastVisibleSample - m_firstVisibleSample;

            m_firstVisibleSample = Math.Max(leftSample, 0);

            m_lastVisibleSample = m_firstVisibleSample + width;
            if (m_lastVisibleSample >= NumSamples)
            {
                m_lastVisibleSample = NumSamples - 1;
                m_firstVisibleSample = m_lastVisibleSample - width;
            }

            Invalidate();
        }

        /// <summary>
        /// The shift is a fraction of the current width, and a negative value moves left; 0.5 with
        /// a width of 14999 moves by 7499 samples.
        /// </summary>
        public void MovePercent(double percent)
        {
            long width = m_lastVisibleSample - m_firstVisibleSample;
            long moveAmt = (long)(percent * width);

            MoveStart(m_firstVisibleSample + moveAmt);
        }

        /// <summary>
        /// mousePos is the x of the rubber-band line currently drawn, or -1 when there is none.
        /// startPos is the drag anchor.
        /// </summary>
        private Point mousePos = new Point();
        private Point startPos = new Point();
        private bool mouseDrag = false;

        /// <summary>
        /// A left press draws the anchor line. Both lines are removed later by drawing them again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                startPos = e.Location;
                mousePos = new Point(-1, -1);
                mouseDrag = true;
                DrawVerticalLine(e.X);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The new line is drawn first and the previous one is then erased by drawing it again.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mouseDrag)
            {
                DrawVerticalLine(e.X);
                if (mousePos.X != -1)
                    DrawVerticalLine(mousePos.X);

                mousePos = e.Location;
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// On a left release both lines are erased. A drag that never moved does not zoom.
        /// Otherwise the pixel span is mapped to samples: with a start of 0, 100 samples per pixel
        /// and a drag from 50 to 250, the zoom is 5000..25000.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mouseDrag && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mouseDrag = false;
                // remove current rubber-band line
                DrawVerticalLine(startPos.X);

                if (mousePos.X == -1)
                {
                    base.OnMouseUp(e);
                    return;
                }

                // remove old rubber-band line
                DrawVerticalLine(mousePos.X);

                long samplesPerPixel = SamplesPerPixel();
                long from = m_firstVisibleSample + (samplesPerPixel * Math.Min(startPos.X, mousePos.X));
                long to = m_firstVisibleSample + (samplesPerPixel * Math.Max(startPos.X, mousePos.X));

                Zoom(from, to);
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // propotionately zoom to 1.5x view
                long newWidth = Math.Min((m_lastVisibleSample - m_firstVisibleSample) * 3 / 2, NumSamples - 1);
                // Example: a window of 10000..19999 has width 9999, so the new width is 14998, the
                // middle is 14999, the start is 7500 and the end is 22498.
                long mid = (m_firstVisibleSample + m_lastVisibleSample) / 2;
                long startSample = Math.Max(mid - newWidth / 2, 0); // so we don't go out of bounds
                long endSample = Math.Min(startSample + newWidth, NumSamples - 1);

                startSample = endSample - newWidth; // recompute in case endSample was modified

                Zoom(startSample, endSample);
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                // Zoom out to maximum view
                long newWidth = Math.Min(MaxZoomOutSeconds * SampleRate(), NumSamples - 1);
                // Same centering as the right-click case, but the width is fixed at 15 seconds or
                // the whole timeline.
                long mid = (m_firstVisibleSample + m_lastVisibleSample) / 2;
                long startSample = Math.Max(mid - newWidth / 2, 0); // so we don't go out of bounds
                long endSample = Math.Min(startSample + newWidth, NumSamples - 1);

                startSample = endSample - newWidth; // recompute in case endSample was modified

                Zoom(startSample, endSample);
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Reversible lines invert the screen, so drawing the same x a second time restores it. The
        /// points are converted to screen coordinates and cover the full control height.
        /// </summary>
        public void DrawVerticalLine(int x)
        {
            ControlPaint.DrawReversibleLine(
                PointToScreen(new Point(x, 0)),
                PointToScreen(new Point(x, Height)),
                MarkerColor);
        }

        /// <summary>
        /// The pixel mapping depends on Width, so the ruler must be redrawn after a resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// Called below the ruler only when there is vertical room. Any exception it throws is
        /// discarded by OnPaint.
        /// </summary>
        protected virtual void DrawWaveform(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var f = new StringFormat();
            f.Alignment = StringAlignment.Center;

            if (message.Length > 0)
            {
                e.Graphics.Clear(Color.LightGray);
                e.Graphics.DrawString(message, SystemFonts.DefaultFont, Brushes.Red, 2, 2);

            }
            else
            {
                int samplesPerPixel = SamplesPerPixel();

                // Any exception from the ruler or from DrawWaveform is discarded, and the rest of
                // that frame is skipped.
                try
                {
                    if (TimelineHeight > 0)
                    {
                        using (var b = new SolidBrush(TimelineBackColor))
                        {
                            e.Graphics.FillRectangle(b, 0, 0, Width, TimelineHeight);
                            // After filling the background, the same brush is reused in black for
                            // the labels.
                            b.Color = Color.Black;

                            using (var textFont = new Font("Arial", 14, GraphicsUnit.Pixel))
                            {
                                // Seconds covered by 75 pixels, rounded up to the next step of the
                                // ladder from 0.01 to 120. For example, 100 samples per pixel at
                                // 4000 Hz gives 1.875, which becomes 2 seconds between labelled
                                // ticks.
                                double dScale = samplesPerPixel * 75.0 / (SampleRate());
                                if (dScale > 60)
                                    dScale = 120;
                                else if (dScale > 30)
                                    dScale = 60;
                                else if (dScale > 15)
                                    dScale = 30;
                                else if (dScale > 10)
                                    dScale = 15;
                                else if (dScale > 5)
                                    dScale = 10;
                                else if (dScale > 2)
                                    dScale = 5;
                                else if (dScale > 1)
                                    dScale = 2;
                                else if (dScale > 0.5)
                                    dScale = 1;
                                else if (dScale > 0.2)
                                    dScale = 0.5;
                                else if (dScale > 0.1)
                                    dScale = 0.2;
                                else if (dScale > 0.05)
                                    dScale = 0.1;
                                else if (dScale > 0.02)
                                    dScale = 0.05;
                                else if (dScale > 0.01)
                                    dScale = 0.02;
                                else
                                    dScale = 0.01;

                                // A labelled tick falls every dScale seconds and a minor tick
                                // every tenth of that; 2 seconds at 4000 Hz gives 8000 and 800
                                // samples.
                                int samplesPerScale = (int)(dScale * SampleRate());
                                int samplesPerWhole = samplesPerScale / 10;
                                // Finds the first minor tick after the visible start; a start of
                                // 1000 with 800-sample steps gives extra 200, then 800, then 1600.
                                // A tick at sample 0 is skipped.
                                int extra = (int)(m_firstVisibleSample % samplesPerWhole);

                                long sample = m_firstVisibleSample - extra;

                                if (extra > 0 || sample == 0)
                                    sample += samplesPerWhole;

                                while (sample <= ActualLastSample())
                                {
                                    // When Width is 0, samplesPerPixel is 0 and this division
                                    // throws; the catch then ends painting.
                                    int x = (int)((sample - m_firstVisibleSample) / samplesPerPixel);

                                    // Multiples of samplesPerScale get a three-pixel mark and a
                                    // centered label. All other ticks get a short gray mark.
                                    if (sample % samplesPerScale == 0)
                                    {
                                        e.Graphics.DrawLine(Pens.Black, x - 1, 20, x - 1, 17);
                                        e.Graphics.DrawLine(Pens.Black, x, 23, x, 17);
                                        e.Graphics.DrawLine(Pens.Black, x + 1, 20, x + 1, 17);

                                        // Sample 8000 gives 2 s, drawn as "0:02", and 90 s gives
                                        // "1:30". Below 1-second steps two decimals are added, so
                                        // 0.5 s is drawn as "0:00.50".
                                        double dSeconds = (double)sample / SampleRate();
                                        int Minute = (int)(dSeconds / 60);
                                        dSeconds = dSeconds - (Minute * 60);

                                        string sMarker = ((dScale >= 1.0) ? "" : ".00");
                                        string drawTime = Minute + ":" + dSeconds.ToString("00" + sMarker);
                                        e.Graphics.DrawString(drawTime, textFont, b, x, 0, f);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawLine(Pens.Gray, x, 21, x, 19);
                                    }
                                    sample += samplesPerWhole;
                                }
                            }
                        }
                    }
                    // if control actually has vertical space for the wave, then try to draw waveform
                    if (Height > TimelineHeight)
                        DrawWaveform(e);
                }
                catch (Exception )
                {
                }
            }
            f.Dispose();
            base.OnPaint(e);
        }
        #endregion
    }
}
