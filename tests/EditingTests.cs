/*
 * Runs editing workflows end to end in the main program through ProgramHarness. Shows written by
 * Show.Write are opened, menus are clicked by their path, and the grid's and preview's mouse
 * handlers are raised directly at positions built from centiseconds and prop rows. Dialogs
 * callbacks inspect each modal dialog's controls and close it with a DialogResult. Each test then
 * checks the changed views and events, the tab's " *" mark and, where it saves, what the files
 * give back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenbeVio;
using SelroVo;
using SelroVoLib;
using ValroLix;
using Xunit;

namespace Tests
{
    public class EditingTests
    {
        /// <summary>
        /// Searches nested controls as well; Single throws unless exactly one control has that
        /// name.
        /// </summary>
        static T Find<T>(Control f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true).Single();
        }

        static PE_Timeline_Animation_Control Timeline(PE_SequenceTab_Control tab)
        {
            return tab.Controls.OfType<PE_Timeline_Animation_Control>().Single();
        }

        /// <summary>
        /// x comes from the timeline's own conversion, so it follows the zoom. y is row × 32 + 20,
        /// so row 3 gives 116.
        /// </summary>
        static MouseEventArgs At(PE_SequenceTab_Control tab, int csec, int row, int clicks = 1)
        {
            return new MouseEventArgs(MouseButtons.Left, clicks, Timeline(tab).Centisecond2Pixel(csec), row * 32 + 20, 0);
        }

        static void SelectProp(ProgramHarness p, int x8)
        {
            var gl1 = p.Field<OpenTK.GLControl>("glControl1");
            gl1.Refresh();
            Show.Raise(gl1, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, gl1.Width * x8 / 8, 2, 0));
        }

        [Fact]
        public void EffectGeneratorPlaysMovieAndKeepsParameters()
        {
            // The movie file is expected to sit beside the written show.
            string las = Show.Write();
            string avi = Path.Combine(Path.GetDirectoryName(las), "matrix.avi");
            Color rendered = Color.Empty;
            using (var p = new ProgramHarness())
            {
                var dialog = p.Field<FormEffectSettings>("effectDialog");
                dialog.EffectName = "Movie";
                // The parameters are the escaped path followed by two flags. The second harness
                // run expects the path to come back unescaped and Full Length to stay checked.
                dialog.EffectParms = Uri.EscapeDataString(avi) + ",True,False";
                using (var d = new Dialogs(f =>
                {
                    Assert.Equal("Yard", Find<ComboBox>(f, "comboBoxPreview").SelectedItem);
                    Assert.Equal("Matrix A", Find<ComboBox>(f, "comboBoxProp").SelectedItem);
                    // Cancel is hidden in the Effect Generator but shown when editing an event, as
                    // EventsAreAddedEditedDeletedAndSaved checks.
                    Assert.False(Find<Button>(f, "buttonCancel").Visible);
                    dialog.DoTick(-1);
                    dialog.DoTick(-1);
                    // After two ticks, the rendered frame is read from the dialog's private buffer
                    // by reflection.
                    var buffer = (EffectBufferClass)typeof(FormEffectSettings).GetField("buffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    rendered = buffer.GetPixel(1, 1);
                    Find<Panel>(f, "panelParms").Controls.OfType<CheckBox>().Single(c => c.Text == "Full Length").Checked = true;
                    f.DialogResult = DialogResult.OK;
                }))
                {
                    p.Click("Tools", "Effect Generator");
                    Assert.Equal(0, d.Unanswered);
                }
                // The mask drops alpha and the low four bits of each channel, so small rounding in
                // the movie pixel still matches lime.
                Assert.Equal(Color.Lime.ToArgb() & 0xF0F0F0, rendered.ToArgb() & 0xF0F0F0);
            }
            using (var p = new ProgramHarness())
            {
                using (var d = new Dialogs(f =>
                {
                    Panel parms = Find<Panel>(f, "panelParms");
                    Assert.True(parms.Controls.OfType<CheckBox>().Single(c => c.Text == "Full Length").Checked);
                    Assert.Equal(avi, parms.Controls.OfType<TextBox>().Single().Text);
                    f.DialogResult = DialogResult.OK;
                }))
                {
                    p.Click("Tools", "Effect Generator");
                    Assert.Equal(0, d.Unanswered);
                }
            }
        }

        [Fact]
        public void PropViewsAreAddedUpdatedAndDeleted()
        {
            string las = Show.Write(treeView: false);
            // Tree spans X 6 to 8 of the yard, so SelectProp(p, 7), seven eighths of the way
            // across the preview, is expected to hit it.
            ProgramHarness.AddPreview("Yard", new PropClass { Name = "Matrix A", Width = 4, Height = 2 },
                                              new PropClass { Name = "Tree", X = 6, Width = 2, Height = 2 });
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    p.Click("Sequence", "Prop Views", "Add");
                    // With no prop selected, Add only shows a message.
                    Assert.Contains("Select a prop", d.Messages.Single());
                }
                SelectProp(p, 7);
                p.Click("Sequence", "Prop Views", "Add");
                Assert.Equal("Tree", p.Tab.PlayItem.PropName);
                // The " *" mark in the title shows that the sequence has changed.
                Assert.Equal("show.las *", p.Tabs.SelectedTab.Text);

                // A mouse-down on a row makes that row's view the PlayItem. Row 0 is Matrix A, and
                // row 1 is the newly added Tree.
                Show.Raise(Show.Grid(p.Tab), "OnMouseDown", At(p.Tab, 450, 0));
                Assert.Equal("Matrix A", p.Tab.PlayItem.PropName);
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    p.Click("Sequence", "Prop Views", "Update");
                    // Update would give Matrix A's view the selected prop Tree. Tree already has a
                    // view, so the update is refused and nothing changes.
                    Assert.Contains("Tree has a view already", d.Messages.Single());
                }
                Assert.Equal("Matrix A", p.Tab.PlayItem.PropName);

                Show.Raise(Show.Grid(p.Tab), "OnMouseDown", At(p.Tab, 450, 1));
                // Answering No to the confirmation keeps the view.
                using (new Dialogs(Dialogs.Answer(DialogResult.No)))
                    p.Click("Sequence", "Prop Views", "Delete");
                Assert.Equal("Tree", p.Tab.PlayItem.PropName);
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.Yes)))
                {
                    p.Click("Sequence", "Prop Views", "Delete");
                    Assert.Contains("Delete the prop view of Tree", d.Messages.Single());
                }
                // With Tree's view deleted, Update now succeeds: the remaining view takes Tree and
                // its width of 2. That single view is what the .lpe file holds.
                p.Click("Sequence", "Prop Views", "Update");
                Assert.Equal("Tree", p.Tab.PlayItem.PropName);
                Assert.Equal(2, p.Tab.PlayItem.PropOrGroup.Width);
                p.Click("File", "Save");
                // Counts the occurrences of "<PropView" in the saved .lpe by splitting the text on
                // it.
                Assert.Equal(1, File.ReadAllText(Path.ChangeExtension(las, "lpe")).Split(new[] { "<PropView" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void EventsAreAddedEditedDeletedAndSaved()
        {
            string las = Show.Write();
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                PropViewClass tree = Show.View(p.Tab, "Tree");
                // Deleting the selected Tree event at 50 cs empties that view and marks the tab as
                // changed.
                Show.Raise(Show.Grid(p.Tab), "OnMouseDown", At(p.Tab, 50, 1));
                Assert.True(p.Tab.ProcessKey(Keys.Delete));
                Assert.Empty(tree.Events);
                Assert.Equal("show.las *", p.Tabs.SelectedTab.Text);

                object dialogProp = null;
                // Double-clicking the empty Tree row at 150 cs opens the dialog for 1.00 s to 3.00
                // s, with Tree chosen and Cancel shown. Pressing OK adds the event as a Movie
                // effect.
                using (var d = new Dialogs(f =>
                {
                    Assert.Contains("Tree: 1.00 s to 3.00 s", Find<Label>(f, "labelInfo").Text);
                    dialogProp = Find<ComboBox>(f, "comboBoxProp").SelectedItem;
                    Assert.True(Find<Button>(f, "buttonCancel").Visible);
                    f.DialogResult = DialogResult.OK;
                }))
                {
                    Show.Raise(Show.Grid(p.Tab), "OnMouseDoubleClick", At(p.Tab, 150, 1, 2));
                    Assert.Equal(0, d.Unanswered);
                }
                Assert.Equal("Tree", dialogProp);
                EventClass ev = tree.Events.Single();
                Assert.Equal(new[] { 100, 300 }, new[] { ev.StartCSec, ev.EndCSec });
                Assert.Equal("Movie", ev.EffectName);

                // 200 cs falls inside the new 100 to 300 event, so this double-click edits that
                // event instead of adding one. Checking Full Length makes its parameters end in
                // True.
                using (new Dialogs(f =>
                {
                    Find<Panel>(f, "panelParms").Controls.OfType<CheckBox>().Single(c => c.Text == "Full Length").Checked = true;
                    f.DialogResult = DialogResult.OK;
                }))
                    Show.Raise(Show.Grid(p.Tab), "OnMouseDoubleClick", At(p.Tab, 200, 1, 2));
                Assert.EndsWith(",True", ev.Parms);

                // Opens Matrix A's event at 450 cs. The dialog shows the event's span, and Cancel
                // leaves the view with its one event.
                string span = null;
                using (new Dialogs(f =>
                {
                    span = Find<Label>(f, "labelInfo").Text;
                    f.DialogResult = DialogResult.Cancel;
                }))
                    Show.Raise(Show.Grid(p.Tab), "OnMouseDoubleClick", At(p.Tab, 450, 0, 2));
                Assert.Equal("Matrix A: 4.00 s to 5.00 s", span);
                Assert.Single(Show.View(p.Tab, "Matrix A").Events);

                // Saving, closing and reopening shows that the span and the Full Length flag are
                // written to the files and read back.
                p.Click("File", "Save");
                p.Click("File", "Close");
                p.Open(las);
                ev = Show.View(p.Tab, "Tree").Events.Single();
                Assert.Equal(new[] { 100, 300 }, new[] { ev.StartCSec, ev.EndCSec });
                Assert.True(((EffectMovie)ev.Effect).e_Full_Length);
            }
        }

        [Fact]
        public void TimingMarksDragUnlessLockedWithEventEdges()
        {
            // The single timing mark sits at 400 cs, where Matrix A's first event ends.
            string las = Show.Write(marks: "<Mark csec=\"400\"/>");
            using (var p = new ProgramHarness())
            {
                p.Open(las);
                Control grid = Show.Grid(p.Tab);
                PropViewClass matrix = Show.View(p.Tab, "Matrix A");
                p.Click("Sequence", "Settings", "Lock Timings");
                Assert.True(p.Tab.TimingMarksLocked);
                // While timings are locked, dragging the mark from 400 to 450 leaves the event end
                // at 400.
                Show.Raise(grid, "OnMouseDown", At(p.Tab, 400, 3));
                Show.Raise(grid, "OnMouseMove", At(p.Tab, 450, 3));
                Show.Raise(grid, "OnMouseUp", At(p.Tab, 450, 3));
                Assert.Equal(400, matrix.Events[0].EndCSec);

                p.Click("Sequence", "Settings", "Lock Timings");
                p.Click("Sequence", "Settings", "Drag Events with Timings");
                Assert.True(p.Tab.DragEventsWithTimings);
                // With timings unlocked and Drag Events with Timings on, the same drag moves the
                // end to about 450. The range allows for pixel rounding.
                Show.Raise(grid, "OnMouseDown", At(p.Tab, 400, 3));
                Show.Raise(grid, "OnMouseMove", At(p.Tab, 450, 3));
                Show.Raise(grid, "OnMouseUp", At(p.Tab, 450, 3));
                Assert.InRange(matrix.Events[0].EndCSec, 445, 455);
                Assert.Equal(0, matrix.Events[0].StartCSec);
                // passing over the start at 0 leaves it there
                Show.Raise(grid, "OnMouseDown", At(p.Tab, matrix.Events[0].EndCSec, 3));
                Show.Raise(grid, "OnMouseMove", At(p.Tab, 0, 3));
                Show.Raise(grid, "OnMouseMove", At(p.Tab, 300, 3));
                Assert.Equal(0, matrix.Events[0].StartCSec);
                // The end follows the mark back to about 300. No mouse-up is raised, so this
                // checks the state in the middle of the drag.
                Assert.InRange(matrix.Events[0].EndCSec, 295, 305);
                Assert.Equal("show.las *", p.Tabs.SelectedTab.Text);
            }
        }
    }
}
