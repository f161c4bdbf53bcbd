/*
 * Exercises FormEditFile, FormHardware and each window's help handler on the UI thread, invoking
 * private event handlers by reflection in place of mouse and key input. The tests check the
 * archive listing and its sort order, the files each extract writes to disk, the hardware profile
 * file, and that every help topic path occurs in manual.chm.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FileArchive;
using Xunit;

namespace SelriNo.Tests
{
    /// <summary>FormEditFile, FormHardware and the help topics.</summary>
    public class ViewTests : JobTest
    {
        static string[] Names(ListView lv) { return lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        /// <summary>
        /// Sets the selection exactly, so items not named are deselected.
        /// </summary>
        static void Select(ListView lv, params string[] names)
        {
            foreach (ListViewItem i in lv.Items) i.Selected = names.Contains(i.Text);
        }

        [Fact]
        public void ViewerShowsTheTreeSortsAndExtractsSelectionsThenAll()
        {
            string src = MakeTree("src");
            new Ui().Run(() => Assert.True(DealArchive.CreateArchive(null, dir + "x.lfr", Setting(src))));
            Directory.CreateDirectory(dir + "one");
            new Ui().Run(() =>
            {
                FormEditFile fe = new FormEditFile(dir + "x.lfr");
                fe.Show();
                ListView lv = C<ListView>(fe, "listFiles");
                // Folders are listed with a leading ">"; the order is not asserted, so names are
                // sorted ordinally, where '>' comes before 'a'.
                Assert.Equal(new[] { ">sub", "a.txt" }, Names(lv).OrderBy(n => n, StringComparer.Ordinal));
                ListViewItem a = lv.Items.Cast<ListViewItem>().Single(i => i.Text == "a.txt");
                // Column 1 is the size: "alpha" is 5 bytes.
                Assert.Equal("5", a.SubItems[1].Text);
                // Column 3 holds five flags, each shown as O or -.
                Assert.Matches("^[O-]{5}$", a.SubItems[3].Text);
                // Column 5 is the write time MakeTree set on a.txt, shown as yyyy/MM/dd HH:mm:ss.
                Assert.Equal("2001/02/03 04:05:06", a.SubItems[5].Text);

                Select(lv, ">sub");
                // A double-click with >sub selected enters that folder, and ".." is listed first.
                Ui.Call(fe, "listFiles_MouseDoubleClick", lv, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                // A click on the size column sorts: ">deep" comes before b.txt (9 bytes), and a
                // second click reverses the order while ".." stays on top.
                Ui.Call(fe, "listFiles_ColumnClick", lv, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "..", ">deep", "b.txt" }, Names(lv));
                Ui.Call(fe, "listFiles_ColumnClick", lv, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "..", "b.txt", ">deep" }, Names(lv));

                // With checkFolder off, the selection is written directly into one: b.txt and deep
                // end up at its top level.
                C<CheckBox>(fe, "checkFolder").Checked = false;
                C<TextBox>(fe, "textFolder").Text = dir + "one";
                Select(lv, "b.txt", ">deep");
                Ui.Click(fe, "buttonExpand");
                // With checkFolder on, the archive path is kept, so b.txt lands in two/sub.
                C<CheckBox>(fe, "checkFolder").Checked = true;
                C<TextBox>(fe, "textFolder").Text = dir + "two";
                // Enter in the list extracts the same selection, b.txt and >deep, as the button
                // did.
                Ui.Call(fe, "listFiles_KeyPress", lv, new KeyPressEventArgs('\r'));

                Select(lv, "..");
                // Double-clicking ".." returns to the archive's root listing.
                Ui.Call(fe, "listFiles_MouseDoubleClick", lv, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Contains("a.txt", Names(lv));
                C<TextBox>(fe, "textFolder").Text = dir + "all";
                // Expand all ignores the selection and writes the whole tree, which AssertSameTree
                // checks against src.
                Ui.Click(fe, "buttonExpandAll");
                fe.Close();
            });
            Assert.Equal(new[] { "b.txt", "deep" }, Directory.GetFileSystemEntries(dir + "one").Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(Directory.Exists(dir + "one/deep"));
            Assert.Equal("beta beta", File.ReadAllText(dir + "two/sub/b.txt"));
            // Only the selection was written to two, so a.txt from the root is absent.
            Assert.False(File.Exists(dir + "two/a.txt"));
            AssertSameTree(src, dir + "all");
        }

        [Fact]
        public void ViewerRefusesASettingFile()
        {
            // A setting file with an empty folder; the viewer must reject it.
            ArchiveSetting a = Setting("");
            a.setting = true;
            Ui ui = new Ui().Message(DialogResult.OK);
            ui.Run(() =>
            {
                Assert.True(DealArchive.CreateArchive(null, dir + "s.lfrcfg", a));
                FormEditFile fe = new FormEditFile(dir + "s.lfrcfg");
                fe.Show();
                // Showing the form reports the error and disposes it at once.
                Assert.True(fe.IsDisposed);
            });
            Assert.Equal(Localize.LoadString("NoShowFile"), ui.Messages.Single());
        }

        [Fact]
        public void HardwareListsTheDrivesAndSavesTheChosenProfile()
        {
            new Ui().Save(dir + "drive.hwp").Run(() =>
            {
                FormHardware fh = new FormHardware();
                fh.Show();
                ComboBox cb = C<ComboBox>(fh, "comboHard");
                Assert.Equal(Hardware.hardware.Select(h => h.name), cb.Items.Cast<string>());
                // Index 1 requires at least two drives in Hardware.hardware.
                cb.SelectedIndex = 1;
                Ui.Click(fh, "buttonSave");
                Assert.Equal(DialogResult.OK, fh.DialogResult);
            });
            // The saved file must hold the devID of the chosen entry.
            Assert.Equal(Hardware.hardware[1].devID, DealArchive.LoadHardProfile(dir + "drive.hwp"));
        }

        [Fact]
        public void HelpTopicsOfEveryWindowAreInManualChm()
        {
            // The chm bytes are read as ASCII so that the topic paths can be searched as plain
            // text.
            string chm = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "manual.chm")));
            foreach (string topic in new[] { "main", "cre_file", "cre_lock", "view", "hardware" })
                Assert.Contains("/selrino/" + topic + ".htm", chm);
            new Ui().Run(() =>
            {
                HelpEventArgs f1 = new HelpEventArgs(System.Drawing.Point.Empty);
                // Each handler is called with a null sender; the test passes only if none of them
                // throws.
                Ui.Call(new FormMain(), "FormMain_HelpRequested", null, f1);
                FormCreate fc = new FormCreate();
                Ui.Call(fc, "FormCreate_HelpRequested", null, f1);
                // FormCreate is asked again with its second tab in front, so its handler runs for
                // both tab states.
                C<TabControl>(fc, "tabFileSetting").SelectedIndex = 1;
                Ui.Call(fc, "FormCreate_HelpRequested", null, f1);
                Ui.Call(new FormEditFile(dir + "x.lfr"), "FormEditFile_HelpRequested", null, f1);
                Ui.Call(new FormHardware(), "FormHardware_HelpRequested", null, f1);
            });
        }
    }
}
