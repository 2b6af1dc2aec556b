/*
 * Lets tests run the real main window with no person at the screen. ProgramHarness shows the form,
 * stops its dispatch timer so playback advances only when a test ticks it, and reaches private
 * fields and methods by reflection. Dialogs answers the modal windows opened during a call, using
 * a UI timer that keeps firing inside a modal loop, so it must be created before that call. Show
 * writes the shared settings, movies and sequence files used across the test classes and offers
 * reflective helpers for the sequence tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelroVo;
using SelroVoLib;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs that open while it is alive, in order, from the UI thread, and
    /// keeps the text of each message box.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// One answer per expected dialog, used in the order the dialogs appear.
        /// </summary>
        private readonly Queue<Action<Form>> answers;
        /// <summary>
        /// Forms already open at construction are never answered, and each answered form is added
        /// so that it is answered only once.
        /// </summary>
        private readonly HashSet<Form> seen;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread and keeps firing while a modal dialog
        /// runs its own message loop. That is how answers reach a dialog that blocks the test.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Messages = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (o, e) =>
            {
                // Picks the last visible modal form in OpenForms that hasn't been seen yet.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !seen.Contains(x));
                // With no such dialog, or no answers left, the tick does nothing, so any extra
                // dialog stays open.
                if (f == null || this.answers.Count == 0)
                    return;
                seen.Add(f);
                // msgbox_text is a private field read only when the dialog type has it, so only
                // those dialogs add to Messages.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add((string)text.GetValue(f));
                // The form is marked seen before its answer runs. Setting DialogResult on a modal
                // form closes it.
                this.answers.Dequeue()(f);
            };
            timer.Start();
        }

        public static Action<Form> Answer(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        /// <summary>
        /// Number of answers not yet used.
        /// </summary>
        public int Unanswered { get { return answers.Count; } }

        public void Dispose()
        {
            // Stops further answers, and dialogs still open are left as they are.
            timer.Dispose();
        }
    }

    /// <summary>
    /// The main window as the program starts it, with the dispatch timer stopped so that a test
    /// drives the ticks itself.
    /// </summary>
    sealed class ProgramHarness : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public ProgramHarness()
        {
            Form.Show();
            Application.DoEvents();
            // Stopping the private dispatch timer after the first show leaves playback to explicit
            // DoTick calls.
            Field<System.Timers.MultimediaTimer>("dispatchTimer").Stop();
        }

        /// <summary>
        /// A new empty settings folder, with the shared collections emptied as on a first start.
        /// </summary>
        public static void NewSettings()
        {
            // Tests call this before creating a harness, so the program starts against these
            // emptied settings.
            TestFiles.UseNewSettingsFolder();
            SharedObjects.AddCollection(SharedObjects.previews);
            SharedObjects.AddCollection(SharedObjects.palettes);
            SharedObjects.previews.Clear();
            SharedObjects.palettes.Clear();
            SharedObjects.SaveSettings = true;
        }

        public static void AddPreview(string name, params PropClass[] props)
        {
            // Saved at once, so a harness created afterwards finds the preview.
            var preview = new PreviewClass { Name = name };
            preview.Props.AddRange(props);
            SharedObjects.previews.Add(preview);
            SharedObjects.Save();
        }

        public T Field<T>(string name)
        {
            // A wrong name makes GetField return null, and GetValue then throws a
            // NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public ToolStripMenuItem Menu(params string[] path)
        {
            // Follows menu texts level by level. Single throws when a text is missing or repeated
            // at its level, so a renamed item fails the test.
            ToolStripItemCollection items = Form.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
                items = item.DropDownItems;
            }
            return item;
        }

        public void Click(params string[] path)
        {
            // PerformClick runs the handlers synchronously, and DoEvents then processes the
            // messages they queued.
            Menu(path).PerformClick();
            Application.DoEvents();
        }

        public TabControl Tabs { get { return Field<TabControl>("tabControlSeq"); } }

        public PE_SequenceTab_Control Tab { get { return Field<PE_SequenceTab_Control>("CurrentSeqTabCtl"); } }

        public void Open(string file)
        {
            // openFile is private on Form1, so it is invoked by reflection.
            typeof(Form1).GetMethod("openFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { file });
            Application.DoEvents();
        }

        /// <summary>
        /// File > Exit, answering No to any question about unsaved changes.
        /// </summary>
        public void Dispose()
        {
            // Two No answers cover save prompts raised while the window closes. Any answer left
            // unused is dropped when Dialogs is disposed.
            using (new Dialogs(Dialogs.Answer(DialogResult.No), Dialogs.Answer(DialogResult.No)))
                Form.Close();
            Form.Dispose();
        }
    }
}

namespace Tests
{
    /// <summary>
    /// A show opened in the program: preview "Yard" with props "Matrix A" (4 × 2 at 0,0) and "Tree"
    /// (2 × 2 at 6,0), a 5 s animation sequence whose prop views play movies of one colour a frame,
    /// the one on Tree from 0.1 s (tick 2).
    /// </summary>
    static class Show
    {
        /// <summary>
        /// One colour per frame, with MatrixFrames[i] expected at tick i.
        /// </summary>
        public static readonly System.Drawing.Color[] MatrixFrames = { System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Blue };
        /// <summary>
        /// Tree's frames, shown from tick 2 onward.
        /// </summary>
        public static readonly System.Drawing.Color[] TreeFrames = { System.Drawing.Color.Yellow, System.Drawing.Color.Cyan };

        /// <summary>
        /// Resets the settings on every call, so a second Write in one test replaces the previews
        /// of the first. marks goes unescaped into the lpe TimingMarks element.
        /// </summary>
        public static string Write(string name = "show.las", bool treeView = true, string marks = "<Mark csec=\"100\"/><Mark csec=\"300\"/>")
        {
            ProgramHarness.NewSettings();
            ProgramHarness.AddPreview("Yard", new PropClass { Name = "Matrix A", Width = 4, Height = 2 },
                                              new PropClass { Name = "Tree", X = 6, Width = 2, Height = 2 });
            string dir = TestFiles.TempDir();
            string matrix = TestFiles.WriteAvi(System.IO.Path.Combine(dir, "matrix.avi"), 4, 2, MatrixFrames);
            string tree = TestFiles.WriteAvi(System.IO.Path.Combine(dir, "tree.avi"), 2, 2, TreeFrames);
            // The trailing 100, 200 and 450 become the Sequence Editor timing marks that the
            // migration test merges with the lpe marks.
            string las = TestFiles.WriteSequence(System.IO.Path.Combine(dir, name), 500, null, 100, 200, 450);
            // Event times are in centiseconds: Tree's event starts at 10 cs = 0.1 s, which is tick
            // 2 at 5 cs per tick. Parms follow the movie effect's order of escaped file, scale,
            // full length.
            System.IO.File.WriteAllText(System.IO.Path.ChangeExtension(las, "lpe"),
                "<PixelEditorSequence preview=\"Yard\"><TimingMarks>" + marks + "</TimingMarks>"
                + "<PropView prop=\"Matrix A\"><Event effect=\"Movie\" start=\"0\" end=\"400\" parms=\"" + System.Uri.EscapeDataString(matrix) + ",True,False\"/></PropView>"
                + (treeView ? "<PropView prop=\"Tree\"><Event effect=\"Movie\" start=\"10\" end=\"400\" parms=\"" + System.Uri.EscapeDataString(tree) + ",True,False\"/></PropView>" : "")
                + "</PixelEditorSequence>");
            return las;
        }

        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            // Looks up the On method by the exact runtime type of e, so a MouseEventArgs picks the
            // MouseEventArgs overload.
            control.GetType().GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                   .Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static Control Grid(PE_SequenceTab_Control tab)
        {
            // The grid is the tab's only PictureBox.
            return tab.Controls.OfType<PictureBox>().Single();
        }

        public static void ClickToolStrip(PE_SequenceTab_Control tab, string text)
        {
            tab.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        public static PropViewClass View(PE_SequenceTab_Control tab, string prop)
        {
            // seq is private, and PropViews is searched by prop name, which must match exactly one
            // view.
            var seq = (SequenceClass)typeof(PE_SequenceTab_Control).GetField("seq", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab);
            return seq.PropViews.Single(v => v.PropName == prop);
        }
    }
}
