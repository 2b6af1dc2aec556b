/*
 * Covers the two migration paths into a pixel editor sequence and the licence gate on intensity
 * output. Each test writes the shared show with Show.Write, opens it in a ProgramHarness and
 * drives the program through menus or tab methods. It answers message boxes with Dialogs and reads
 * private state by reflection where the result isn't visible. The tab title gaining " *" serves
 * throughout as the sign that an action changed the sequence.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SelroVoLib;
using Xunit;

namespace Tests
{
    public class MigrationTests
    {
        [Fact]
        public void XlightsImportAddsKnownEffectsOnPropsOnly()
        {
            // Tree gets no prop view here, so the single event found on Tree afterwards must come
            // from the import.
            string las = Show.Write(treeView: false);
            string dir = Path.GetDirectoryName(las);
            string xl = Path.Combine(dir, "xl.xml");
            // The header row names the columns. Each later row gives a start time in seconds, a
            // label and one cell per prop whose first comma field is the effect name. Movie is
            // known, Bars is counted as skipped, and None is neither imported nor counted.
            File.WriteAllText(xl, "<xsequence><tr><td>Start Time</td><td>Label</td><td>Tree</td></tr>"
                + "<tr><td>0.5</td><td>a</td><td>Movie,None,Effect 1,E1_CHECKBOX_Scale=1</td></tr>"
                + "<tr><td>2.0</td><td>b</td><td>Bars,None,Effect 1</td></tr>"
                + "<tr><td>3.0</td><td>c</td><td>None,None,Effect 1</td></tr></xsequence>");
            string notXl = Path.Combine(dir, "other.xml");
            // Well-formed XML with a different root element, to reach the format check.
            File.WriteAllText(notXl, "<sequence/>");
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    p.Tab.ImportXlightsFile(notXl);
                    Assert.Contains("not an xLights 3 sequence", d.Messages.Single());
                }
                // The rejected file leaves the tab title unmarked.
                Assert.Equal("show.las", p.Tabs.SelectedTab.Text);

                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    p.Tab.ImportXlightsFile(xl);
                    Assert.Equal("1 effects imported, 1 skipped.", d.Messages.Single());
                }
                EventClass ev = Show.View(p.Tab, "Tree").Events.Single();
                // The event runs from 0.5 s = 50 cs to the next row's start, 2.0 s = 200 cs.
                Assert.Equal(new[] { 50, 200 }, new[] { ev.StartCSec, ev.EndCSec });
                Assert.Equal("Movie", ev.EffectName);
                Assert.Equal("show.las *", p.Tabs.SelectedTab.Text);
            }
        }

        [Fact]
        public void SequenceEditorMarksMergeAndChannelsAreRemoved()
        {
            string las = Show.Write(treeView: false);
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                // The show's lpe holds marks 100 and 300 and its sequence file holds 100, 200 and
                // 450. The merged list is expected sorted, with 100 kept once.
                p.Click("Sequence", "Migration Tools", "Import from Sequence Editor");
                // seq is private to the tab, so it is read by reflection.
                var seq = (SequenceClass)typeof(SelroVo.PE_SequenceTab_Control).GetField("seq",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p.Tab);
                Assert.Equal(new[] { 100, 200, 300, 450 }, seq.TimingMarks);
                Assert.Equal("show.las *", p.Tabs.SelectedTab.Text);

                // Answering No must leave the sequence file exactly as it was.
                string before = File.ReadAllText(las);
                using (new Dialogs(Dialogs.Answer(DialogResult.No)))
                    p.Click("Sequence", "Migration Tools", "Remove sequence from Sequence Editor");
                Assert.Equal(before, File.ReadAllText(las));
                using (new Dialogs(Dialogs.Answer(DialogResult.Yes)))
                    p.Click("Sequence", "Migration Tools", "Remove sequence from Sequence Editor");
                // After Yes, the file is expected to keep only the Tree channel, which the track
                // references with savedIndex 1.
                XElement root = XDocument.Load(las).Root;
                Assert.Equal(new[] { "Tree" }, root.Element("channels").Elements().Select(c => (string)c.Attribute("name")));
                Assert.Equal(new[] { "1" }, root.Descendants("track").Descendants("channel").Select(c => (string)c.Attribute("savedIndex")));
            }
        }

        [Fact]
        public void IntensityDataStaysBehindTheLicence()
        {
            string las = Show.Write();
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                // The menu item is disabled in this build, so the test calls the writer directly.
                Assert.False(p.Menu("File", "Save Intensity Data").Enabled);
                // as the licensed program would
                p.Tab.WriteIntensityFile();
                // Layout is an int tick count, an int byte count per tick, then each tick's RGB
                // bytes for every pixel, with Matrix A's 8 pixels before Tree's 4.
                var r = new BinaryReader(File.OpenRead(Path.ChangeExtension(las, "lpi")));
                Assert.Equal(100, r.ReadInt32());
                // (4 × 2 + 2 × 2) pixels × 3 bytes = 36 bytes per tick.
                Assert.Equal((4 * 2 + 2 * 2) * 3, r.ReadInt32());
                byte[] tick0 = r.ReadBytes(36);
                Assert.Equal(new byte[] { 255, 0, 0 }, tick0.Take(3));
                // Bytes 24 to 26 are Tree's first pixel, which is black at tick 0 because its
                // movie starts at tick 2.
                Assert.Equal(new byte[] { 0, 0, 0 }, tick0.Skip(24).Take(3));
                // The first 3 bytes of tick 1 hold Matrix A's second frame.
                Assert.Equal(new byte[] { 0, 255, 0 }, r.ReadBytes(3));
                // Skips the other 33 bytes of tick 1 and Matrix A's 24 bytes of tick 2.
                r.ReadBytes(33 + 24);
                // the movie on Tree starts at tick 2 with its first frame
                Assert.Equal(new byte[] { 255, 255, 0 }, r.ReadBytes(3));
                // 8 header bytes plus 100 ticks of 36 bytes gives 3608.
                Assert.Equal(8 + 100 * 36, r.BaseStream.Length);
                r.Close();
            }
        }
    }
}
