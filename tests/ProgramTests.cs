/*
 * Covers start-up, settings management and the file life cycle of the main window: opening,
 * saving, copying, closing, recent files and backups. Tests fill dialogs through Dialogs callbacks
 * that find controls by name with Find, so the dialogs' control names are part of what is tested.
 * Settings outlast a harness: a test writes them with NewSettings and AddPreview, and some tests
 * clear the in-memory collections and start a new harness to see what was kept.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroVo;
using SelroVoLib;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        static T Find<T>(Form f, string name) where T : Control
        {
            // Searches child controls as well, and Single fails on zero matches or on several.
            return (T)f.Controls.Find(name, true).Single();
        }

        static bool WelcomeShown()
        {
            return Application.OpenForms.OfType<FormWelcome>().Any(f => f.Visible);
        }

        [Fact]
        public void StartShowsWelcomeOnFirstStartAndAbout()
        {
            // Fresh settings count as a first start, which is expected to show the welcome window.
            ProgramHarness.NewSettings();
            using (var p = new ProgramHarness())
            {
                Assert.Equal("Pixel Editor v1.0.0 Demo", p.Form.Text);
                // Creating and disposing a second main window must leave the first window's GL
                // controls with their handles.
                new Form1().Dispose();
                Assert.True(p.Field<OpenTK.GLControl>("glControl1").IsHandleCreated);
                Assert.True(p.Field<OpenTK.GLControl>("glControl2").IsHandleCreated);
                Assert.True(WelcomeShown());
                Application.OpenForms.OfType<FormWelcome>().ToList().ForEach(f => f.Close());
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    p.Click("Help", "About");
                    Assert.Contains("Pixel Editor (", d.Messages.Single());
                    // Carriage returns are stripped so the version line matches with either line
                    // ending.
                    Assert.Contains("Version: 1.0.0\n", d.Messages.Single().Replace("\r", ""));
                    Assert.Contains("Copyright ©", d.Messages.Single());
                    Assert.Contains("Demo Edition", d.Messages.Single());
                }
                p.Click("Help", "Welcome");
                Assert.True(WelcomeShown());
            }
            // Closes any welcome windows left over before the next start.
            Application.OpenForms.OfType<FormWelcome>().ToList().ForEach(f => f.Close());
            // A second start with the same settings shows no welcome.
            using (new ProgramHarness())
                Assert.False(WelcomeShown());
        }

        [Fact]
        public void PreviewsAndPalettesAreManagedAndKept()
        {
            ProgramHarness.NewSettings();
            ProgramHarness.AddPreview("Old");
            using (var p = new ProgramHarness())
            {
                // Creates Yard, adds a Matrix row, then adds and removes a Gone row before
                // deleting the preview at list index 0. Only Yard is expected afterwards, so index
                // 0 must hold Old.
                using (var d = new Dialogs(f =>
                {
                    Find<TextBox>(f, "textBoxName").Text = "Yard";
                    Find<Button>(f, "buttonNew").PerformClick();
                    var grid = Find<DataGridView>(f, "dataGridViewProps");
                    DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                    row.Cells[0].Value = "Matrix";
                    row.Cells[1].Value = "2";
                    // Cell 3 holds the width, as the 16 read back below shows.
                    row.Cells[3].Value = "16";
                    row.Cells[4].Value = "8";
                    grid.Rows[grid.Rows.Add()].Cells[0].Value = "Gone";
                    grid.Rows.RemoveAt(1);
                    Find<ListBox>(f, "listBoxPreviews").SelectedIndex = 0;
                    Find<Button>(f, "buttonDelete").PerformClick();
                    f.DialogResult = DialogResult.OK;
                }))
                    p.Click("Tools", "Manage Previews");
                // Opening the dialog again and confirming with no edits must keep the changes.
                using (new Dialogs(Dialogs.Answer(DialogResult.OK)))
                    p.Click("Tools", "Manage Previews");
                using (var d = new Dialogs(f =>
                {
                    foreach (string name in new[] { "Warm", "Cold" })
                    {
                        Find<TextBox>(f, "textBoxName").Text = name;
                        Find<TextBox>(f, "textBoxColors").Text = name == "Warm" ? "#FF0000;#FFA500" : "#0000FF";
                        Find<Button>(f, "buttonNew").PerformClick();
                    }
                    // After Warm and Cold are added, index 1 is deleted, and only Warm's colours
                    // remain below.
                    Find<ListBox>(f, "listBoxPalettes").SelectedIndex = 1;
                    Find<Button>(f, "buttonDelete").PerformClick();
                    f.DialogResult = DialogResult.OK;
                }))
                    p.Click("Tools", "Saved Palettes");
                // The collections are cleared after Exit, so the next harness shows only what came
                // back from disk.
                p.Click("File", "Exit");
            }
            SharedObjects.previews.Clear();
            SharedObjects.palettes.Clear();
            using (new ProgramHarness())
            {
                Assert.Equal(new[] { "Yard" }, SharedObjects.previews.NameList());
                Assert.Equal(16, SharedObjects.previews.Find("Yard").FindProp("Matrix").Width);
                Assert.Null(SharedObjects.previews.Find("Yard").FindProp("Gone"));
                Assert.Equal("#FF0000;#FFA500", SharedObjects.palettes.ObjectList().Single().Palette2String());
            }
        }

        [Fact]
        public void OpenMakesPixelEditorFileRecentFilesAndBackup()
        {
            ProgramHarness.NewSettings();
            ProgramHarness.AddPreview("Yard", new PropClass { Name = "Matrix", Width = 4, Height = 2 });
            string lms = TestFiles.WriteSequence(Path.Combine(TestFiles.TempDir(), "song.lms"), 500, null);
            // A second sequence under the same name, which the program refuses to open while the
            // first is a tab.
            string sameName = TestFiles.WriteSequence(Path.Combine(TestFiles.TempDir(), "song.lms"), 500, null);
            using (var p = new ProgramHarness())
            {
                // Opening an lms with no lpe is expected to raise one OK dialog and to write a new
                // lpe naming the only preview.
                using (new Dialogs(Dialogs.Answer(DialogResult.OK)))
                    p.Open(lms);
                Assert.Contains("preview=\"Yard\"", File.ReadAllText(Path.ChangeExtension(lms, "lpe")));
                Assert.Equal("song.lms", p.Tabs.TabPages.Cast<TabPage>().Single().Text);
                // Two OK answers, one for Assign Preview and one for the refusal, and only one
                // message is recorded.
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK), Dialogs.Answer(DialogResult.OK)))
                {
                    p.Click("Sequence", "Assign Preview");
                    p.Open(sameName);
                    Assert.Contains("already a tab", d.Messages.Single());
                }
                Assert.Equal(1, p.Tabs.TabCount);
                Assert.False(p.Menu("File", "Save Intensity Data").Enabled);

                using (new Dialogs(Dialogs.Answer(DialogResult.No)))
                    p.Click("File", "Close");
                // After Close, answered No, the file is expected first in Recent Files.
                ToolStripItem recent = p.Menu("File", "Recent Files").DropDownItems[0];
                Assert.Equal(lms, recent.Tag);
                // A backup is copied by hand, and the lpe is replaced with text that can't be
                // read.
                File.Copy(Path.ChangeExtension(lms, "lpe"), Path.ChangeExtension(lms, "lpe") + ".bak");
                File.WriteAllText(Path.ChangeExtension(lms, "lpe"), "unreadable");
                // No to the prompt on opening the damaged file. After Save, the .bak must still
                // name Yard.
                using (new Dialogs(Dialogs.Answer(DialogResult.No)))
                    p.Open(lms);
                p.Click("File", "Save");
                Assert.Contains("preview=\"Yard\"", File.ReadAllText(Path.ChangeExtension(lms, "lpe") + ".bak"));
                // Focus moves to the timeline before Close, and no dialog is expected here.
                p.Tab.Controls.OfType<ValroLix.PE_Timeline_Animation_Control>().Single().Select();
                p.Click("File", "Close");
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.Yes)))
                {
                    // Reopening from Recent Files offers to restore from the backup. Yes restores
                    // it, the tab opens the same file, and leftScale is no longer 0.
                    recent.PerformClick();
                    Application.DoEvents();
                    Assert.Contains("Restore from backup", d.Messages.Single());
                }
                Assert.Equal(lms, p.Tab.LORFilename);
                Assert.NotEqual(0f, typeof(PE_SequenceTab_Control).GetField("leftScale", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p.Tab));
                Assert.Contains("preview=\"Yard\"", File.ReadAllText(Path.ChangeExtension(lms, "lpe")));

                // With no previews, opening a show gets a message pointing at Manage Previews,
                // opens no tab and writes no lpe.
                SharedObjects.previews.Clear();
                string las = TestFiles.WriteSequence(Path.Combine(TestFiles.TempDir(), "show.las"), 500, null);
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.OK)))
                {
                    p.Open(las);
                    Assert.Contains("Manage Previews", d.Messages.Single());
                }
                Assert.Equal(1, p.Tabs.TabCount);
                Assert.False(File.Exists(Path.ChangeExtension(las, "lpe")));
            }
        }

        [Fact]
        public void AssignPreviewSaveSaveAsAndClose()
        {
            ProgramHarness.NewSettings();
            ProgramHarness.AddPreview("A");
            ProgramHarness.AddPreview("B");
            string lms = TestFiles.WriteSequence(Path.Combine(TestFiles.TempDir(), "song.lms"), 500, null);
            using (var p = new ProgramHarness())
            {
                using (new Dialogs(Dialogs.Answer(DialogResult.OK)))
                    p.Open(lms);
                TabPage page = p.Tabs.TabPages[0];
                // Picks B in the preview list and confirms, and the tab title carries " *" until
                // Save.
                using (new Dialogs(f =>
                {
                    Find<ListBox>(f, "listBoxPreviews").SelectedItem = "B";
                    f.DialogResult = DialogResult.OK;
                }))
                    p.Click("Sequence", "Assign Preview");
                Assert.Equal("song.lms *", page.Text);
                p.Click("File", "Save");
                Assert.Equal("song.lms", page.Text);
                Assert.Contains("preview=\"B\"", File.ReadAllText(Path.ChangeExtension(lms, "lpe")));

                string copy = Path.Combine(TestFiles.TempDir(), "copy.lms");
                // SaveFileCopy writes both files under the new name while the tab stays on the
                // original file.
                p.Tab.SaveFileCopy(copy);
                Assert.Equal(File.ReadAllText(lms), File.ReadAllText(copy));
                Assert.Contains("preview=\"B\"", File.ReadAllText(Path.ChangeExtension(copy, "lpe")));
                Assert.Equal(lms, p.Tab.LORFilename);

                using (new Dialogs(f =>
                {
                    Find<ListBox>(f, "listBoxPreviews").SelectedItem = "A";
                    f.DialogResult = DialogResult.OK;
                }))
                    p.Click("Sequence", "Assign Preview");
                // Cancel at the save question leaves the tab open. Yes then saves preview A and
                // closes the tab.
                using (var d = new Dialogs(Dialogs.Answer(DialogResult.Cancel)))
                {
                    p.Click("File", "Close");
                    Assert.Contains("Save changes to \"song.lms\"", d.Messages.Single());
                }
                Assert.Equal(1, p.Tabs.TabCount);
                using (new Dialogs(Dialogs.Answer(DialogResult.Yes)))
                    p.Click("File", "Close");
                Assert.Equal(0, p.Tabs.TabCount);
                Assert.Contains("preview=\"A\"", File.ReadAllText(Path.ChangeExtension(lms, "lpe")));
            }
        }
    }
}
