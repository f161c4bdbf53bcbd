/*
 * Entry point that loads the language file, verifies and starts the info tool, then either shows
 * the main window or, with exactly one argument, works without it. A configuration file builds the
 * archive it describes, a folder is archived whole, and an .lfr file is expanded; any other single
 * argument, or more than one argument, does nothing. Holding Ctrl on these paths skips the save
 * and folder dialogs and writes beside the source, asking only before overwriting.
 */
using FileArchive;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SelriNo
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Localize.Create("SelriNo.lng");
            // Launch can end the process, so it runs before any window or argument handling.
            BrameRel.RENVIZAInfo.Launch();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                if (args.Length == 1) //フォルダから書庫、書庫からフォルダの処理。
                {
                    string path = args[0];
                    if (path.EndsWith(FormCreate.lfrcfgext) && File.Exists(path))
                    {
                        ArchiveFileFromConfig(path);
                    }
                    else if (Directory.Exists(path))
                    {
                        if (!path.EndsWith("\\")) path += "\\";
                        ArchiveFileFromFolder(path);
                    }
                    else if (File.Exists(path) && Path.GetExtension(path) == FormMain.lfext)
                    {
                        ExpandFileToDirectory(path);
                    }
                }
            }
            else
            {
                Application.Run(new FormMain());
            }
        }

        /// <summary>
        /// 書庫をDataから解凍する。
        /// </summary>
        private static void ExpandFileToDirectory(string path)
        {
            string folder = Path.GetDirectoryName(path) + "\\";
            // Without Ctrl the user picks the target folder, starting at the archive's own folder;
            // with Ctrl the archive's folder is used directly.
            if ((Control.ModifierKeys & Keys.Control) == 0)
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = Localize.LoadString("SelectFolder");
                folderBrowserDialog.SelectedPath = folder;
                if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel) { return; }
                folder = folderBrowserDialog.SelectedPath;
                if (!folder.EndsWith("\\")) folder += "\\";
                //フォルダ選択ダイアログ
            }
            ExpandData expanddata = new ExpandData();
            expanddata.filedata = new List<tagFileData>();
            // The archive's state and file list are read into expanddata before the expansion that
            // uses them.
            DealArchive.GetArchiveState(null, path, ref expanddata.ars, ref expanddata.filedata);

            expanddata.createfolder = true;
            expanddata.destfolder = folder;
            expanddata.openpath = path;
            DealArchive.ExpandArchiveFromData(null, expanddata);
        }


        /// <summary>
        /// 書庫ファイルをFormCreate非表示で作成。
        /// </summary>
        private static void ArchiveFileFromConfig(string path)
        {
            ArchiveSetting arc = new ArchiveSetting();
            DealArchive.GetArchiveState(null, path, ref arc);
            string targetPath = arc.targetPath;
            // The stored target path is split so targetPath keeps only the file name and folder
            // keeps its directory with a trailing backslash; for example, "C:\w\doc.txt" gives
            // "doc.txt" and "C:\w\".
            arc.targetPath = Path.GetFileName(targetPath);
            arc.folder = Path.GetDirectoryName(targetPath) + "\\";
            arc.setting = false;

            string path2 = GetSavePathFromSetting(path, arc);
            if (path2 != "")
            {
                if (arc.usechiper)
                {
                    // The password is rebuilt from user input and the hardware key, so any value
                    // read from the configuration is dropped.
                    arc.password = "";
                    if (arc.pswdtype != PasswordType.ONLY_HARDWARE)
                    {
                        FormInput input = new FormInput(false);
                        // Cancel in the password prompt abandons the archive.
                        if (input.ShowInputForm(null) == DialogResult.Cancel)
                            return;
                        arc.password = input.password1;
                    }

                    // Every type except ONLY_PASSWORD appends the hardware key after a colon. For example,
                    // password "abc" with key K gives "abc:K", and hardware-only gives ":K".
                    if (arc.pswdtype != PasswordType.ONLY_PASSWORD)
                    {
                        string hdc = FormCreate.GetHardwareKey(arc.hwprofile1, arc.hwprofile2, arc.hwprofile3);
                        // Without a hardware key an info message is shown and nothing is created.
                        if (hdc == null) { DealArchive.ShowInfo("NoHardkey"); return; }
                        arc.password += ":" + hdc;
                    }
                }
                DealArchive.CreateArchive(null, path2, arc);
            }
        }


        /// <summary>
        /// Works out the output path, or returns an empty string when the user cancels or declines
        /// to overwrite.
        /// </summary>
        private static string GetSavePathFromSetting(string originpath, ArchiveSetting arc)
        {
            //元のファイル名から保存ファイル名を取得
            string path2;
            string ext;
            // A disguised archive takes the extension of disPath; otherwise "lfr" is appended to
            // the target's own extension, so "doc.txt" gives ".txtlfr" and a target without
            // extension gives ".lfr".
            if (arc.disguise)
                ext = Path.GetExtension(arc.disPath);
            else
            {
                ext = Path.GetExtension(arc.targetPath);
                if (!ext.StartsWith(".")) ext += ".";
                ext += "lfr";
            }

            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                // With Ctrl the file goes beside the configuration file, named after the target
                // without its extension.
                path2 = Path.GetDirectoryName(originpath) + "\\" + Path.GetFileNameWithoutExtension(arc.targetPath) + ext;
                if (!AllowOverWrite(path2)) { return ""; }
            }
            else
            {
                // The filter description comes from the extension key's default value, marked as
                // disguised when needed; an unregistered extension falls back to its name without
                // the dot plus a localized word.
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext);
                string description;
                if (rk != null)
                {
                    if (arc.disguise)
                        description = string.Format("{0}[{1}]", (string)rk.GetValue(""), Localize.LoadString("Disguise"));
                    else
                        description = (string)rk.GetValue("");
                    rk.Close();
                }
                else
                    description = ext.Substring(1) + Localize.LoadString("File");

                SaveFileDialog sv = new SaveFileDialog();
                sv.OverwritePrompt = true;
                // The first filter entry shows only files with the computed extension, followed by
                // the localized all-files entries.
                sv.Filter = string.Format("{0}(*{1})|*{1}|", description, ext) + Localize.LoadString("AllFileFilter");
                sv.InitialDirectory = Path.GetDirectoryName(originpath);
                if (sv.ShowDialog() == DialogResult.Cancel) { path2 = ""; } else { path2 = sv.FileName; }
            }
            return path2;
        }

        /// <summary>
        /// 書庫ファイルをFormCreate非表示で作成。
        /// </summary>
        private static void ArchiveFileFromFolder(string folder)
        {
            // Folder archives use fixed defaults: compression on, folder and subfolders included,
            // and empty strings for every path, command, rule and password field.
            ArchiveSetting arc = new ArchiveSetting();
            arc.addFileDef = "";
            arc.afterCmd = "";
            arc.beforeCmd = "";
            arc.compress = true;
            arc.disPath = "";
            arc.folder = folder;
            arc.hwprofile1 = arc.hwprofile2 = arc.hwprofile3 = "";
            arc.ignoreFileDef = "";
            arc.incFolder = true;
            arc.incSubFolder = true;
            arc.targetPath = "";
            arc.password = "";
            //元のファイル名から保存ファイル名を取得
            string path;
            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                // The archive goes beside the folder and is named after it. For example,
                // "C:\data\" gives "C:\data.lfr".
                path = folder.TrimEnd('\\') + ".lfr";
                if (!AllowOverWrite(path)) { return; }
            }
            else
            {
                SaveFileDialog sv = new SaveFileDialog();
                sv.OverwritePrompt = true;
                sv.Filter = string.Format("{0}(*.lfr)|*.lfr|", Localize.LoadString("SoftwareTitle")) + Localize.LoadString("AllFileFilter");
                sv.InitialDirectory = folder;
                if (sv.ShowDialog() == DialogResult.Cancel) { path = ""; } else { path = sv.FileName; }
            }
            // An empty path means the dialog was cancelled or overwriting was refused, so nothing
            // is created.
            if (path.Length > 0) DealArchive.CreateArchive(null, path, arc);
        }


        /// <summary>
        /// Returns true when the file does not exist or the user answers Yes to overwriting it.
        /// </summary>
        private static bool AllowOverWrite(string path)
        {
            if (File.Exists(path))
            {
                if (MessageBox.Show(path + "\r\n" + Localize.LoadString("OverWrite"), Localize.LoadString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
