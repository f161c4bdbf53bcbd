/*
 * Main window that makes each button open another dialog or change the registry, and shows that
 * button's hint in the status bar while the mouse is over it. The constructor localizes every
 * control whose name starts with "button", storing the caption in Text and the hint in Tag; the
 * mouse handlers read the hint back from Tag. The association buttons write or remove two
 * extensions and their file types under HKEY_CLASSES_ROOT, then notify the shell.
 */
using System;
using System.Windows.Forms;
using FileArchive;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using SelriNo.Properties;

namespace SelriNo
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            this.Text = Localize.LoadString("SoftwareTitle");
            foreach (Control c in this.Controls)
            {
                if (c.Name.StartsWith("button"))
                {
                    // Substring(6) drops the six letters of "button"; for buttonExit the suffix is
                    // "Exit", so the caption comes from key "FMExit" and the hint from "BMExit".
                    string nameheader = c.Name.Substring(6);
                    c.Text = Localize.LoadString("FM" + nameheader);
                    c.Tag = Localize.LoadString("BM" + nameheader);
                }
            }
            // Only these seven buttons get hover handlers; the status label itself is wired to
            // OnMouseLeave by the designer.
            Button[] uibuttons = {
                                     buttonCreateArc,buttonEditArc,buttonDevArc,buttonCreateChain,
                                     buttonDelChain,buttonHardware,buttonExit
                                 };
            foreach (Button b in uibuttons)
            {
                b.MouseEnter += new EventHandler(OnMouseEnter);
                b.MouseLeave += new EventHandler(OnMouseLeave);
            }
            toolStripStatusLabel.Text = "";
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            toolStripStatusLabel.IsLink = false;
            // Tag holds the hint string set in the constructor, so the cast assumes the sender is
            // one of those buttons.
            toolStripStatusLabel.Text = (string)b.Tag;
        }
        private void OnMouseLeave(object sender, EventArgs e)
        {
            toolStripStatusLabel.IsLink = false;
            toolStripStatusLabel.Text = "";
        }

        public string arg;

        private void buttonCreateArc_Click(object sender, EventArgs e)
        {
            FormCreate fc = new FormCreate();
            fc.ShowDialog();
            fc.Dispose();
        }

        private void buttonEditArc_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = Localize.LoadString("AllFileFilter");
            openfile.CheckFileExists = true;
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                FormCreate atc = new FormCreate();
                atc.loadPath = openfile.FileName;
                atc.ShowDialog();
                atc.Dispose();
            }
            openfile.Dispose();
        }

        private void buttonDevArc_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Title = Localize.LoadString("SelectDevFile");
            openfile.Filter = Localize.LoadString("AllFileFilter");
            openfile.CheckFileExists = true;
            // Cancel disposes the dialog and returns; any other result opens the chosen file in
            // FormEditFile.
            if (openfile.ShowDialog() == DialogResult.Cancel) { openfile.Dispose(); return; }
            FormEditFile fed = new FormEditFile(openfile.FileName);
            openfile.Dispose();
            fed.ShowDialog();
            fed.Dispose();
        }

        private static readonly string lffiletype = "SelriNo";
        private static readonly string lfcfgtype = "SelriNoConfig";
        public static readonly string lfext = ".lfr";

        /// <summary>
        /// Writes one association: the extension key names the file type, and the file type key
        /// gets a description, "Open" as the default verb, an open command running this executable,
        /// and fileicon.ico from the executable's folder as icon.
        /// </summary>
        private void ConnectExtension(string ext, string filetype, string desc)
        {
            //.lfr 拡張子
            RegistryKey rk = Registry.ClassesRoot.CreateSubKey(ext);
            rk.SetValue("", filetype);
            rk.Close();

            //SelriNo ファイルタイプ
            rk = Registry.ClassesRoot.CreateSubKey(filetype);
            rk.SetValue("", desc);
            rk.Close();
            rk = Registry.ClassesRoot.CreateSubKey(filetype + "\\shell");
            rk.SetValue("", "Open");
            rk.Close();

            //コマンド
            string cmd = "\"" + Application.ExecutablePath + "\" \"%1\"";
            // The shell replaces %1 with the opened file's path; the quotes keep paths with spaces
            // as one argument.
            rk = Registry.ClassesRoot.CreateSubKey(filetype + "\\shell\\open\\command");
            rk.SetValue("", cmd);
            rk.Close();

            //アイコン
            string icon = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "fileicon.ico";
            rk = Registry.ClassesRoot.CreateSubKey(filetype + "\\DefaultIcon");
            rk.SetValue("", icon);
            rk.Close();
        }

        private void buttonCreateChain_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Localize.LoadString("CreateChain"), Localize.LoadString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // Both the archive extension and the configuration extension are registered, each with
            // its own file type.
            ConnectExtension(lfext, lffiletype, Localize.LoadString("FileDesc"));
            ConnectExtension(FormCreate.lfrcfgext, lfcfgtype, Localize.LoadString("SoftDesc"));

            // 0x08000000 is the association-changed event, which makes the shell reload
            // associations and icons.
            SHChangeNotify(0x08000000, 0, IntPtr.Zero, IntPtr.Zero);
        }

        [DllImport("shell32.dll")]
        static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        private void buttonDelChain_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Localize.LoadString("DelAllExtension"), Localize.LoadString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            RegistryKey rk = Registry.ClassesRoot;
            // With false, a missing key causes no error, so removing twice is harmless.
            rk.DeleteSubKey(lfext, false);
            // DeleteSubKeyTree also removes the file type's shell and icon subkeys, while the
            // extension keys are deleted as single keys.
            rk.DeleteSubKeyTree(lffiletype, false);
            rk.DeleteSubKey(FormCreate.lfrcfgext, false);
            rk.DeleteSubKeyTree(lfcfgtype, false);
            rk.Close();

            SHChangeNotify(0x08000000, 0, IntPtr.Zero, IntPtr.Zero);
        }

        private void FormMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the main window's topic inside manual.chm.
            Help.ShowHelp(this, "manual.chm", HelpNavigator.Topic,"selrino\\main.htm");
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonHardware_Click(object sender, EventArgs e)
        {
            FormHardware fh = new FormHardware();
            fh.ShowDialog();
            fh.Dispose();
        }
    }
}
