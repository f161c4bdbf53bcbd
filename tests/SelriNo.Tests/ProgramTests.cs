/*
 * Calls Program's private static jobs through Ui.CallProgram with a folder, a .lfrcfg setting file
 * or a .lfr archive. Queued answers fill the save, folder and password dialogs those jobs open.
 * The results are expanded with JobTest.Expand and compared to the source tree by AssertSameTree,
 * which checks contents, write times to the microsecond and attributes.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FileArchive;
using Xunit;

namespace SelriNo.Tests
{
    /// <summary>The program started with one argument: Program's three jobs, as Main calls them.</summary>
    public class ProgramTests : JobTest
    {
        [Fact]
        public void FolderArgumentArchivesEveryFileAndSubfolder()
        {
            string src = MakeTree("src");
            // The Save answer switches the dialog to the target's folder, types dir + packed.lfr
            // into its name box and presses Save.
            Ui ui = new Ui().Save(dir + "packed.lfr");
            ui.Run(() => Ui.CallProgram("ArchiveFileFromFolder", src));
            // Expansion runs in its own Run with no answers, so any dialog it opened would be
            // cancelled after twenty 50 ms ticks and fail the test.
            new Ui().Run(() => Assert.True(Expand(dir + "packed.lfr", dir + "dst\\")));
            AssertSameTree(src, dir + "dst");

            // With Ctrl held there is no dialog: the archive goes beside the folder, named after it.
            HoldCtrl(true);
            // The finally releases Ctrl even when Run throws; the key table is static, so later
            // tests would otherwise see Ctrl held.
            try { new Ui().Run(() => Ui.CallProgram("ArchiveFileFromFolder", src)); }
            finally { HoldCtrl(false); }
            new Ui().Run(() => Assert.True(Expand(dir + "src.lfr", dir + "dst2\\")));
            AssertSameTree(src, dir + "dst2");
        }

        /// <summary>Mono's X11 keyboard keeps the held keys in a table; 17 is VK_CONTROL.</summary>
        static void HoldCtrl(bool down)
        {
            object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            ((byte[])Ui.Field(keyboard, "key_state_table"))[17] = (byte)(down ? 0x80 : 0);
        }

        [Fact]
        public void SettingFileArgumentBuildsItsArchiveWithThePasswordAsked()
        {
            string src = MakeTree("src");
            ArchiveSetting cfg = Setting(src);
            // Marks the archive as a setting file that points back at src, with compression and
            // the cipher on.
            cfg.setting = true;
            cfg.targetPath = src;
            cfg.compress = cfg.usechiper = true;
            // Setting leaves the password empty, so the password is supplied through the FormInput
            // answer when Program builds the archive.
            cfg.pswdtype = PasswordType.ONLY_PASSWORD;
            new Ui().Run(() => Assert.True(DealArchive.CreateArchive(null, dir + "job.lfrcfg", cfg)));

            // Two answers are used in order: the save dialog takes built.lfr, then FormInput takes
            // pw1.
            new Ui().Save(dir + "built.lfr").Password("pw1").Run(() => Ui.CallProgram("ArchiveFileFromConfig", dir + "job.lfrcfg"));
            // Expanding needs the same password, so a FormInput answer with pw1 is queued again.
            new Ui().Password("pw1").Run(() => Assert.True(Expand(dir + "built.lfr", dir + "dst\\")));
            AssertSameTree(src, dir + "dst");
        }

        [Fact]
        public void ArchiveArgumentExpandsIntoTheChosenFolderWithAttributesAndDates()
        {
            string src = MakeTree("src");
            Directory.CreateDirectory(dir + "arc");
            // The archive sits alone in arc, so the folder the code offers and Folder() accepts is
            // where its contents land.
            new Ui().Run(() => Assert.True(DealArchive.CreateArchive(null, dir + "arc/x.lfr", Setting(src))));

            new Ui().Folder().Run(() => Ui.CallProgram("ExpandFileToDirectory", dir + "arc/x.lfr"));
            // The archive is removed so arc holds only the expanded entries when it is compared
            // with src.
            File.Delete(dir + "arc/x.lfr");
            AssertSameTree(src, dir + "arc");
        }

        [Fact]
        public void LockedArchiveAsksThePasswordAndCancelWritesNothing()
        {
            string src = MakeTree("src");
            ArchiveSetting a = Setting(src);
            a.usechiper = true;
            a.password = "pw2";
            Directory.CreateDirectory(dir + "arc");
            new Ui().Run(() => Assert.True(DealArchive.CreateArchive(null, dir + "arc/x.lfr", a)));

            // The password is typed, but the Cancel button is pressed instead of OK.
            Ui ui = new Ui().Folder().Password("pw2", false);
            ui.Run(() => Ui.CallProgram("ExpandFileToDirectory", dir + "arc/x.lfr"));
            // Seen holds "TypeName:Text" entries, so this prefix check proves the password window
            // appeared.
            Assert.Contains(ui.Seen, s => s.StartsWith("FormInput"));
            // After the cancel, the archive must be the only entry left in arc.
            Assert.Equal(new[] { "x.lfr" }, Directory.GetFileSystemEntries(dir + "arc").Select(Path.GetFileName));
        }
    }
}
