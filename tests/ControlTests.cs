/*
 * Exercises the ValroLix controls on their own. It drives the palette chooser through the shared
 * SharedObjects.palettes list and tests the animation timeline's zoom, conversions, scrolling and
 * playback ranges. It also checks the audio timeline loading and painting a generated WAV file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroVoLib;
using ValroLix;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        [Fact]
        public void PaletteSelectReturnsChosenPalette()
        {
            SharedObjects.palettes.Clear();
            using (var form = new FormPaletteSelect())
            {
                form.Show();
                Assert.Null(form.GetSelectedPaletteString());
            }
            foreach (string colors in new[] { "#FF0000", "#00FF00;#0000FF" })
            {
                var palette = new PaletteClass { Name = colors };
                palette.String2Palette(colors);
                SharedObjects.palettes.Add(palette);
            }
            using (var form = new FormPaletteSelect())
            {
                form.Show();
                Application.DoEvents();
                var list = form.Controls.OfType<PE_ListBox_Palette>().Single();
                Assert.Equal(2, list.Items.Count);
                list.SelectedIndex = 1;
                Assert.Equal("#00FF00;#0000FF", form.GetSelectedPaletteString());
            }
        }

        /// <summary>
        /// Collects ticks until GetPlaybackTick turns negative, then checks that it stays at -1 and
        /// that playback has stopped.
        /// </summary>
        static List<int> PlayedTicks(PE_Timeline_Animation_Control timeline, PlaybackRange range)
        {
            timeline.Play(range);
            var ticks = new List<int>();
            for (int tick = timeline.GetPlaybackTick(); tick >= 0; tick = timeline.GetPlaybackTick())
                ticks.Add(tick);
            Assert.Equal(-1, timeline.GetPlaybackTick());
            Assert.False(timeline.IsPlaying());
            return ticks;
        }

        [Fact]
        public void TimelineZoomsConvertsAndPlaysRanges()
        {
            var timeline = new PE_Timeline_Animation_Control { Width = 600 };
            timeline.InitTimeline(1500);
            timeline.FitToScreen();
            // This gives 60000 samples over 600 pixels, and the StartTime of 11000/4000 below
            // means 4000 samples a second. Sample2Tick(2000) = 10 makes a tick 200 samples, so All
            // plays ticks 0 to 299.
            Assert.Equal(100, timeline.SamplesPerPixel());
            Assert.Equal(21, timeline.Centisecond2Pixel(50));
            Assert.Equal(50, timeline.Pixel2Centisecond(20));
            Assert.Equal(10, timeline.Sample2Tick(2000));
            Assert.Equal(Enumerable.Range(0, 300), PlayedTicks(timeline, PlaybackRange.All));

            // Samples 1000 to 21000 are ticks 5 to 105. TimelineStartAll plays from tick 0 to the
            // visible end, and TimelineEndAll plays from the visible start on to tick 299.
            timeline.Zoom(1000, 21000);
            Assert.Equal(34, timeline.SamplesPerPixel());
            Assert.Equal(Enumerable.Range(5, 101), PlayedTicks(timeline, PlaybackRange.Timeline));
            Assert.Equal(Enumerable.Range(0, 106), PlayedTicks(timeline, PlaybackRange.TimelineStartAll));
            Assert.Equal(Enumerable.Range(5, 295), PlayedTicks(timeline, PlaybackRange.TimelineEndAll));

            // The expected 11000 is the old start of 1000 plus half of the 20000-sample window.
            timeline.MovePercent(0.5);
            Assert.Equal(11000 / 4000.0, timeline.StartTime);
            // A window starting at 50000 would run past the last sample, yet EndTime is expected
            // at sample 59999.
            timeline.MoveStart(50000);
            Assert.Equal(59999 / 4000.0, timeline.EndTime);
            // The argument is in centiseconds. 1400 is sample 56000, which is already visible, so
            // the call gives false. Passing 0 scrolls the start back and gives true.
            Assert.False(timeline.MakeVisible(1400));
            Assert.True(timeline.MakeVisible(0));
            Assert.Equal(0, timeline.StartTime);
        }

        class Waveform : PE_Timeline_Audio_Control
        {
            public short Peak { get { return m_maxSampleValue; } }
        }

        static Bitmap Paint(Control control)
        {
            var bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
            return bmp;
        }

        [Fact]
        public void WaveformShowsMusicOrMessage()
        {
            string wav = TestFiles.WriteWav(Path.Combine(TestFiles.TempDir(), "m.wav"), 1, 10000);
            var wave = new Waveform { Size = new Size(400, 124) };
            wave.LoadMediaFile(wav);
            Assert.True(wave.HasAudio);
            // This is one second at 4000 samples a second. Thinning can skip the exact peak, hence
            // the range check.
            Assert.Equal(4000, wave.NumSamples);
            Assert.InRange(wave.Peak, 9900, 10000);
            wave.FitToScreen();
            using (Bitmap bmp = Paint(wave))
            {
                // Expects pale yellow at (5,5) in the ruler, blue somewhere in column 50 below it,
                // and blue at row 74, the middle of the waveform band.
                Assert.Equal(Color.FromArgb(240, 240, 128).ToArgb(), bmp.GetPixel(5, 5).ToArgb());
                Assert.Contains(Enumerable.Range(24, 100), y => bmp.GetPixel(50, y).ToArgb() == Color.Blue.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(50, 74).ToArgb());
            }

            var missing = new Waveform { Size = new Size(400, 124) };
            // A missing file sets no samples but does set a message, and (300,100) is expected to
            // be plain light grey.
            missing.LoadMediaFile("/no/such/music.wav");
            Assert.False(missing.HasAudio);
            Assert.NotEmpty(missing.UserMessage);
            using (Bitmap bmp = Paint(missing))
                Assert.Equal(Color.LightGray.ToArgb(), bmp.GetPixel(300, 100).ToArgb());
        }
    }
}
