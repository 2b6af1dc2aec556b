/*
 * Exercises the movie effect and the rectangle movement it inherits, reading results straight out
 * of a small effect buffer. Movie builds an effect from the comma-joined parameter string that
 * String2Parms parses and gives it a 4 × 4 buffer. Render sets the buffer's effect and absolute
 * ticks before each render, so a test steps through frames by tick alone. MovingEffect opens
 * CalcRectMovement to tests on a 20 × 10 buffer with a 10 × 10 rectangle, and the movement state
 * lives in the caller's x and y.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenbeVio;
using RiffLib;
using Xunit;

namespace Tests
{
    public class EffectTests
    {
        /// <summary>
        /// Three one-colour frames, where the index of each frame is the effect tick at which it is
        /// expected.
        /// </summary>
        static readonly Color[] Frames = { Color.Red, Color.Lime, Color.Blue };

        /// <summary>
        /// Both ticks are set before Render, which reads them from the buffer, and the pixel is
        /// read only after rendering.
        /// </summary>
        static Color Render(EffectMovie movie, int effectTick, int absoluteTick, int x, int y)
        {
            movie.buffer.EffectTick = effectTick;
            movie.buffer.AbsoluteTick = absoluteTick;
            movie.Render();
            return movie.buffer.GetPixel(x, y);
        }

        /// <summary>
        /// Sums the absolute R, G and B differences. Lime (0,255,0) against (3,250,0) gives 3 + 5 +
        /// 0 = 8 and fails, because the bound is strictly less than 8.
        /// </summary>
        static void AssertNear(Color expected, Color actual)
        {
            Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 8,
                        expected + " != " + actual);
        }

        /// <summary>
        /// The file name is escaped so that a comma inside the path can't split the parameter list,
        /// and the bools are written as True or False.
        /// </summary>
        static EffectMovie Movie(string file, bool scale, bool fullLength)
        {
            var movie = new EffectMovie();
            movie.String2Parms(Uri.EscapeDataString(file) + "," + scale + "," + fullLength);
            movie.buffer = new EffectBufferClass(4, 4);
            return movie;
        }

        [Fact]
        public void MoviePlaysFrameByTick()
        {
            // A 2 × 2 movie, so the 4 × 4 buffer shows whether frames get scaled.
            string avi = TestFiles.WriteAvi(Path.Combine(TestFiles.TempDir(), "m.avi"), 2, 2, Frames);

            // With full length off, the frame follows the effect tick, and absolute tick 7 changes
            // nothing.
            var scaled = Movie(avi, true, false);
            for (int tick = 0; tick < Frames.Length; tick++)
                AssertNear(Frames[tick], Render(scaled, tick, 7, 3, 3));
            // seeking back
            AssertNear(Color.Red, Render(scaled, 0, 0, 3, 3));
            // Effect tick 3 is one past the last frame, and the buffer is expected to be black.
            AssertNear(Color.Black, Render(scaled, 3, 0, 0, 0));

            // Unscaled, the 2 × 2 frame covers only the top-left pixels: (1,1) takes the frame
            // colour and (2,2) stays black.
            var unscaled = Movie(avi, false, false);
            AssertNear(Color.Lime, Render(unscaled, 1, 0, 1, 1));
            AssertNear(Color.Black, unscaled.buffer.GetPixel(2, 2));

            // With full length on, absolute tick 2 selects the third frame even at effect tick 0.
            var fullLength = Movie(avi, true, true);
            AssertNear(Color.Blue, Render(fullLength, 0, 2, 0, 0));
        }

        [Fact]
        public void MovieWithoutUsableFileRendersBlank()
        {
            string dir = TestFiles.TempDir();
            string notAvi = Path.Combine(dir, "x.avi");
            // Text under an .avi name, so the reader fails on the content and not on a missing
            // path.
            File.WriteAllText(notAvi, "this is no movie at all");
            foreach (string file in new[] { Path.Combine(dir, "missing.avi"), notAvi })
            {
                var movie = Movie(file, true, false);
                // The pixel is set to white first, so black afterwards shows that Render cleared
                // the buffer rather than leaving it as it was.
                movie.buffer.SetPixel(0, 0, Color.White);
                AssertNear(Color.Black, Render(movie, 0, 0, 0, 0));
            }
            // On the bad file, the reader records an error message and reads no frame.
            var reader = new AviReader(notAvi);
            Assert.False(string.IsNullOrEmpty(reader.LastErrorMessage));
            Assert.False(reader.ReadMovieFrame(true));
        }

        [Fact]
        public void MovieParmsSurviveRoundTripWithComma()
        {
            // The comma in the path checks that the round trip keeps it, since the parameters are
            // joined with commas.
            var movie = new EffectMovie { e_Movie_File = "/tmp/a,b/m.avi", e_Scale_Image = false, e_Full_Length = true };
            var copy = new EffectMovie();
            copy.String2Parms(movie.Parms2String());
            Assert.Equal("/tmp/a,b/m.avi", copy.e_Movie_File);
            Assert.False(copy.e_Scale_Image);
            Assert.True(copy.e_Full_Length);
        }

        [Fact]
        public void EffectDialogEditsProperties()
        {
            var movie = new EffectMovie();
            // ResetParms sets the defaults checked below: Scale Image on and Full Length off.
            movie.ResetParms();
            movie.e_Movie_File = "/tmp/m.avi";
            using (Form f = movie.CreateEffectDialog())
            {
                var boxes = f.Controls.OfType<CheckBox>().ToList();
                Assert.Equal(new[] { "Scale Image", "Full Length" }, boxes.Select(b => b.Text));
                Assert.Contains(f.Controls.OfType<Button>(), b => b.Text == "Choose Movie File");
                // The text box and check states are read only after the form is shown and its
                // pending messages processed.
                f.Show();
                Application.DoEvents();
                Assert.Equal("/tmp/m.avi", f.Controls.OfType<TextBox>().Single().Text);
                Assert.True(boxes[0].Checked);
                Assert.False(boxes[1].Checked);
                // Checking the box writes through to the property at once, with no OK step.
                boxes[1].Checked = true;
                Assert.True(movie.e_Full_Length);
            }
            // A decimal e_ property is expected to appear as a single NumericUpDown holding its
            // value.
            var effect = new MovingEffect(0);
            effect.ResetParms();
            effect.e_Level = 150;
            using (Form f = effect.CreateEffectDialog())
            {
                f.Show();
                Application.DoEvents();
                Assert.Equal(150, f.Controls.OfType<NumericUpDown>().Single().Value);
            }
        }

        /// <summary>
        /// Subclass that gives tests a 20 × 10 buffer, a chosen peekaboo hold time and public
        /// access to CalcRectMovement.
        /// </summary>
        class MovingEffect : EffectMovie
        {
            public decimal e_Level { get; set; }

            public MovingEffect(int hold)
            {
                buffer = new EffectBufferClass(20, 10);
                _PeekABoo_Hold_Time = hold;
            }

            public Point Move(RectangleMovement move, ref double x, ref double y)
            {
                // The rectangle is 10 × 10 and speedMax comes from the base class. x and y carry
                // the position from one call to the next.
                return CalcRectMovement(new Size(10, 10), move, speedMax, ref x, ref y);
            }
        }

        [Fact]
        public void StraightMovementCrossesAndReenters()
        {
            var effect = new MovingEffect(0);
            double x = 0, y = 0;
            // The first call places the rectangle at x = 20, the right edge of the 20-wide buffer.
            Assert.Equal(new Point(20, 0), effect.Move(RectangleMovement.left, ref x, ref y));
            // 30 pixels of travel in eight steps of 3.75
            Assert.Equal(16, effect.Move(RectangleMovement.left, ref x, ref y).X);
            // Eight more steps of 3.75 from 16.25 take x to 16.25 − 30 = −13.75, past −10, where
            // the rectangle has fully left the buffer.
            for (int i = 0; i < 8; i++)
                effect.Move(RectangleMovement.left, ref x, ref y);
            Assert.True(x < -10);
            // Once x is past the left side, the next call starts again from x = 20.
            Assert.Equal(20, effect.Move(RectangleMovement.left, ref x, ref y).X);
        }

        [Fact]
        public void PeekabooHidesRevealsAndHolds()
        {
            var effect = new MovingEffect(2);
            double x = 0, y = 0;
            // In the 10-high buffer the rectangle starts at y = 10 and is held for two more ticks.
            // It then rises by 10 / 8 = 1.25 per tick (8.75, 7.5, 6.25, read back as 9, 8, 6),
            // stays at 0 for two held ticks and sinks again by 1.25.
            var ys = Enumerable.Range(0, 16).Select(i => effect.Move(RectangleMovement.peekaboo_bottom, ref x, ref y).Y).ToList();
            // hidden below (held two ticks), revealing in 1.25 steps, shown at 0 (held two ticks), hiding
            Assert.Equal("10,10,10,9,8,6,5,4,2,1,0,0,0,1,2,4", string.Join(",", ys));
        }
    }
}
