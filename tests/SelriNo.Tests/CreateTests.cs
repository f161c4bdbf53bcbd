/*
 * Drives FormCreate the way a user would: controls are found by name through C, then filled and
 * clicked, while a Ui answers the file and message dialogs in the scripted order. The archives
 * produced are then read back through DealArchive, or expanded and compared with the source tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileArchive;
using Xunit;

namespace SelriNo.Tests
{
    /// <summary>FormCreate: create, save and load a setting, rebuild, and the hardware lock.</summary>
    public class CreateTests : JobTest
    {
        /// <summary>
        /// loadPath is set before Show, so the form already shows the loaded archive's options when
        /// this returns, as the edit test checks right after opening.
        /// </summary>
        static FormCreate Open(string loadPath = null)
        {
            FormCreate fc = new FormCreate();
            if (loadPath != null) fc.loadPath = loadPath;
            fc.Show();
            return fc;
        }

        [Fact]
        public void CreateSavesAFileTargetWithItsFolderFilteredCompressedDisguisedAndLocked()
        {
            string src = MakeTree("src");
            // 100 bytes, counting down from 255 to 156; only the first 64 end up at the archive's
            // head.
            byte[] look = Enumerable.Range(0, 100).Select(i => (byte)(255 - i)).ToArray();
            // Not beside the archive: Mono's file dialog can hang making thumbnails of images in its folder.
            Directory.CreateDirectory(dir + "art");
            File.WriteAllBytes(dir + "art/look.jpg", look);
            string pw = null;
            // OK acknowledges the message announcing the generated password; Save answers the save
            // dialog.
            Ui ui = new Ui().Message(DialogResult.OK).Save(dir + "out.jpg");
            ui.Run(() =>
            {
                FormCreate fc = Open();
                // A single file is named as the target, with checkFolder on, so its folder is
                // packed.
                C<TextBox>(fc, "textTargetPath").Text = src + "a.txt";
                C<CheckBox>(fc, "checkFolder").Checked = true;
                C<CheckBox>(fc, "checkSubFolder").Checked = true;
                // The ignore pattern 'big' drops big.bin from the archive, which is why big.bin is
                // deleted from the source before comparing.
                C<TextBox>(fc, "textIgDef").Text = "big";
                C<CheckBox>(fc, "checkCompress").Checked = true;
                C<CheckBox>(fc, "checkDisguise").Checked = true;
                // Given relative to the current folder, as GetUnderPath produces it.
                C<TextBox>(fc, "textDisFile").Text = DealArchive.GetUnderPath(dir + "art/look.jpg");
                // Fills the password box with eight lowercase letters or digits, as the regex
                // below checks.
                Ui.Click(fc, "buttonAuto");
                pw = C<TextBox>(fc, "textPassword").Text;
                Ui.Click(fc, "buttonOK");
                Assert.Equal(DialogResult.OK, fc.DialogResult);
            });
            Assert.Matches("^[0-9a-z]{8}$", pw);
            Assert.Equal(string.Format(Localize.LoadString("PasswordIs"), pw), ui.Messages[0]);
            // The disguise file's first 64 bytes become the archive's first 64 bytes.
            Assert.Equal(look.Take(64), File.ReadAllBytes(dir + "out.jpg").Take(64));

            // A target packed twice would stop the expand at the overwrite question.
            new Ui().Password(pw).Run(() => Assert.True(Expand(dir + "out.jpg", dir + "dst\\")));
            File.Delete(dir + "src/sub/deep/big.bin");
            AssertSameTree(src, dir + "dst");
        }

        [Fact]
        public void SettingSavedByTheSecondFilterLoadsBackIntoTheForm()
        {
            string src = MakeTree("src");
            // Save picks the second file-type filter, which writes a setting file; Open answers
            // the load button's dialog with the same file.
            new Ui().Save(dir + "job.lfrcfg", 2).Open(dir + "job.lfrcfg").Run(() =>
            {
                FormCreate fc = Open();
                C<TextBox>(fc, "textTargetPath").Text = src;
                C<CheckBox>(fc, "checkFolder").Checked = true;
                // The '^$' alternative is kept verbatim through the save and the load.
                C<TextBox>(fc, "textAdDef").Text = "txt$|^$";
                C<CheckBox>(fc, "checkPriIgn").Checked = true;
                C<CheckBox>(fc, "checkChiper").Checked = true;
                C<RadioButton>(fc, "radioHardOnly").Checked = true;
                C<TextBox>(fc, "textHard1").Text = "one.hwp";
                Ui.Click(fc, "buttonOK");
                Assert.Equal(DialogResult.OK, fc.DialogResult);

                FormCreate load = Open();
                Ui.Click(load, "buttonLoad");
                Assert.Equal(src, C<TextBox>(load, "textTargetPath").Text);
                Assert.Equal("txt$|^$", C<TextBox>(load, "textAdDef").Text);
                Assert.True(C<CheckBox>(load, "checkPriIgn").Checked);
                Assert.True(C<CheckBox>(load, "checkChiper").Checked);
                Assert.True(C<RadioButton>(load, "radioHardOnly").Checked);
                Assert.Equal("one.hwp", C<TextBox>(load, "textHard1").Text);
                // Compress, never ticked, loads back unchecked.
                Assert.False(C<CheckBox>(load, "checkCompress").Checked);
            });
        }

        [Fact]
        public void EditRebuildsInPlaceKeepingTheDisguiseHeaderAndABackup()
        {
            string src = MakeTree("src");
            ArchiveSetting a = Setting(src);
            a.compress = a.usechiper = true;
            a.password = "pw5";
            // Multiples of 3 up to 189, so the header check can't match by chance.
            a.disHeader = Enumerable.Range(0, 64).Select(i => (byte)(i * 3)).ToArray();
            new Ui().Run(() => Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", a)));

            // The password unlocks the archive for editing; Yes answers the backup question, whose
            // text is the one message checked below.
            Ui ui = new Ui().Password("pw5").Message(DialogResult.Yes);
            ui.Run(() =>
            {
                FormCreate fc = Open(dir + "x.lfr");
                Assert.True(C<CheckBox>(fc, "checkCompress").Checked);
                Assert.True(C<CheckBox>(fc, "checkChiper").Checked);
                C<CheckBox>(fc, "checkCompress").Checked = false;
                C<CheckBox>(fc, "checkDisguise").Checked = true;
                Ui.Click(fc, "buttonOK");
                Assert.Equal(DialogResult.OK, fc.DialogResult);
            });
            Assert.Equal(Localize.LoadString("CreateBuckup"), ui.Messages.Single());
            // The backup sits beside the original, with 1 added to its name.
            Assert.True(File.Exists(dir + "x1.lfr"));
            // Ticking disguise on an archive that is already disguised keeps its stored header.
            Assert.Equal(a.disHeader, File.ReadAllBytes(dir + "x.lfr").Take(64).ToArray());

            ArchiveSetting r = new ArchiveSetting();
            // Each call asks for the password once, hence two answers.
            new Ui().Password("pw5").Password("pw5").Run(() =>
            {
                Assert.True(DealArchive.GetArchiveState(null, dir + "x.lfr", ref r));
                Assert.True(Expand(dir + "x.lfr", dir + "dst\\"));
            });
            // The rebuild applied the unticked compress option.
            Assert.False(r.compress);
            AssertSameTree(src, dir + "dst");

            // The target box naming the original folder, as its browse button gives it: the copy is rebuilt all the same.
            new Ui().Password("pw5").Message(DialogResult.No).Run(() =>
            {
                // No declines the backup this time; the target box then names the source file
                // rather than the folder.
                FormCreate fc = Open(dir + "x.lfr");
                C<TextBox>(fc, "textTargetPath").Text = src + "a.txt";
                Ui.Click(fc, "buttonOK");
                Assert.Equal(DialogResult.OK, fc.DialogResult);
            });
            new Ui().Password("pw5").Run(() => Assert.True(Expand(dir + "x.lfr", dir + "dst2\\")));
            AssertSameTree(src, dir + "dst2");
        }

        [Fact]
        public void HardwareLocksOpenOnlyWithTheirProfilesAndPassword()
        {
            // Needs three drives; each profile file holds one drive's device ID.
            Assert.True(Hardware.hardware.Count >= 3);
            for (int i = 0; i < 3; i++)
                Assert.True(DealArchive.SaveHardProfile(dir + "d" + i + ".hwp", Hardware.hardware[i].devID));
            string src = MakeTree("src");
            // Three locks: one profile in slot 1; two profiles with the later drive first in slots
            // 1 and 2; and a password plus a profile in slot 3.
            var locks = new[]
            {
                new { radio = "radioHardOnly", password = "", hard = new[] { dir + "d0.hwp", "", "" } },
                new { radio = "radioHardOnly", password = "", hard = new[] { dir + "d2.hwp", dir + "d0.hwp", "" } },
                new { radio = "radioBothLock", password = "pw9", hard = new[] { "", "", dir + "d1.hwp" } },
            };
            foreach (var l in locks)
            {
                // Names such as radioHardOnly1.lfr and radioHardOnly2.lfr keep the three archives
                // apart.
                string path = dir + l.radio + l.hard.Count(h => h != "") + ".lfr";
                new Ui().Save(path).Run(() =>
                {
                    FormCreate fc = Open();
                    C<TextBox>(fc, "textTargetPath").Text = src;
                    C<CheckBox>(fc, "checkFolder").Checked = true;
                    C<CheckBox>(fc, "checkSubFolder").Checked = true;
                    C<CheckBox>(fc, "checkChiper").Checked = true;
                    C<RadioButton>(fc, l.radio).Checked = true;
                    C<TextBox>(fc, "textPassword").Text = l.password;
                    for (int i = 0; i < 3; i++) C<TextBox>(fc, "textHard" + (i + 1)).Text = l.hard[i];
                    Ui.Click(fc, "buttonOK");
                    Assert.Equal(DialogResult.OK, fc.DialogResult);
                });
                Ui ui = new Ui();
                // Only the password lock gets a scripted password.
                if (l.password != "") ui.Password(l.password);
                ui.Run(() => Assert.True(Expand(path, dir + "dst-" + Path.GetFileName(path) + "\\")));
                // The prompt appears only when a password is part of the lock; hardware alone
                // opens without one.
                Assert.Equal(l.password != "", ui.Seen.Any(s => s.StartsWith("FormInput")));
                AssertSameTree(src, dir + "dst-" + Path.GetFileName(path));
            }

            // The profile file doesn't exist: the save dialog is answered, NoHardkey is reported
            // and nothing is written.
            Ui missing = new Ui().Save(dir + "none.lfr").Message(DialogResult.OK);
            missing.Run(() =>
            {
                FormCreate fc = Open();
                C<TextBox>(fc, "textTargetPath").Text = src;
                C<CheckBox>(fc, "checkChiper").Checked = true;
                C<RadioButton>(fc, "radioHardOnly").Checked = true;
                C<TextBox>(fc, "textHard1").Text = dir + "gone.hwp";
                Ui.Click(fc, "buttonOK");
            });
            Assert.Equal(Localize.LoadString("NoHardkey"), missing.Messages.Single());
            Assert.False(File.Exists(dir + "none.lfr"));
        }

        [Fact]
        public void MistakesAreReportedAndNothingIsCreated()
        {
            string src = MakeTree("src");
            Directory.CreateDirectory(dir + "art");
            // Ten bytes, shorter than the 64 needed for the header.
            File.WriteAllBytes(dir + "art/short.jpg", new byte[10]);
            // Two save dialogs and two messages: both OK clicks reach the save dialog before their
            // mistake is reported.
            Ui ui = new Ui().Save(dir + "a.lfr").Message(DialogResult.OK).Save(dir + "b.jpg").Message(DialogResult.OK);
            ui.Run(() =>
            {
                FormCreate fc = Open();
                C<TextBox>(fc, "textTargetPath").Text = src;
                C<CheckBox>(fc, "checkChiper").Checked = true;
                // Cipher on with an empty password box gives NoPassword.
                Ui.Click(fc, "buttonOK");

                C<CheckBox>(fc, "checkDisguise").Checked = true;
                C<TextBox>(fc, "textDisFile").Text = dir + "art/short.jpg";
                Ui.Click(fc, "buttonOK");
                // None keeps the form open after the refused OK.
                Assert.Equal(DialogResult.None, fc.DialogResult);

                TextBox pw = C<TextBox>(fc, "textPassword");
                pw.Text = "ab";
                pw.SelectionStart = 2;
                // Inserting '!' at the caret is refused: the text stays 'ab' and the tooltip is
                // titled InputError.
                pw.SelectedText = "!";
                Assert.Equal("ab", pw.Text);
                Assert.Equal(Localize.LoadString("InputError"), ((ToolTip)Ui.Field(fc, "toolTip")).ToolTipTitle);
            });
            Assert.Equal(Localize.LoadString("NoPassword"), ui.Messages[0]);
            Assert.EndsWith(Localize.LoadString("TooShortDisguiseFile"), ui.Messages[1]);
            // Neither chosen file was created.
            Assert.False(File.Exists(dir + "a.lfr") || File.Exists(dir + "b.jpg"));
        }
    }
}
