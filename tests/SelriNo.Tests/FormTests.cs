/*
 * Drives FormMain on the shared UI thread that Ui runs, calling its protected handlers through
 * reflection in place of real input. The first test checks each button's localized caption and
 * status-strip hint, then checks that Exit disposes the window. The second test clicks the
 * file-association buttons and reads HKEY_CLASSES_ROOT directly. Message boxes are answered from
 * Ui's queue in the order they appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FileArchive;
using Microsoft.Win32;
using Xunit;

namespace SelriNo.Tests
{
    /// <summary>The windows: FormMain's buttons and the forms they open.</summary>
    public class FormTests : JobTest
    {
        /// <summary>
        /// Each name is a suffix shared by three lookups: "Exit" gives the field buttonExit, the
        /// caption key FMExit and the hint key BMExit.
        /// </summary>
        static readonly string[] buttons = { "CreateArc", "EditArc", "DevArc", "CreateChain", "DelChain", "Hardware", "Exit" };

        [Fact]
        public void MainWindowCaptionsItsButtonsAndShowsTheirHintsThenExits()
        {
            new Ui().Run(() =>
            {
                FormMain fm = new FormMain();
                fm.Show();
                ToolStripStatusLabel status = (ToolStripStatusLabel)Ui.Field(fm, "toolStripStatusLabel");
                foreach (string name in buttons)
                {
                    Button b = Ui.Control<Button>(fm, "button" + name);
                    Assert.Equal(Localize.LoadString("FM" + name), b.Text);
                    // Fails if the caption shows the bare key text instead of a translated string.
                    Assert.NotEqual("FM" + name, b.Text);
                    // OnMouseEnter is protected and there is no real pointer, so Ui.Call invokes
                    // it by reflection to raise the hint.
                    Ui.Call(b, "OnMouseEnter", EventArgs.Empty);
                    Assert.Equal(Localize.LoadString("BM" + name), status.Text);
                    Ui.Call(b, "OnMouseLeave", EventArgs.Empty);
                    // Leaving the button must empty the status label, or the next button's hint
                    // check would read stale text.
                    Assert.Equal("", status.Text);
                }
                Ui.Click(fm, "buttonExit");
                Assert.True(fm.IsDisposed);
            });
        }

        [Fact]
        public void CreateChainRegistersBothTypesAndDelChainRemovesThemTwice()
        {
            // Queues three Yes answers, one for each message box expected over the create and the
            // two deletes.
            Ui ui = new Ui().Message(DialogResult.Yes).Message(DialogResult.Yes).Message(DialogResult.Yes);
            ui.Run(() =>
            {
                FormMain fm = new FormMain();
                fm.Show();
                Ui.Click(fm, "buttonCreateChain");
                Assert.Equal("SelriNo", Registry.ClassesRoot.OpenSubKey(".lfr").GetValue(""));
                Assert.Equal("SelriNoConfig", Registry.ClassesRoot.OpenSubKey(".lfrcfg").GetValue(""));
                foreach (string type in new[] { "SelriNo", "SelriNoConfig" })
                {
                    // The open command quotes both the executable path and %1, so paths with
                    // spaces reach the program as one argument each.
                    Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", Registry.ClassesRoot.OpenSubKey(type + "\\shell\\open\\command").GetValue(""));
                    Assert.EndsWith("fileicon.ico", (string)Registry.ClassesRoot.OpenSubKey(type + "\\DefaultIcon").GetValue(""));
                }
                Ui.Click(fm, "buttonDelChain");
                // A second DelChain runs against keys that are already gone; it must not throw,
                // and all four keys must stay absent.
                Ui.Click(fm, "buttonDelChain");
                foreach (string key in new[] { ".lfr", ".lfrcfg", "SelriNo", "SelriNoConfig" })
                    Assert.Null(Registry.ClassesRoot.OpenSubKey(key));
                fm.Close();
            });
            // Messages records each message box's text once, so this checks that exactly three
            // boxes appeared.
            Assert.Equal(3, ui.Messages.Count);
        }
    }
}
