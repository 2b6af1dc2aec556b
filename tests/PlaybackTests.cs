/*
 * Drives playback tick by tick through the sequence tab and checks what lands in each prop view's
 * preview buffers and what goes out to the lights. The harness stops the program's dispatch timer,
 * so Tick advances playback one step per call and then pumps the message queue. Tests start
 * playback through the tab's tool strip or keys and sample pixel (1,1), which lies inside both
 * props of the shared show. Private tab state such as markLineX and selectedProp is read by
 * reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORDotNetShared;
using SelroVo;
using SelroVoLib;
using Xunit;

namespace Tests
{
    public class PlaybackTests
    {
        /// <summary>
        /// Pixel (1,1) lies inside both Matrix A (4 × 2) and Tree (2 × 2). The summed channel
        /// difference must be below 8.
        /// </summary>
        static void AssertColor(Color expected, PropViewClass view, MixChannel channel)
        {
            Color actual = view.Buffer(channel).GetPixel(1, 1);
            Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 8,
                        expected + " != " + actual);
        }

        /// <summary>
        /// DoTick takes the form's two private GL controls. DoEvents then runs anything queued
        /// before the test reads the buffers.
        /// </summary>
        static void Tick(ProgramHarness p)
        {
            p.Tab.DoTick(p.Field<OpenTK.GLControl>("glControl1"), p.Field<OpenTK.GLControl>("glControl2"));
            Application.DoEvents();
        }

        [Fact]
        public void PlayRendersEveryPropTickByTickAndStops()
        {
            string las = Show.Write();
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                PropViewClass matrix = Show.View(p.Tab, "Matrix A"), tree = Show.View(p.Tab, "Tree");
                // Read afresh on each call, where -1 means no playback line is drawn.
                Func<object> markLineX = () => typeof(PE_SequenceTab_Control).GetField("markLineX", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p.Tab);
                Show.ClickToolStrip(p.Tab, "Play");
                // Tree's movie starts at tick 2, so Tree is black at ticks 0 and 1 and shows its
                // first frame at tick 2.
                for (int tick = 0; tick < Show.MatrixFrames.Length; tick++)
                {
                    Tick(p);
                    AssertColor(Show.MatrixFrames[tick], matrix, MixChannel.MainPreview);
                    AssertColor(Show.MatrixFrames[tick], matrix, MixChannel.SecondaryPreview);
                    AssertColor(tick < 2 ? Color.Black : Show.TreeFrames[tick - 2], tree, MixChannel.MainPreview);
                }
                Assert.NotEqual(-1, markLineX());
                // a repaint of the timeline wipes the line, so Stop must not draw it again
                p.Tab.Controls.OfType<ValroLix.PE_Timeline_Animation_Control>().Single().Refresh();
                Assert.Equal(-1, markLineX());
                // 5 s are 100 ticks: the playback ends after them and then renders nothing
                for (int tick = 3; tick < 101; tick++)
                    Tick(p);
                // Ticks 3 to 100 bring the total to 101, one past the 100-tick length, and the
                // line stays gone.
                Assert.Equal(-1, markLineX());
                // White set by hand survives the next tick only if playback no longer renders.
                matrix.Buffer(MixChannel.MainPreview).SetPixel(1, 1, Color.White);
                Tick(p);
                AssertColor(Color.White, matrix, MixChannel.MainPreview);

                // Space restarts playback from the beginning, so the next tick shows the first
                // frame, red.
                Assert.True(p.Tab.ProcessKey(Keys.Space));
                Tick(p);
                AssertColor(Color.Red, matrix, MixChannel.MainPreview);
                // A second Space stops playback again, which shows as white surviving a tick.
                Assert.True(p.Tab.ProcessKey(Keys.Space));
                matrix.Buffer(MixChannel.MainPreview).SetPixel(1, 1, Color.White);
                Tick(p);
                AssertColor(Color.White, matrix, MixChannel.MainPreview);
            }
        }

        [Fact]
        public void PlayPropPlaysTheSelectedRowOnly()
        {
            // Two files are opened so that a second tab exists, and the test works on the later
            // one.
            string first = Show.Write();
            string las = Show.Write("other.las");
            using (var p = new ProgramHarness())
            {
                p.Open(first);
                p.Open(las);
                PropViewClass matrix = Show.View(p.Tab, "Matrix A"), tree = Show.View(p.Tab, "Tree");
                // A left click at (600, 40) in the grid lands on Tree's row and makes it the play
                // item.
                Show.Raise(Show.Grid(p.Tab), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 600, 40, 0));
                Assert.Same(tree, p.Tab.PlayItem);
                Show.ClickToolStrip(p.Tab, "Play Prop");
                Assert.True(p.Tab.IsPropPlaying());
                // Three ticks bring Tree's movie to its first frame. Prop playback draws only into
                // the secondary preview and only for the played prop.
                for (int tick = 0; tick <= 2; tick++)
                    Tick(p);
                AssertColor(Color.Yellow, tree, MixChannel.SecondaryPreview);
                AssertColor(Color.Black, tree, MixChannel.MainPreview);
                AssertColor(Color.Black, matrix, MixChannel.SecondaryPreview);
                p.Field<OpenTK.GLControl>("glControl2").Refresh();

                // Switching to the first tab is refused while a prop plays, so the index stays at
                // 1.
                p.Tabs.SelectedIndex = 0;
                Assert.Equal(1, p.Tabs.SelectedIndex);

                // With the preview shown on the main window, the next tick (tick 3) shows Tree's
                // second frame there while Matrix A stays black.
                p.Click("Sequence", "Settings", "Display Preview on Main Window");
                Assert.True(p.Tab.ShowPreviewOnPropPlayback);
                Tick(p);
                AssertColor(Color.Cyan, tree, MixChannel.MainPreview);
                AssertColor(Color.Black, matrix, MixChannel.MainPreview);

                Show.ClickToolStrip(p.Tab, "Stop");
                Assert.False(p.Tab.IsPropPlaying());
            }
        }

        [Fact]
        public void LeftPreviewClickSelectsPropAndPreviewWindowOpens()
        {
            string las = Show.Write();
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                var gl1 = p.Field<OpenTK.GLControl>("glControl1");
                gl1.Refresh();
                // Tree is the last two of eight columns
                Show.Raise(gl1, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, gl1.Width * 7 / 8, 2, 0));
                // Column 7 of the 8-column preview falls within Tree at x 6 to 7, so selectedProp
                // becomes Tree.
                var selected = (PropClass)typeof(PE_SequenceTab_Control).GetField("selectedProp",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p.Tab);
                Assert.Equal("Tree", selected.Name);

                // Open Preview creates exactly one FormPlaybackView, and a play tick runs while it
                // is open before it is closed.
                p.Click("Sequence", "Open Preview");
                var view = Application.OpenForms.OfType<FormPlaybackView>().Single();
                Assert.True(view.Visible);
                Show.ClickToolStrip(p.Tab, "Play");
                Tick(p);
                view.Close();
            }
        }

        [Fact]
        public void WaveformSizesAndMouseWheelScrolls()
        {
            // Fresh settings with a prop-less preview, so the sequence can be opened with audio
            // alone.
            ProgramHarness.NewSettings();
            ProgramHarness.AddPreview("Yard");
            string dir = TestFiles.TempDir();
            TestFiles.WriteWav(Path.Combine(dir, "song.wav"), 1, 10000);
            // The sequence names the wav written beside it, which gives the audio timeline data.
            string lms = TestFiles.WriteSequence(Path.Combine(dir, "song.lms"), 6000, "song.wav");
            using (var p = new ProgramHarness())
            {
                // Opening the sequence is expected to raise one dialog, answered OK.
                using (new Dialogs(Dialogs.Answer(DialogResult.OK)))
                    p.Open(lms);
                var timeline = p.Tab.Controls.OfType<ValroLix.PE_Timeline_Audio_Control>().Single();
                Assert.True(timeline.HasAudio);
                // Large adds 160 to the 24-pixel timeline, and Hide leaves only the 24.
                p.Click("Sequence", "Waveform", "Large");
                Assert.Equal(24 + 160, timeline.Height);
                p.Click("Sequence", "Waveform", "Hide");
                Assert.Equal(24, timeline.Height);
                // One wheel notch down (delta -120) on the form is expected to move StartTime to
                // 15 / 4 = 3.75.
                Show.Raise(p.Form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
                Assert.Equal(15 / 4.0, timeline.StartTime, 2);
            }
        }

        [Fact]
        public void ControlLightsSendsPaintedColoursOnlyWhileChecked()
        {
            string las = Show.Write();
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                var gl2 = p.Field<OpenTK.GLControl>("glControl2");
                Show.ClickToolStrip(p.Tab, "Play");
                Tick(p);
                // A play tick has rendered frames, and LastSent is then emptied under its lock
                // before the checks.
                lock (CommClient.LastSent)
                    CommClient.LastSent.Clear();
                // A repaint of the second GL control with Control Lights off sends nothing.
                gl2.Refresh();
                Assert.Empty(CommClient.LastSent);

                // Turning Control Lights on enables the client, and the next repaint sends Matrix
                // A's 4 × 2 = 8 colours.
                p.Click("Tools", "Control Lights");
                Assert.True(CommClient.Enabled);
                gl2.Refresh();
                Color[] sent = CommClient.LastSent["Matrix A"];
                Assert.Equal(8, sent.Length);
                // The last colour sent must equal pixel (3,1), the last of Matrix A's pixels, in
                // its secondary preview buffer.
                Assert.Equal(Show.View(p.Tab, "Matrix A").Buffer(MixChannel.SecondaryPreview).GetPixel(3, 1), sent[7]);

                // A second click turns Control Lights off, after which repaints send nothing.
                p.Click("Tools", "Control Lights");
                CommClient.LastSent.Clear();
                gl2.Refresh();
                Assert.Empty(CommClient.LastSent);
            }
        }
    }
}
