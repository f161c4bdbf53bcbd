/*
 * Collects the settings for building an archive from a file or folder (filters, compression,
 * header disguise, and a lock by password, hardware profile files or both) and then creates a new
 * archive or rebuilds an existing one. The constructor localizes the labels and runs the four
 * CheckedChanged handlers so that enabled states match the check states. If loadPath is set before
 * the form loads, Load reads that archive's setting and file list into tempAcs and tempFD and
 * fills the controls. OK builds an ArchiveSetting from the controls. For a rebuild it first
 * expands the old archive into a temp folder, optionally renames the old file as a backup, and
 * then calls DealArchive.CreateArchive.
 */
using System;
using System.Windows.Forms;
using System.Text;
using FileArchive;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace SelriNo
{
	public partial class FormCreate : Form
	{
		/// <summary>
		/// Extension for settings files. It is also the second entry of the save filter from
		/// GetFilter, which is why FilterIndex 2 in buttonOK_Click marks a settings save.
		/// </summary>
		public static readonly string lfrcfgext = ".lfrcfg";
		/// <summary>
		/// Setting read from the archive at loadpath during Load; it is filled only when loadpath
		/// is non-empty. buttonOK_Click reuses its disguise header and password and passes it to
		/// the expansion step.
		/// </summary>
		ArchiveSetting tempAcs;
		/// <summary>
		/// File list read together with tempAcs, handed to ExpandArchiveFromData on a rebuild.
		/// </summary>
		System.Collections.Generic.List<tagFileData> tempFD;
		/// <summary>
		/// Empty means create a new archive through a save dialog; non-empty means rebuild the
		/// archive at this path in place.
		/// </summary>
		string loadpath = "";
		public FormCreate()
		{
			InitializeComponent();
			Text				= Localize.LoadString("ConfigureFile");
			buttonLoad.Text		= Localize.LoadString("LoadSetting");
			buttonOK.Text		= Localize.LoadString("OK");
			buttonCancel.Text	= Localize.LoadString("Cancel");

			TabFile.Text			= Localize.LoadString("TabFile");
			labelTargetPath.Text	= Localize.LoadString("TargetPath");
			checkFolder.Text		= Localize.LoadString("IncludeFolder");
			checkSubFolder.Text		= Localize.LoadString("IncludeSubfolder");
			labelAdDef.Text			= Localize.LoadString("AddDefine");
			labelExDef.Text			= Localize.LoadString("ExcludeDefine");
			checkPriIgn.Text		= Localize.LoadString("PrioritizeIgnDef");

			checkCompress.Text		= Localize.LoadString("Compress");
			checkDisguise.Text		= Localize.LoadString("DisguiseHeader");
			labelDisguise.Text		= Localize.LoadString("OrgDisguiseFile");

			tabFileLock.Text		= Localize.LoadString("TabFileLock");
			checkChiper.Text		= Localize.LoadString("UseChiper");

			groupLockType.Text		= Localize.LoadString("LockRequire");
			radioPswdOnly.Text		= Localize.LoadString("InputPswd");
			radioHardOnly.Text		= Localize.LoadString("CeritifyHard");
			radioBothLock.Text		= Localize.LoadString("PassAndHard");

			labelPassword.Text		= Localize.LoadString("Password");
			buttonAuto.Text			= Localize.LoadString("Auto");

			labelHard1.Text			= string.Format(Localize.LoadString("DriveData"),"1");
			labelHard2.Text			= string.Format(Localize.LoadString("DriveData"),"2");
			labelHard3.Text			= string.Format(Localize.LoadString("DriveData"),"3");

			// None of these handlers read sender or e, so null is enough. With the designer
			// defaults they disable the sub-folder box (folder unchecked), the lock group (cipher
			// unchecked) and the hardware panel (password-only selected).
			checkFolder_CheckedChanged(null, null);
			checkChiper_CheckedChanged(null, null);
			radioPasswordType_CheckChanged(null, null);
			checkDisguise_CheckedChanged(null, null);
		}
		/// <summary>
		/// Copies settings from a chosen file into the controls only. This overload takes no file
		/// list and leaves tempAcs and loadpath unchanged, so rebuild mode is unaffected.
		/// </summary>
		void buttonLoad_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			// Gives "<name>(*.lfrcfg)|*.lfrcfg|", and the localized all-files filter is appended
			// after it.
			string filter = string.Format("{0}(*{1})|*{1}|", Localize.LoadString("lfrcfgName"),lfrcfgext);
			filter += Localize.LoadString("AllFileFilter");
			ofd.Filter = filter;
			ofd.CheckFileExists = true;
			if (ofd.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			ArchiveSetting tempArs = new ArchiveSetting();
			if (DealArchive.GetArchiveState(this,ofd.FileName,ref tempArs))
			{
				LoadSettingFromData(tempArs);
			}
		}
		/// <summary>
		/// Write-only; it must be set before the form's Load event runs for the form to open in
		/// rebuild mode.
		/// </summary>
		public string loadPath
		{
			set { loadpath = value; }
		}
		void FormCreate_Load(object sender, EventArgs e)
		{
			if(loadpath.Length > 0)
			{
				// If the archive cannot be read, the form closes with Cancel before it is shown,
				// and the caller sees a cancelled dialog.
				if (!DealArchive.GetArchiveState(this,loadpath,ref tempAcs,ref tempFD))
				{
					DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}
				LoadSettingFromData(tempAcs);
			}
		}
		public void LoadSettingFromData(ArchiveSetting asg)
		{
			// The path is rebuilt as folder + targetPath; for example, folder "C:\data\" and
			// targetPath "a.txt" give "C:\data\a.txt".
			textTargetPath.Text = "";
			if (asg.folder.Length > 0)
			{
				textTargetPath.Text = asg.folder;
			}
			textTargetPath.Text		+= asg.targetPath;
			checkFolder.Checked		= asg.incFolder;
			checkSubFolder.Checked	= asg.incSubFolder;
			textAdDef.Text			= asg.addFileDef;
			textIgDef.Text			= asg.ignoreFileDef;
			checkPriIgn.Checked		= asg.priIgnDef;
			checkCompress.Checked	= asg.compress;
			checkDisguise.Checked	= asg.disguise;
			textDisFile.Text		= asg.disPath;
			checkChiper.Checked		= asg.usechiper;
			// A pswdtype outside these three cases leaves the current radio selection unchanged.
			switch (asg.pswdtype)
			{
				case PasswordType.ONLY_PASSWORD:
					radioPswdOnly.Checked = true;
					break;
				case PasswordType.ONLY_HARDWARE:
					radioHardOnly.Checked = true;
					break;
				case PasswordType.BOTH:
					radioBothLock.Checked = true;
					break;
			}
			textHard1.Text 	= asg.hwprofile1;
			textHard2.Text 	= asg.hwprofile2;
			textHard3.Text 	= asg.hwprofile3;

			// Setting Checked to a value it already has raises no CheckedChanged event, so the
			// handlers are called here to make sure the enabled states follow the loaded values.
			checkFolder_CheckedChanged(null, null);
			checkChiper_CheckedChanged(null, null);
			radioPasswordType_CheckChanged(null, null);
			checkDisguise_CheckedChanged(null, null);
		}
		void buttonFile_Click(object sender, EventArgs e)
		{
			//フォルダー参照
			if ((Control.ModifierKeys & Keys.Control) != 0)
			{
				FolderBrowserDialog ofd = new FolderBrowserDialog();
				ofd.Description = Localize.LoadString("SelectTargetFolder");
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					textTargetPath.Text = ofd.SelectedPath;
					if(!textTargetPath.Text.EndsWith("\\"))
					{
						textTargetPath.Text += "\\";
					}
				}
			}
			//ファイル参照
			else
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.CheckFileExists = true;
                ofd.Filter = Localize.LoadString("AllFileFilter");
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					textTargetPath.Text = ofd.FileName;
				}
			}
		}
		void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Builds an 8-character password from 0-9 and a-z, so it passes the
		/// textPassword_TextChanged check.
		/// </summary>
		void buttonAuto_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			byte n;
			using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
			{
				byte[] buf = new byte[1];
				for (int i=0;i<8;i++)
				{
					do
					{
						rand.GetBytes(buf);
					}
					while (buf[0] >= 252);
					n = (byte)(buf[0] % 36);
					if (n < 10)
					{
						sb.Append((char)('0' + n));
					}
					else
					{
						sb.Append((char)('a' + (n-10)));
					}
				}
			}
			textPassword.Text = sb.ToString();
			DealArchive.ShowInfo("PasswordIs", textPassword.Text);
		}
		/// <summary>
		/// Builds the save filter: entry 1 is the archive type, entry 2 the settings file, and
		/// entry 3 all files.
		/// </summary>
		string GetFilter()
		{
			string filter, disName;
			RegistryKey sk;
			string ext;
			if (checkDisguise.Checked)
			{
				ext = Path.GetExtension(textDisFile.Text);
			}
			else
			{
				// Without disguise the extension is the target's extension plus "lfr": "a.txt"
				// gives ".txtlfr", and a name with no extension gives "" → "." → ".lfr".
				ext = Path.GetExtension(textTargetPath.Text);
				if (!ext.StartsWith("."))
				{
					ext += ".";
				}
				ext += "lfr";
			}
			// A registered extension's default value under HKEY_CLASSES_ROOT supplies the display
			// name. An unregistered extension falls back to the extension without its dot plus a
			// localized word.
			sk = Registry.ClassesRoot.OpenSubKey(ext);
			if (sk != null)
			{
				if (checkDisguise.Checked)
				{
					disName = string.Format("{0}[{1}]", (string)sk.GetValue(""), Localize.LoadString("Disguise"));
				}
				else
				{
					disName = (string)sk.GetValue("");
				}
				sk.Close();
			}
			else
			{
				disName = ext.Substring(1) + Localize.LoadString("File");
			}
			filter = string.Format("{0}(*{1})|*{1}|", disName, ext);
			disName = Localize.LoadString("lfrcfgName");
			filter += string.Format("{0}(*{1})|*{1}|", disName, lfrcfgext);
			filter += Localize.LoadString("AllFileFilter");
			return filter;
		}
		void buttonDisFile_Click(object sender, EventArgs e)
		{
			//ファイル参照
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.InitialDirectory = Environment.CurrentDirectory;
            ofd.Filter = Localize.LoadString("AllFileFilter");
			ofd.CheckFileExists = true;
			if (ofd.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			// The path is stored as returned by GetUnderPath; buttonOK_Click resolves it back with
			// DealArchive.GetFullPath before reading the header.
			textDisFile.Text = DealArchive.GetUnderPath(ofd.FileName);
		}
		/// <summary>
		/// Shared by the three hardware buttons. The sender's Name is matched against buttonHard1-3
		/// to choose the text box at the same index.
		/// </summary>
		void buttonProfile_Click(object sender, EventArgs e)
		{
			//ファイル参照
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.InitialDirectory = Environment.CurrentDirectory;
            ofd.Filter = Localize.LoadString("hwpFilter") + Localize.LoadString("AllFileFilter");
			ofd.CheckFileExists = true;
			if (ofd.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			Button[] bb = new Button[] { buttonHard1, buttonHard2, buttonHard3 };
			TextBox[] tb = new TextBox[] { textHard1, textHard2, textHard3 };
			for (int i=0;i<bb.Length;i++)
			{
				if (bb[i].Name == ((Button)sender).Name)
				{
					tb[i].Text = DealArchive.GetUnderPath(ofd.FileName);
					return;
				}
			}
		}
		void checkDisguise_CheckedChanged(object sender, EventArgs e)
		{
			// Disguise requires encryption, so the cipher box is forced on and locked. Checking it
			// runs checkChiper_CheckedChanged, which enables the lock group.
			if (checkDisguise.Checked)
			{
				checkChiper.Checked = true;
				checkChiper.Enabled = false;
			}
			else
			{
				checkChiper.Enabled = true;
			}
		}
		void textPassword_TextChanged(object sender, EventArgs e)
		{
			// Only the character just before the caret is checked, so each typed character is
			// checked as it arrives. For example, typing "ab!" puts the caret at 3, which checks
			// index 2 ('!') and removes it. Removing it changes Text and raises this handler
			// again. char.IsLetterOrDigit also accepts non-ASCII letters.
			int index = textPassword.SelectionStart;
			if (index == 0)
			{
				return;
			}
			index--;
			char ch = textPassword.Text[index];
			if (!char.IsLetterOrDigit(ch))
			{
				System.Media.SystemSounds.Exclamation.Play();
				toolTip.ToolTipTitle = Localize.LoadString("InputError");
				toolTip.Show(Localize.LoadString("OnlyLetterOrDigit"), textPassword, 5000); 
				textPassword.Text = textPassword.Text.Remove(index, 1);
			}
		}
		void checkChiper_CheckedChanged(object sender, EventArgs e)
		{
			// Turning the cipher off also clears disguise, keeping the rule that disguise implies
			// encryption. The lock conditions can be edited only while encryption is on.
			if (!checkChiper.Checked)
			{
				checkDisguise.Checked = false;
			}
			groupLockType.Enabled = checkChiper.Checked;
		}
		void checkFolder_CheckedChanged(object sender, EventArgs e)
		{
			checkSubFolder.Enabled = checkFolder.Checked;
		}
		/// <summary>
		/// Shared by all three radios. Password-only enables the password panel, hardware-only
		/// enables the hardware panel, and any other state enables both.
		/// </summary>
		void radioPasswordType_CheckChanged(object sender, EventArgs e)
		{
			bool p,h;
			if (radioPswdOnly.Checked)
			{
				p = true;
				h = false;
			}
			else if (radioHardOnly.Checked)
			{
				p = false;
				h = true;
			}
			else
			{
				p = true;
				h = true;
			}
			panelPswd.Enabled = p;
			panelHard.Enabled = h;
		}
		void textTargetPath_Leave(object sender, EventArgs e)
		{
			// An existing directory forces folder inclusion on and locks the box. Checking it runs
			// checkFolder_CheckedChanged, which enables the sub-folder box.
			if (Directory.Exists(textTargetPath.Text))
			{
				checkFolder.Checked = true;
				checkFolder.Enabled = false;
			}
			else
			{
				checkFolder.Enabled = true;
			}
		}
		void buttonOK_Click(object sender, EventArgs e)
		{
			ArchiveSetting acs = new ArchiveSetting();
			string lfrpath;
			// A rebuild writes back to loadpath with acs.setting left false, so it always produces
			// an archive. Its folder and targetPath are set later from the temp folder.
			if (loadpath.Length > 0)
			{
				lfrpath = loadpath;
			}
			//保存ダイアログ
			else
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = GetFilter();
				if (sfd.Filter == "")
				{
					sfd.Filter = "notitle";
				}
				sfd.FileName = Path.GetFileNameWithoutExtension(textTargetPath.Text);
				sfd.AddExtension = true;
				sfd.OverwritePrompt = true;
				if (sfd.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				lfrpath = sfd.FileName;
				// FilterIndex is 1-based; 2 is the settings entry from GetFilter.
				acs.setting = (sfd.FilterIndex == 2);
				// Splits the target into a folder with a trailing backslash and a name.
				// "C:\data\a.txt" gives "C:\data\" and "a.txt", while a folder path "C:\data\sub\"
				// gives "C:\data\sub\" and "".
				acs.folder = Path.GetDirectoryName(textTargetPath.Text);
				if (!acs.folder.EndsWith("\\"))
				{
					acs.folder += "\\";
				}
				acs.targetPath = Path.GetFileName(textTargetPath.Text);
			}
			if (acs.setting)
			{
				acs.targetPath = textTargetPath.Text;
			}
			acs.incFolder = checkFolder.Checked;			//フォルダを含める
			acs.incSubFolder = checkSubFolder.Checked;		//フォルダを再帰的に格納するフラグ
			acs.addFileDef = textAdDef.Text;				//追加定義
			acs.ignoreFileDef = textIgDef.Text;				//除外定義
			acs.priIgnDef = checkPriIgn.Checked;			//除外のほうを優先
			acs.compress = checkCompress.Checked;			//圧縮する
			acs.disguise = checkDisguise.Checked;			//偽装する
			acs.disPath = textDisFile.Text;					//偽装ファイルのパス
			// On a rebuild with disguise still on, no new disguise file and a stored header, the
			// old 64 header bytes are kept.
			if (loadpath.Length > 0 && tempAcs.disHeader != null && textDisFile.Text.Length == 0 && checkDisguise.Checked)
			{
				acs.disHeader = tempAcs.disHeader;
			}
			else
			{
				acs.disHeader = null;
				// The header is read only for real archives; a settings file keeps only disPath. A
				// disguise file shorter than 64 bytes is reported and OK stops, leaving the dialog
				// open.
				if (!acs.setting && acs.disguise)
				{
					string dispath = DealArchive.GetFullPath(acs.disPath);
					FileStream fs = null;
					try
					{
						fs = new FileStream(dispath, FileMode.Open, FileAccess.Read);
						acs.disHeader = new byte[64];
						int size = fs.Read(acs.disHeader, 0, 64);
						if (size < 64)
						{
							throw new Exception(Localize.LoadString("TooShortDisguiseFile"));
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(acs.disPath + "\r\n" + ex.Message, Localize.LoadString("Information"),
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					finally
					{
						if (fs != null)
						{
							fs.Close();
						}
					}
				}
			}
			// Unused credential fields stay empty strings rather than null.
			acs.password = acs.hwprofile1 = acs.hwprofile2 = acs.hwprofile3 = "";
			//伴隨データがある場合はこちらを優先
			if (loadpath.Length > 0 && tempAcs.password.Length > 0 && checkChiper.Checked 
				&& textPassword.Text.Length == 0
				&& textHard1.Text.Length == 0 && textHard2.Text.Length == 0 && textHard3.Text.Length == 0)
			{
				// Reached on a rebuild with encryption on, a stored password, and every password
				// and hardware box empty. The stored lock carries over unchanged.
				acs.usechiper = tempAcs.usechiper;
				acs.password = tempAcs.password;
				acs.pswdtype = tempAcs.pswdtype;
			}
			else
			{
				acs.usechiper = checkChiper.Checked;
				if (radioPswdOnly.Checked)
				{
					acs.pswdtype = PasswordType.ONLY_PASSWORD;
				}
				else if (radioHardOnly.Checked)
				{
					acs.pswdtype = PasswordType.ONLY_HARDWARE;
				}
				else
				{
					acs.pswdtype = PasswordType.BOTH;
				}
				if (acs.usechiper)
				{
					if (!acs.setting)
					{
						if (acs.pswdtype != PasswordType.ONLY_HARDWARE)
						{
							acs.password = textPassword.Text;
						}
						if (acs.pswdtype != PasswordType.ONLY_PASSWORD)
						{
							// The key is appended after a colon: password "abc" with key K gives
							// "abc:K", and hardware-only gives ":K".
							string hk = GetHardwareKey(new string[] { textHard1.Text, textHard2.Text, textHard3.Text });
							if (hk == null)
							{
								DealArchive.ShowInfo("NoHardkey");
								return;
							}
							acs.password += ":" + hk; 
						}
						// Only the password-only mode can reach this point with an empty value,
						// because the hardware modes always append ':'.
						if (acs.password == "")
						{
							DealArchive.ShowInfo("NoPassword");
							return;
						}
					}
					else
					{
						// A settings file keeps the profile paths rather than a derived key.
						acs.hwprofile1 = textHard1.Text;
						acs.hwprofile2 = textHard2.Text;
						acs.hwprofile3 = textHard3.Text;
					}
				}
			}
			acs.beforeCmd = "";
			acs.afterCmd = "";
			acs.notifyAccess = false;
			acs.notifyCreate = false;
			acs.notifyDelete = false;
			acs.manualFinish = false;

			if (loadpath.Length > 0)
			{
				bool backup = false;
				if (MessageBox.Show(Localize.LoadString("CreateBuckup"), Localize.LoadString("Confirm"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					backup = true;
				}
				ExpandData ed = new ExpandData();
				ed.ars = tempAcs;
				ed.createfolder = true;
				// DateTime.ToBinary gives a 64-bit number, so calls at different moments produce
				// different folder names.
				ed.destfolder = FileConfig.tempFolder + DateTime.Now.ToBinary().ToString() + "\\";
				Directory.CreateDirectory(ed.destfolder);
				ed.filedata = tempFD;
				ed.openpath = loadpath;
				if (!DealArchive.ExpandArchiveFromData(this, ed))
				{
					return;
				}
				acs.folder = ed.destfolder;
				// On a rebuild the new archive is built from the expanded copy, so the folder is
				// swapped for the temp folder and only the target's name is kept.
				acs.targetPath = Path.GetFileName(textTargetPath.Text);
				// The old file is renamed before CreateArchive writes to loadpath, so the backup
				// keeps the previous archive.
				if (backup)
				{
					//リネーム ファイル名例:XXXXXXXXXX(1-1000).lfr
					int cnt = 1;
					bool success = false;
					string folder = Path.GetDirectoryName(loadpath)+"\\";
					string file = Path.GetFileNameWithoutExtension(loadpath);
					string ext = Path.GetExtension(loadpath);
					// Tries name1, name2 and so on up to name1000, moving on only when an
					// IOException comes and the name is taken. Any other error is shown and sets cnt
					// past the limit to stop the loop.
					do
					{
						try
						{
							File.Move(loadpath, folder + file + cnt.ToString() + ext);
							success = true;
						}
						catch (IOException) when (File.Exists(folder + file + cnt.ToString() + ext))
						{
							++cnt;
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message, Localize.LoadString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							cnt = 9999;
						}
					}
					while (cnt <= 1000 && !success);
					// If no free name was found, the expanded copy is removed and the dialog stays
					// open.
					if (!success)
					{
						DealArchive.DeleteDirectory(acs.folder);
						return;
					}
				}
			}
			if (DealArchive.CreateArchive(this, lfrpath, acs))
			{
				// Only a rebuild made a temp folder, so only a rebuild deletes it. A failed
				// CreateArchive leaves the dialog open.
				if (loadpath.Length > 0)
				{
					DealArchive.DeleteDirectory(acs.folder);
				}
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		/// <summary>
		/// Expects three entries. Each existing file's entry is replaced by its loaded profile, and
		/// an empty profile gives null. Missing files keep their text, and if all three are missing
		/// the result is null. Sorting makes the key independent of box order. For example, profile
		/// X in box 2 with boxes 1 and 3 empty sorts to ["", "", X] and gives X. The array is
		/// changed in place.
		/// </summary>
		public static string GetHardwareKey(params string[] hwprof)
		{
			int cnt = 0;
			string absPathName = null;
			for (int i = 0; i < hwprof.Length; i++)
			{
				absPathName = DealArchive.GetFullPath(hwprof[i]);
				if (File.Exists(absPathName))
				{
					hwprof[i] = DealArchive.LoadHardProfile(absPathName);
					if (hwprof[i] == "")
					{
						return null;
					}
				}
				else
				{
					cnt++;
				}
			}
			if (cnt == 3)
			{
				return null;
			}
			Array.Sort(hwprof);
			return hwprof[0] + hwprof[1] + hwprof[2];
		}
		private void OnDragEnter(object s, DragEventArgs e)
		{
			// Any effect is accepted on entry, so the drop always reaches OnDragDrop.
			e.Effect = DragDropEffects.All;
		}
		/// <summary>
		/// Shared by the four path boxes. Only the first dropped path is used, and folders get a
		/// trailing backslash, the same as in buttonFile_Click.
		/// </summary>
		private void OnDragDrop(object s, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
				string absPath = data[0];
				if (Directory.Exists(absPath))
				{
					absPath += "\\";
				}
				((Control)s).Text = absPath;
			}
		}
		private void FormCreate_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 opens the topic for the selected tab: index 0 opens the first page and index 1
			// opens the second.
			string[] pages = {"cre_file.htm", "cre_lock.htm", "cre_watch.htm"};
			Help.ShowHelp(this, "manual.chm", HelpNavigator.Topic, "selrino\\" + pages[tabFileSetting.SelectedIndex]);
		}
	}
}
