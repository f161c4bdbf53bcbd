/*
 * End-to-end tests of the archive engine: each builds a source tree and setting through the
 * JobTest base, runs DealArchive calls inside a Ui that answers each dialog in the scripted order,
 * and then checks files, messages or return values. Creates and expands share one Ui run, so each
 * scripted answer is consumed by whichever call raises the matching dialog first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileArchive;
using Xunit;

namespace SelriNo.Tests
{
    /// <summary>The archive engine: DealArchive and FormArchive's threads.</summary>
    public class ArchiveTests : JobTest
    {
        /// <summary>
        /// Five combinations of compress, cipher and disguise; disguise is only tried with the
        /// other two turned on.
        /// </summary>
        [Theory]
        [InlineData(false, false, false)]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(true, true, false)]
        [InlineData(true, true, true)]
        public void FolderRoundTripsToTheSameBytesAndDates(bool compress, bool cipher, bool disguise)
        {
            string src = MakeTree("src");
            ArchiveSetting a = Setting(src);
            a.compress = compress;
            a.usechiper = cipher;
            if (cipher) a.password = "secret7";
            // Values 1 to 64, so the last check proves the archive opens with exactly this header.
            if (disguise) a.disHeader = Enumerable.Range(0, 64).Select(i => (byte)(i + 1)).ToArray();
            Ui ui = new Ui();
            // The create takes the password from the setting; this one scripted answer is used by
            // the expand's prompt.
            if (cipher) ui.Password("secret7");
            bool created = false, expanded = false;
            ui.Run(() =>
            {
                created = DealArchive.CreateArchive(null, dir + "out.lfr", a);
                expanded = Expand(dir + "out.lfr", dir + "dst\\");
            });
            Assert.True(created);
            Assert.True(expanded);
            AssertSameTree(src, dir + "dst");
            if (disguise)
                Assert.Equal(a.disHeader, File.ReadAllBytes(dir + "out.lfr").Take(64).ToArray());
        }

        [Fact]
        public void SettingFileKeepsEveryField()
        {
            ArchiveSetting a = Setting("");
            a.setting = true;
            a.targetPath = "/data/target\\";
            a.incSubFolder = false;
            a.addFileDef = "txt$";
            a.ignoreFileDef = "tmp";
            a.priIgnDef = a.compress = a.disguise = a.usechiper = true;
            a.disPath = "dis.jpg";
            a.pswdtype = PasswordType.BOTH;
            a.hwprofile1 = "one.hwp";
            a.hwprofile2 = "two.hwp";
            a.hwprofile3 = "three.hwp";
            a.beforeCmd = "before";
            a.afterCmd = "after";
            a.notifyCreate = a.manualFinish = true;
            ArchiveSetting r = new ArchiveSetting();
            new Ui().Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "s.lfrcfg", a));
                Assert.True(DealArchive.GetArchiveState(null, dir + "s.lfrcfg", ref r));
            });
            // Positions pair up one by one. incFolder is expected true though it is not set here,
            // so it comes from Setting, and notifyAccess and notifyDelete stay false.
            Assert.Equal(new object[] { true, a.targetPath, true, false, "txt$", "tmp", true, true, true, "dis.jpg", true, PasswordType.BOTH,
                    "one.hwp", "two.hwp", "three.hwp", "before", "after", false, true, false, true },
                new object[] { r.setting, r.targetPath, r.incFolder, r.incSubFolder, r.addFileDef, r.ignoreFileDef, r.priIgnDef, r.compress,
                    r.disguise, r.disPath, r.usechiper, r.pswdtype, r.hwprofile1, r.hwprofile2, r.hwprofile3, r.beforeCmd, r.afterCmd,
                    r.notifyAccess, r.notifyCreate, r.notifyDelete, r.manualFinish });
        }

        [Fact]
        public void WrongPasswordOrNoArchiveIsRefused()
        {
            ArchiveSetting a = Setting(MakeTree("src"));
            a.usechiper = true;
            a.password = "right";
            // Text whose last four bytes, read as the trailer length, lead to a password type above 2.
            File.WriteAllBytes(dir + "noarchive.lfr", Enumerable.Repeat((byte)0x41, 96).Concat(BitConverter.GetBytes(10)).ToArray());
            // One password answer for the cipher archive, and one OK for each of the two refusal
            // messages.
            Ui ui = new Ui().Password("wrong").Message(DialogResult.OK).Message(DialogResult.OK);
            ui.Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", a));
                Assert.False(Expand(dir + "x.lfr", dir + "dst\\"));
                Assert.False(Expand(dir + "noarchive.lfr", dir + "dst\\"));
            });
            // A wrong password and a file that isn't an archive give the same NotThisSoftFile
            // message.
            Assert.Equal(new[] { Localize.LoadString("NotThisSoftFile"), Localize.LoadString("NotThisSoftFile") }, ui.Messages);
            // Neither refused expand leaves a destination folder behind.
            Assert.False(Directory.Exists(dir + "dst"));
        }

        [Fact]
        public void OverwriteAsksForEachFileUntilYesToAllOrCancel()
        {
            string src = MakeTree("src");
            new Ui().Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", Setting(src)));
                Assert.True(Expand(dir + "x.lfr", dir + "dst\\"));
            });
            File.WriteAllText(dir + "dst/a.txt", "mine");
            // The attributes b.txt was expanded with are cleared so that the test's own write
            // isn't blocked.
            File.SetAttributes(dir + "dst/sub/b.txt", FileAttributes.Normal);
            File.WriteAllText(dir + "dst/sub/b.txt", "mine");

            Ui cancel = new Ui().OverWrite("buttonCancel").OverWrite("buttonCancel").OverWrite("buttonCancel");
            // Cancel at the first overwrite question makes the expand return false and leaves the
            // rest untouched.
            cancel.Run(() => Assert.False(Expand(dir + "x.lfr", dir + "dst\\")));
            Assert.Equal("mine", File.ReadAllText(dir + "dst/sub/b.txt"));

            // No keeps a.txt as written here; YesAll overwrites b.txt and ends the questions, and
            // Left at 0 shows both answers were used.
            Ui ui = new Ui().OverWrite("buttonNo").OverWrite("buttonYesAll");
            ui.Run(() => Assert.True(Expand(dir + "x.lfr", dir + "dst\\")));
            Assert.Equal("mine", File.ReadAllText(dir + "dst/a.txt"));
            Assert.Equal("beta beta", File.ReadAllText(dir + "dst/sub/b.txt"));
            Assert.Equal(0, ui.Left);
        }

        [Fact]
        public void FileErrorOffersRetryAndAbort()
        {
            string src = MakeTree("src");
            // A folder named a.txt blocks writing that file; the handler removes it and answers
            // Retry, so the second attempt succeeds.
            Directory.CreateDirectory(dir + "dst/a.txt");
            Ui ui = new Ui().Answer(f =>
            {
                if (!Ui.IsMessageBox(f)) return false;
                Directory.Delete(dir + "dst/a.txt");
                f.DialogResult = DialogResult.Retry;
                return true;
            });
            ui.Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", Setting(src)));
                Assert.True(Expand(dir + "x.lfr", dir + "dst\\"));
            });
            Assert.Equal("alpha", File.ReadAllText(dir + "dst/a.txt"));

            Directory.CreateDirectory(dir + "dst2/a.txt");
            // Abort ends the whole expand with false, so b.txt, which comes after a.txt, is never
            // written.
            new Ui().Message(DialogResult.Abort).Run(() => Assert.False(Expand(dir + "x.lfr", dir + "dst2\\")));
            Assert.False(File.Exists(dir + "dst2/sub/b.txt"));

            // A file in the way of folder deep, and so of big.bin in it: Ignore goes on, and the others get their dates.
            Directory.CreateDirectory(dir + "dst3/sub");
            File.WriteAllText(dir + "dst3/sub/deep", "");
            // Two Ignore answers, one for the folder and one for big.bin; the expand still returns
            // true.
            new Ui().Message(DialogResult.Ignore).Message(DialogResult.Ignore).Run(() => Assert.True(Expand(dir + "x.lfr", dir + "dst3\\")));
            Assert.Equal(File.GetLastWriteTime(src + "a.txt"), File.GetLastWriteTime(dir + "dst3/a.txt"));

            // A damaged entry (a.txt, the first, at 0): Retry meets the same fault again.
            using (FileStream fs = File.OpenWrite(dir + "x.lfr")) fs.Write(BitConverter.GetBytes(-1), 0, 4);
            // Order of answers: Retry after the first WrongFileData, then an overwrite Yes because
            // the failed attempt left a.txt in dst4, then Abort after the second error.
            Ui damaged = new Ui().Message(DialogResult.Retry).OverWrite("buttonYes").Message(DialogResult.Abort);
            damaged.Run(() => Assert.False(Expand(dir + "x.lfr", dir + "dst4\\")));
            Assert.Equal(new[] { Localize.LoadString("WrongFileData"), Localize.LoadString("WrongFileData") }, damaged.Messages);
        }

        [Fact]
        public void CancelStopsTheCreate()
        {
            string src = MakeTree("src");
            // 64 MiB keeps the worker busy long enough for the click to land in the middle of the
            // create.
            File.WriteAllBytes(src.TrimEnd('\\') + "/huge.bin", new byte[64 * 1024 * 1024]);
            // Uncompressed: the cancel aborts the worker, which under Mono must not be inside zlib.
            ArchiveSetting a = Setting(src);
            Ui ui = new Ui().Answer(f =>
            {
                // Clicked once the worker runs: it starts by setting busy over whatever was there.
                if (!(f is FormArchive) || Ui.Field(f, "state").ToString() != "busy") return false;
                Ui.Click(f, "buttonCancel");
                return true;
            });
            // Cancel makes CreateArchive return false.
            ui.Run(() => Assert.False(DealArchive.CreateArchive(null, dir + "x.lfr", a)));
        }

        [Fact]
        public void BadRegexIsWarnedAndIgnoredOrStops()
        {
            string src = MakeTree("src");
            ArchiveSetting a = Setting(src);
            // The ';' splits two patterns: '(' is an invalid regex, so it is warned about and
            // skipped, while 'big' still excludes big.bin.
            a.ignoreFileDef = "(;big";
            // OK lets the first create go on past the warning; Cancel at the same warning stops
            // the second create.
            Ui ui = new Ui().Message(DialogResult.OK).Message(DialogResult.Cancel);
            ui.Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", a));
                Assert.True(Expand(dir + "x.lfr", dir + "dst\\"));
                // The second create gets the target a.txt; answering Cancel to the same warning
                // leaves y.lfr unwritten.
                a.targetPath = "a.txt";
                Assert.False(DealArchive.CreateArchive(null, dir + "y.lfr", a));
            });
            // Only the first ten characters of the formatted warning are compared against the last
            // line of the message.
            Assert.StartsWith(string.Format(Localize.LoadString("IgnoreRegex"), "(").Substring(0, 10), ui.Messages[0].Split('\n').Last());
            Assert.Equal(2, ui.Messages.Count);
            Assert.False(File.Exists(dir + "y.lfr"));
            Assert.True(File.Exists(dir + "dst/sub/b.txt"));
            Assert.False(File.Exists(dir + "dst/sub/deep/big.bin"));
        }

        [Fact]
        public void ExpandBarMovesThroughALargeFile()
        {
            string src = dir + "src/";
            Directory.CreateDirectory(src);
            // 24 MiB of seeded random bytes, which compression can't shrink much, so the file bar
            // has time to show values.
            byte[] big = new byte[24 * 1024 * 1024];
            new Random(3).NextBytes(big);
            File.WriteAllBytes(src + "big.bin", big);
            ArchiveSetting a = Setting(dir + "src\\");
            a.compress = true;
            List<int> bar = new List<int>();
            Ui ui = new Ui().Answer(f =>
            {
                // Only the expand window, picked by its title, is sampled; returning false lets
                // the dialog run on.
                if (f is FormArchive && f.Text == Localize.LoadString("ExpandArchive"))
                    bar.Add(Ui.Control<ProgressBar>(f, "progressBar_file").Value);
                return false;
            });
            ui.Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", a));
                Assert.True(Expand(dir + "x.lfr", dir + "dst\\"));
            });
            // At least one reading strictly between 0 and 1000 shows that the bar moved within the
            // file.
            Assert.Contains(bar, v => v > 0 && v < 1000);
        }
    }
}
