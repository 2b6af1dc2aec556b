/*
 * Exercises three persistence paths end to end: the settings file together with its registered
 * preview, palette and recent-file collections, the recent-file list on its own, and sequence
 * files with their companion .lpe file. Each test that touches settings first calls
 * TestFiles.UseNewSettingsFolder so it starts from an empty settings location. The collections
 * held by SharedObjects are cleared first because they are shared across tests. All files are
 * written by TestFiles into fresh temporary folders.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using SelroVoLib;
using Xunit;

namespace Tests
{
    public class SettingsAndFileTests
    {
        [Fact]
        public void SettingsPersistAndResetAfterUnreadableFile()
        {
            TestFiles.UseNewSettingsFolder();
            var mru = new MRUFileCollection();
            // Registering the collections is what lets Save and Load carry them, which is why the
            // recent-file list comes back later even though it is a local object.
            SharedObjects.AddCollection(SharedObjects.previews);
            SharedObjects.AddCollection(SharedObjects.palettes);
            SharedObjects.AddCollection(mru);
            SharedObjects.previews.Clear();
            SharedObjects.palettes.Clear();
            // False because the fresh folder holds no settings file yet.
            Assert.False(SharedObjects.Load());

            var preview = new PreviewClass { Name = "Yard" };
            preview.Props.Add(new PropClass { Name = "Matrix", X = 1, Y = 2, Width = 16, Height = 8 });
            SharedObjects.previews.Add(preview);
            var palette = new PaletteClass { Name = "Warm" };
            palette.String2Palette("#FF0000;#FFA500");
            SharedObjects.palettes.Add(palette);
            mru.AddFile("/x/a.lms");
            SharedObjects.Save();
            // Clearing memory before reloading proves that the values come from the file and not
            // from what stayed in the collections.
            SharedObjects.previews.Clear();
            SharedObjects.palettes.Clear();
            mru.Clear();

            Assert.True(SharedObjects.Load());
            PropClass prop = SharedObjects.previews.Find("Yard").Props.Single();
            Assert.Equal(new[] { 1, 2, 16, 8 }, new[] { prop.X, prop.Y, prop.Width, prop.Height });
            Assert.Equal("#FF0000;#FFA500", SharedObjects.palettes.ObjectList().Single().Palette2String());
            Assert.Equal("/x/a.lms", mru.GetEntry(0));

            // An unclosed tag makes the settings file unreadable, and Load is expected to throw
            // rather than return false. Reset then moves the bad file aside and returns the backup
            // path. It also removes the original and empties every registered collection.
            File.WriteAllText(SharedObjects.SettingsFilename, "<not closed");
            Assert.ThrowsAny<Exception>(() => SharedObjects.Load());
            string backup = SharedObjects.Reset();
            Assert.Equal("<not closed", File.ReadAllText(backup));
            Assert.False(File.Exists(SharedObjects.SettingsFilename));
            Assert.Empty(SharedObjects.previews.NameList());
            Assert.Empty(SharedObjects.palettes.NameList());
            Assert.Equal(0, mru.Count);
        }

        [Fact]
        public void RecentFilesNewestFirstWithoutDuplicates()
        {
            var mru = new MRUFileCollection();
            // Ten adds and then a case-different copy of entry 5 leave 8 entries. The list keeps
            // at most eight, so after the loop it holds 9 down to 2. The existing /seq/5.lms
            // counts as a duplicate despite the case and is dropped, and the new spelling goes to
            // the front, ahead of 9 and 8.
            for (int i = 0; i < 10; i++)
                mru.AddFile("/seq/" + i + ".lms");
            mru.AddFile("/SEQ/5.lms");
            Assert.Equal(8, mru.Count);
            Assert.Equal(new[] { "/SEQ/5.lms", "/seq/9.lms", "/seq/8.lms" }, Enumerable.Range(0, 3).Select(mru.GetEntry));
            Assert.DoesNotContain("/seq/5.lms", Enumerable.Range(0, mru.Count).Select(mru.GetEntry));

            // A path within the width limit comes back unchanged. The long one keeps its leading
            // slash and file name and replaces the folders between them with an ellipsis.
            Assert.Equal("/a/b.lms", mru.ShortenPathname("/a/b.lms", 60));
            string shortName = mru.ShortenPathname("/home/user/Documents/Shows/Christmas/Songs/carol.lms", 30);
            Assert.Equal("/.../carol.lms", shortName);
        }

        [Fact]
        public void SequenceFilesLoadAndSaveWithBackup()
        {
            TestFiles.UseNewSettingsFolder();
            var preview = new PreviewClass { Name = "P" };
            preview.Props.Add(new PropClass { Name = "Matrix A", Width = 4, Height = 2 });
            SharedObjects.previews.Clear();
            SharedObjects.previews.Add(preview);
            string dir = TestFiles.TempDir();
            // The sequence is 1000 centiseconds long, names song.wav by a bare file name and has
            // freeform timing marks at 100 and 250.
            string lms = TestFiles.WriteSequence(Path.Combine(dir, "song.lms"), 1000, "song.wav", 100, 250);

            var seq = new SequenceClass(lms);
            // The companion file sits beside the sequence with the .lpe extension.
            Assert.Equal(Path.Combine(dir, "song.lpe"), seq.PEXmlFilename);
            Assert.False(seq.PEFileExists());
            seq.SetPreview("P");
            seq.SavePEFile();
            // The first save has no earlier .lpe file to copy, so no backup exists yet.
            Assert.False(seq.PEBackupExists());
            seq.Load();
            Assert.True(seq.IsLoaded);
            Assert.Equal(1000, seq.TotalCentiseconds);
            // The bare music name is resolved against the sequence's folder.
            Assert.Equal(Path.Combine(dir, "song.wav"), seq.MusicFilename);
            Assert.Equal(new[] { 100, 250 }, seq.SequenceTimingMarks);

            int changes = 0;
            // The assertion after the save expects this handler to have run exactly twice across
            // setting UnsavedChanges and saving.
            seq.UnsavedStatusChanged += (o, e) => changes++;
            var view = new PropViewClass("Matrix A");
            // %2C is an escaped comma. It keeps the file name in one piece inside the
            // comma-separated parameter list, and it comes back as a,b.avi.
            view.Events.Add(new EventClass("Movie", "a%2Cb.avi,True,False", 100, 250));
            seq.PropViews.Add(view);
            seq.TimingMarks.Add(100);
            seq.UnsavedChanges = true;
            seq.SavePEFile();
            Assert.Equal(2, changes);
            Assert.True(seq.PEBackupExists());
            // The backup holds the previous .lpe contents, written before any prop view existed.
            Assert.DoesNotContain("PropView", File.ReadAllText(seq.PEBackupFilename));

            var again = new SequenceClass(lms);
            again.Load();
            EventClass ev = again.PropViews.Single().Events.Single();
            Assert.Equal(new[] { 100, 250 }, new[] { ev.StartCSec, ev.EndCSec });
            Assert.Equal("a,b.avi", ((FenbeVio.EffectMovie)ev.Effect).e_Movie_File);
            // The reloaded view's main-preview buffer takes its width of 4 from the Matrix A prop
            // in preview P.
            Assert.Equal(4, again.PropViews[0].Buffer(MixChannel.MainPreview).width);
            Assert.Equal(new[] { 100 }, again.TimingMarks);

            // Unlike the settings Load, a corrupt .lpe is expected not to throw: Load just leaves
            // IsLoaded false.
            File.WriteAllText(seq.PEXmlFilename, "garbage");
            again.Load();
            Assert.False(again.IsLoaded);
        }
    }
}
