/*
 * Runs archive work on a worker thread behind a small progress dialog: building an archive,
 * reading an existing archive's settings and entry list, or expanding chosen entries of an
 * archive. FormArchive_Shown picks the job from exdata.openpath and bCreate. The worker reaches
 * the controls only by calling Invoke with the delegate types below. It reports its end by setting
 * state, which TimerEvent polls to close the form with OK or Cancel. An archive holds an optional
 * 64-byte leading header and each file as length-prefixed chunks ending in a zero length. After
 * these come a password-type byte, a ushort-sized settings block, a plain entry count, the entry
 * list, and last an int giving the size of that tail; CreateThread writes this layout and
 * ExpandThread reads it back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Management;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace FileArchive {
	public class FormArchive : Form {
		/// <summary>
		/// ready is only the initial value. Each worker sets busy at its start and turns busy into
		/// finished in its finally block, so a canceled set during the work by the button, a dialog
		/// answer or an error stays.
		/// </summary>
		private enum ThreadState { ready, busy, canceled, finished  };
		// プログレスバーの最大値（１つのファイルの処理）
		private delegate void DG_SetRange( int mx );
		// プログレスバーを１つ進める（全体の処理）
		private delegate void DG_IncPosition();
		// プログレスバーの位置
		private delegate void DG_SetPosition( int pos );
		// ラベルテキストを変える
		private delegate void DG_SetLabelString( string s );
		// メッセージボックス
		private delegate DialogResult DG_MessageBox(string msg,string ttl,MessageBoxButtons btn, MessageBoxIcon ico );
		// 入力ボックス
		private delegate DialogResult DG_InputBox(out string p1,out string p2);
		//上書きするかどうか
		private delegate OverWriteState DG_OverWrite(string filename,string fullpath );
		/// <summary>
		/// WriteFile reads source files in pieces of this size. ReadFile accepts a stored chunk of
		/// up to twice this size, because a compressed or encrypted piece can come out larger than
		/// its input, and buf is sized to match.
		/// </summary>
		public const int MegaByte = 1024 * 1024;

		/// <summary>
		/// true runs CreateThread and false runs ExpandThread, but a non-empty exdata.openpath
		/// takes precedence over both and runs the multi-entry expansion.
		/// </summary>
		public bool bCreate;		// 作るのか？　解凍のか？
		public string path;		// アーカイブ名（書き出し先）
		/// <summary>
		/// GetExpandPath joins this directly to entry names with no separator between them, so
		/// entries resolve inside it only when it ends with a separator or is empty (meaning the
		/// current directory).
		/// </summary>
		public string exfolder;	// 解凍先（解凍の時のみ）
		public ExpandData exdata;		//複数アーカイブの解凍
		public ArchiveSetting a;		// 作成ファイル
		/// <summary>
		/// ExpandThread returns right after the settings block when settingOnly is set and
		/// filedataOnly is not; with filedataOnly it goes on to read the entry list.
		/// </summary>
		public bool settingOnly;		//設定だけ調べる
		public bool filedataOnly;		//設定とファイルリストだけ調べる
		/// <summary>
		/// Filled by LoadFileDataList when reading and by CreateThread when writing; folder entries
		/// carry a leading '&gt;' and position 0.
		/// </summary>
		public List<tagFileData> filedata;
		/// <summary>
		/// Shared work buffer for chunk data in both directions, used only by the one worker
		/// thread.
		/// </summary>
		byte[] buf;


		private Thread thread;			// アーカイブ処理スレッド
		private System.Windows.Forms.Timer timer;				// スレッド状態を調べるタイマー
		private ThreadState state;
		/// <summary>
		/// Set by a Yes-to-all answer in ReadFile; MultiFileExpandThread clears it at the start of
		/// each run.
		/// </summary>
		private bool bAllYes;			//上書きされた時に自動的にYes
		private System.ComponentModel.IContainer components;
		private Label labelState;
		private ProgressBar progressBar_all;
		private ProgressBar progressBar_file;
		private Button buttonCancel;

		DialogResult ShowMessageBox( string msg,string ttl,MessageBoxButtons btn, MessageBoxIcon ico ) {
			return MessageBox.Show( this, msg, ttl, btn, ico );
		}
		/// <summary>
		/// Shows the password dialog modally on the UI thread. On any result other than OK both
		/// passwords come back empty, and the caller checks the returned result for Cancel.
		/// </summary>
		DialogResult InputBox( out string p1, out string p2 ) {
			FormInput f = new FormInput( a.rearchive );
			if ( f.ShowInputForm( this ) == DialogResult.OK ) {
				p1 = f.password1;
				p2 = f.password2;
			}
			else {
				p1 = "";
				p2 = "";
			}
			return f.DialogResult;
		}
		void SetLabelString( string s ) {
			labelState.Text = s;
		}
		/// <summary>
		/// The ProgressBar throws ArgumentOutOfRangeException if Value would pass Maximum, so
		/// SetAllRange with the entry or file count must run first.
		/// </summary>
		void IncAllPosition() {
			progressBar_all.Value += 1;
		}
		void SetFilePosition( int pos ) {
			progressBar_file.Value = pos;
		}
		void SetAllRange( int mx ) {
			progressBar_all.Minimum = 0;
			progressBar_all.Maximum = mx;
			progressBar_all.Value = 0;
		}
		void SetFileRange( int mx ) {
			progressBar_file.Minimum = 0;
			progressBar_file.Maximum = mx;
			progressBar_file.Value = 0;
		}
		/// <summary>
		/// Shown modally. ReadFile treats No as skip, Cancel as stop, YesAll as yes for every later
		/// file, and any other answer as overwrite.
		/// </summary>
		OverWriteState OverWrite( string filename, string fullpath ) {
			FormOverWrite f = new FormOverWrite( filename, fullpath );
			f.ShowDialog();
			return f.OverWrite;
		}
		
		public FormArchive() {
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
			buttonCancel.Text = SelriNo.Localize.LoadString( "Cancel" );

			// An empty openpath tells FormArchive_Shown not to run the multi-entry expansion; a
			// caller sets exdata after construction to request it.
			exdata.openpath = "";
			settingOnly = filedataOnly = false;

			buf = new byte[MegaByte * 2];

			if ( this.Parent == null ) {
				this.StartPosition = FormStartPosition.CenterScreen;
			}
		}

		/// <summary>
		/// Only flags the cancel; TimerEvent sees it within one tick and aborts the worker. Workers
		/// check the same flag, so the error raised by that abort shows no message.
		/// </summary>
		private void buttonCancel_Click( object sender, System.EventArgs e ) {
			state = ThreadState.canceled;
		}
		/// <summary>
		/// Polled every 100 ms on the UI thread. The worker only sets state, and this stops the timer
		/// and closes the form; a cancel aborts the worker thread.
		/// </summary>
		private void TimerEvent( object sender, EventArgs e ) {
			if ( state == ThreadState.finished ) {
				timer.Stop();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else if ( state == ThreadState.canceled ) {
				timer.Stop();
				thread.Abort();
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		/// <summary>
		/// Raised by Shown: under Mono, Load comes before the form records its thread, so the worker's
		/// Invoke would run on the worker itself.
		/// </summary>
		private void FormArchive_Shown( object sender,EventArgs e ) {
			if ( exdata.openpath != "" ) {
				Text = SelriNo.Localize.LoadString( "ExpandArchive" );
				thread = new Thread( new ParameterizedThreadStart( MultiFileExpandThread ) );
				thread.Start( exdata );
			}
			else if ( bCreate ) {
				Text = SelriNo.Localize.LoadString( "CreateArchive" );
				thread = new Thread( new ThreadStart( CreateThread ) );
				thread.Start();
			}
			else {
				Text = SelriNo.Localize.LoadString( "ExpandArchive" );
				thread = new Thread( new ThreadStart( this.ExpandThread ) );
				thread.Start();
			}
			Visible = true;
			this.Activate();

			timer = new System.Windows.Forms.Timer();
			timer.Tick += new EventHandler( TimerEvent );
			timer.Interval = 100;
			timer.Start();
		}
		/// <summary>
		/// Reads as many bytes as DealArchive.header holds and returns true only if each one
		/// matches; any byte the stream could not supply stays zero in t.
		/// </summary>
		private bool CheckHeader( BinaryReader br ) {
			// ヘッダーのチェック
			byte[] t = new byte[DealArchive.header.Length];
			br.Read( t, 0, t.Length );
			for ( int i = 0; i < t.Length; i++ ) {
				if ( t[i] != DealArchive.header[i] ) {
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// ある程度暗号化解除してからの処理
		/// </summary>
		private bool ReadFileSetting2( MemoryStream ms, string pswd ) {
			// With pswd null, the reader continues from ms's current position, which
			// ReadFileSetting leaves just past the plain header. With a password, it decrypts from
			// the start of ms and checks the header again, so most wrong keys fail right there.
			CryptoStream cs = null;
			BinaryReader br = null;
			try {
				if ( pswd != null ) {
					// 複合化を試す
					ms.Position = 0;
					cs = new CryptoStream( ms, DealArchive.CreateTransform( pswd, false ), CryptoStreamMode.Read );
					br = new BinaryReader( cs );

					if ( !CheckHeader( br ) ) {
						return false;
					}
				}
				else {
					// 暗号化されていない
					br = new BinaryReader( ms );
				}
				// The field order and the a.setting conditions below must match WriteSetting byte
				// for byte; both sides use version byte 10.
				byte ver = br.ReadByte();
				if ( ver != 10 ) {
					//バージョン違い
					return false;
				}

				a.setting = br.ReadBoolean();		//新規アーカイブの場合はtrue
				a.folder = "";
				a.targetPath = br.ReadString();
				a.incFolder = br.ReadBoolean();
				a.incSubFolder = br.ReadBoolean();
				a.addFileDef = br.ReadString();
				a.ignoreFileDef = br.ReadString();
				a.priIgnDef = br.ReadBoolean();
				a.compress = br.ReadBoolean();
				// disguise, disPath, usechiper and the hardware profiles are stored only for a
				// settings-only archive (a.setting true). Otherwise the strings are cleared, while
				// disguise and usechiper keep whatever they held.
				if ( a.setting ) {
					a.disguise = br.ReadBoolean();
					a.disPath = br.ReadString();
				}
				else {
					a.disPath = "";
				}
				a.disHeader = null;
				if ( a.setting ) {
					a.usechiper = br.ReadBoolean();
					a.hwprofile1 = br.ReadString();
					a.hwprofile2 = br.ReadString();
					a.hwprofile3 = br.ReadString();
				}
				else {
					a.hwprofile1 = a.hwprofile2 = a.hwprofile3 = "";
				}
				a.beforeCmd = br.ReadString();
				a.afterCmd = br.ReadString();

				a.notifyAccess = br.ReadBoolean();
				a.notifyCreate = br.ReadBoolean();
				a.notifyDelete = br.ReadBoolean();
				a.manualFinish = br.ReadBoolean();
			}
			catch ( Exception ) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// 指定された個数のハードウェアキーの組み合わせリストを作る
		/// </summary>
		/// <param name="depth">何個のハードウェアキーを使うか</param>
		List<string> GetKeyList( int depth ) {
			// Builds combinations by concatenating devIDs in index order, with no repeats. With 4
			// devices, depth 1 gives 4 keys, depth 2 gives 6 (0+1, 0+2, 0+3, 1+2, 1+3, 2+3) and
			// depth 3 gives 4. Any depth other than 1 or 2 behaves like 3.
			List<string> rc = new List<string>();
			int hw_count = Hardware.hardware.Count;

			for ( int i = 0 ; i < hw_count ; i++ ) {
				string id1 = Hardware.hardware[i].devID;

				if ( depth == 1 ) {
					rc.Add( id1 );
					continue;
				}
				for ( int j = i + 1 ; j < hw_count ; j++ ) {
					string id2 = id1 + Hardware.hardware[j].devID;
					if ( depth == 2 ) {
						rc.Add( id2 );
						continue;
					}
					for ( int k = j + 1 ; k < hw_count ; k++ ) {
						rc.Add( id2 + Hardware.hardware[k].devID );
					}
				}
			}
			return rc;
		}

		/// <summary>
		/// Reads the ushort-prefixed settings block into memory and fills a from it. It returns the
		/// block length on success, -1 if no key reads it, and -2 if the password dialog was
		/// canceled. a.pswdtype must already hold the type byte read before the block. On return,
		/// fs sits just after the block, at the entry count that LoadFileDataList reads next.
		/// </summary>
		long ReadFileSetting( FileStream fs, DG_SetLabelString SetLabel ) {

			BinaryReader br = new BinaryReader( fs );
			ushort i_len = br.ReadUInt16();
			MemoryStream ms = new MemoryStream(i_len);
			ms.Write(br.ReadBytes(i_len), 0, i_len);
			ms.Position = 0;
			br = new BinaryReader( ms );

			a.password = "";
			// A header that matches in plain bytes means the block was written without a cipher.
			a.usechiper = !CheckHeader( br );
			if ( !a.usechiper ) {
				// 暗号化なしで読み込む
				if ( !ReadFileSetting2( ms, null ) ) {
					return -1;
				}
			}
			else {
				// パスワード読み込みができて 読み込み成功
				bool bSuccess = false;
				// For ONLY_PASSWORD, the typed password alone is tried. For the other prompting
				// type, the typed password only becomes the prefix of the hardware keys tried
				// below.
				if ( a.pswdtype != PasswordType.ONLY_HARDWARE ) {
					DG_InputBox d = new DG_InputBox( InputBox );
					object[] prm = { "", "" };

					if ( (DialogResult)Invoke( d, prm ) == DialogResult.Cancel ) {
						return -2;
					}
					a.password = (string)prm[0];
					a.newpassword = (string)prm[1];
					if ( a.pswdtype == PasswordType.ONLY_PASSWORD ) {
						bSuccess = ReadFileSetting2( ms, a.password );
					}
				}
				if ( !bSuccess ) {
					//ハードウェアキーとの組み合わせを試す
					object[] prms = { SelriNo.Localize.LoadString( "CheckingPassword" ) };
					Invoke( SetLabel, prms );

					// Each candidate is the password, a colon and a key from GetKeyList: all
					// single devices first, then all pairs, then all triples. With ONLY_HARDWARE
					// the password is empty, so a candidate is ':' followed by device IDs. The
					// first candidate that reads becomes a.password.
					for ( int depth = 1 ; depth <= 3 ; depth++ ) {
						List<string> keylist = GetKeyList( depth );
						foreach ( string k in keylist ) {
							string newp = a.password + ":" + k;

							if ( ReadFileSetting2( ms, newp ) ) {
								a.password = newp;
								bSuccess = true;
								break;
							}
						}
						// A hardware match keeps ONLY_HARDWARE and turns any prompting type into
						// BOTH.
						if ( bSuccess ) {
							if ( a.pswdtype != PasswordType.ONLY_HARDWARE ) {
								a.pswdtype = PasswordType.BOTH;
							}
							else {
								a.pswdtype = PasswordType.ONLY_HARDWARE;
							}
							break;
						}
					}
					if ( !bSuccess ) {
						//パスワードでは読み込めない
						return -1;
					}
				}
			}
			return i_len;
		}
		/// <summary>
		/// Reads the entry count in plain form, then the entries through the cipher if one is used.
		/// Returns false if any file entry has position 0. A read error clears the list and is
		/// passed on.
		/// </summary>
		bool LoadFileDataList( FileStream mainFS, BinaryReader mainBR, ICryptoTransform ict ) {
			filedata = new List<tagFileData>();
			bool bFound = true;

			try {
				uint nFiles = mainBR.ReadUInt32();
				DG_SetRange SetAllRange = new DG_SetRange( this.SetAllRange );
				DG_IncPosition IncAllPosition = new DG_IncPosition( this.IncAllPosition );
				DG_SetLabelString SetLabel = new DG_SetLabelString( this.SetLabelString );

				{
					// Here the overall bar counts entries, one step per entry read.
					object[] prms = { (int)nFiles };
					Invoke( SetAllRange, prms );
					object[] prms2 = { SelriNo.Localize.LoadString( "DA_LoadFileData" ) };
					Invoke( SetLabel, prms2 );
				}

				// Only the entries go through the cipher; the count above was read in plain form,
				// matching WriteFileListData.
				CryptoStream cs = null;
				BinaryReader br;
				if ( a.usechiper ) {
					cs = new CryptoStream( mainFS, ict, CryptoStreamMode.Read );
					br = new BinaryReader( cs );
				}
				else {
					br = new BinaryReader( mainFS );
				}

				while ( (nFiles--) > 0 ) {
					tagFileData tfd = new tagFileData();

					tfd.filename = br.ReadString();		//ファイル名
					tfd.attribute = br.ReadUInt16();		//属性
					tfd.dateCreate = br.ReadInt64();		//作成日（BinaryData）
					tfd.dateWrite = br.ReadInt64();			//更新日（BinaryData）
					tfd.dateAccess = br.ReadInt64();		//アクセス日（BinaryData）
					tfd.sizeBefore = br.ReadInt64();		//オリジナルサイズ
					tfd.sizeAfter = br.ReadInt64();			//アーカイブ上のサイズ
					tfd.position = br.ReadInt64();
					// Folder entries are always written with position 0; only a file entry can be
					// half written.
					if ( tfd.position == 0 && !tfd.filename.StartsWith( ">" ) ) {
						//書きかけのアーカイブ
						bFound = false;
					}
					filedata.Add( tfd );

					Invoke( IncAllPosition );
				}
			}
			catch ( Exception ) {
				filedata.Clear();
				throw;
			}
			return bFound;
		}
		/// <summary>
		/// 1つのファイルを読み込む
		/// </summary>
		void ReadFile( tagFileData tfd, FileStream mfs, BinaryReader mbr, ICryptoTransform ict, DG_SetPosition SetFPos ) {
			// The entry name is checked against exfolder first, so a name that resolves outside it
			// fails this entry with an error.
			string fname = GetExpandPath( tfd.filename );
			if ( fname == null ) {
				throw new Exception( SelriNo.Localize.LoadString( "WrongFileData" ) );
			}
			//上書きチェック
			if ( !bAllYes && File.Exists( fname ) ) {
				string[] prms = { tfd.filename, fname };
				// The dialog runs on the UI thread. No skips this entry and Cancel flags the whole
				// run; neither touches the target file.
				switch ( (OverWriteState)Invoke( new DG_OverWrite( OverWrite ), prms ) ) {
					case OverWriteState.No:
						// 次のファイルまで進める
						return;
					case OverWriteState.Cancel:
						state = ThreadState.canceled;
						return;
					case OverWriteState.YesAll:
						bAllYes = true;	//これからすべてYes
						break;
					default:
						break;
				}
			}

			// Seeking to the entry's own position lets each entry be read on its own, wherever a
			// previous or skipped entry left the stream.
			mfs.Seek( tfd.position, SeekOrigin.Begin );
			FileStream fs = new FileStream( fname, FileMode.Create, FileAccess.Write );
			try {
				while ( true ) {
					MemoryStream ms = new MemoryStream();	//一時保存先

					// Each chunk is an int length followed by that many stored bytes, and a zero
					// length ends the entry, as WriteFile writes it. A source piece is at most 1
					// MB, so one Read into the 2 MB buf takes a whole decoded piece.
					int c = mbr.ReadInt32();
					if ( c == 0 ) {
						break;
					}
					if ( c < 0 || c > MegaByte * 2 ) {
						throw new Exception( SelriNo.Localize.LoadString( "WrongFileData" ) );
					}
					mfs.Read( buf, 0, c );
					// Without compression or cipher, the stored bytes are the file contents and
					// are written directly.
					if ( !a.compress && !a.usechiper ) {
						fs.Write( buf, 0, c );
					}
					else {
						ms.Write( buf, 0, c );
						ms.Position = 0;
						if ( a.compress && !a.usechiper ) {
							DeflateStream ds = new DeflateStream( ms, CompressionMode.Decompress );
							c = ds.Read( buf, 0, MegaByte * 2 );
						}
						else if ( !a.compress && a.usechiper ) {
							CryptoStream cs = new CryptoStream( ms, ict, CryptoStreamMode.Read );
							c = cs.Read( buf, 0, MegaByte * 2 );
						}
						else if ( a.compress && a.usechiper ) {
							CryptoStream cs = new CryptoStream( ms, ict, CryptoStreamMode.Read );
							c = cs.Read( buf, 0, MegaByte * 2 );
							ms.SetLength( 0 );
							ms.Write( buf, 0, c );
							ms.Position = 0;

							DeflateStream ds = new DeflateStream( ms, CompressionMode.Decompress );
							c = ds.Read( buf, 0, MegaByte * 2 );
						}
						ms.Close();
						fs.Write( buf, 0, c );

						// Scales to the 0–1000 range set by SetFileRange, by how far the entry's stored
						// data has been read.
						object[] prms = { (int)( 1000 * ( mfs.Position - tfd.position ) / tfd.sizeAfter ) };
						Invoke( SetFPos, prms );
					}
				}
			}
			finally {
				fs.Close();
			}
		}
		/// <summary>
		/// Expands the entries listed in ed from the archive at ed.openpath into ed.destfolder,
		/// using the settings and password already held in ed.ars. Folder entries create
		/// directories, file entries go through ReadFile, and a failing entry offers Abort, Retry
		/// or Ignore.
		/// </summary>
		void MultiFileExpandThread( object obj ) {
			ExpandData ed = (ExpandData)obj;
			DG_SetLabelString SetLabel = new DG_SetLabelString( this.SetLabelString );
			DG_SetRange SetFileRange = new DG_SetRange( this.SetFileRange );
			DG_SetRange SetAllRange = new DG_SetRange( this.SetAllRange );
			DG_SetPosition SetFPos = new DG_SetPosition( this.SetFilePosition );
			DG_IncPosition IncAllPos = new DG_IncPosition( this.IncAllPosition );
			DG_MessageBox MessageBox = new DG_MessageBox( ShowMessageBox );

			a = ed.ars;
			state = ThreadState.busy;

			// The transform is built once, from the known password, for all entries.
			ICryptoTransform t = null;
			if ( a.usechiper ) {
				t = DealArchive.CreateTransform( a.password, false );
			}
			exfolder = ed.destfolder;

			{
				object[] prm = { ed.filedata.Count };
				Invoke( SetAllRange, prm );
				object[] prm2 = { 1000 };
				Invoke( SetFileRange, prm2 );
			}

			bAllYes = false;
			// oldp records the stream position before a file entry, so a retry or ignore can put
			// it back.
			long oldp = 0;
			FileStream mfs = null;
			string strState = SelriNo.Localize.LoadString( "Expanding" );
			try {
				mfs = new FileStream( ed.openpath, FileMode.Open, FileAccess.Read );
				BinaryReader mbr = new BinaryReader( mfs );
				foreach ( tagFileData tfd in ed.filedata ) {
					if ( state == ThreadState.canceled ) {
						return;
					}
				// Retry jumps back here to run the same entry again.
				retry:
					try {
						if ( tfd.filename.StartsWith( ">" ) ) {
							string dirpath = GetExpandPath( tfd.filename.Substring( 1 ) );
							if ( dirpath == null ) {
								throw new Exception( SelriNo.Localize.LoadString( "WrongFileData" ) );
							}
							Directory.CreateDirectory( dirpath );
						}
						else {
							oldp = mfs.Position;
							object[] prms = { String.Format( strState, tfd.filename ) };
							Invoke( SetLabel, prms );
							ReadFile( tfd, mfs, mbr, t, SetFPos );
							Invoke( IncAllPos );
						}
					}
					catch ( Exception e ) {
						// After a cancel, including the exception raised by thread.Abort, no error
						// box is shown.
						if ( state == ThreadState.canceled ) {
							return;
						}
						object[] prms = { e.Message,SelriNo.Localize.LoadString( "ArchiveError" ),
							MessageBoxButtons.AbortRetryIgnore,MessageBoxIcon.Error };
						DialogResult dr = (DialogResult)Invoke( MessageBox, prms );

						// Abort ends the run. Retry and Ignore both restore the position; then
						// Retry repeats the entry and Ignore moves on to the next one.
						if ( dr == DialogResult.Abort ) {
							state = ThreadState.canceled;
							return;
						}
						else {
							mfs.Position = oldp;
						}
						if ( dr == DialogResult.Retry ) {
							goto retry;
						}
					}
				}
			}
			catch ( Exception e ) {
				object[] prms = { e.Message,SelriNo.Localize.LoadString( "ArchiveError" ),
					MessageBoxButtons.OK,MessageBoxIcon.Error};
				Invoke( MessageBox, prms );
				state = ThreadState.canceled;
			}
			finally {
				if ( mfs != null ) {
					mfs.Close();
				}
				if ( state == ThreadState.busy ) {
					state = ThreadState.finished;
				}
			}
			// Attributes and dates are applied only after every file is written, so the writes
			// themselves do not change them. This runs even after an outer error; an Abort returns
			// before it. Entries that were not written are passed over.
			SetFileAttributes( ed.filedata );

		}
		/// <summary>
		/// 解凍先フォルダ内のパスを返す（フォルダ外を指す場合はnull）
		/// </summary>
		private string GetExpandPath( string name ) {
			// Resolves exfolder + name and compares it, ignoring case, with exfolder's full path
			// plus one separator. With exfolder 'C:\out\', 'sub\a.txt' gives 'C:\out\sub\a.txt'
			// and is returned as given, while '..\a.txt' resolves to 'C:\a.txt' and yields null.
			string basePath = Path.GetFullPath( exfolder.Length > 0 ? exfolder : "." )
				.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath( exfolder + name );
			if ( !full.StartsWith( basePath, StringComparison.OrdinalIgnoreCase ) ) {
				return null;
			}
			return exfolder + name;
		}
		/// <summary>
		/// フォルダのアトリビュートを解凍後に設定する
		/// </summary>
		void SetFileAttributes( List<tagFileData> filedata ) {
			// サブフォルダから設定する
			for ( int i = filedata.Count - 1 ; i >= 0; i-- ) {
				tagFileData tfd = filedata[i];
				string path;

				if ( tfd.filename.StartsWith( ">" ) ) {
					path = GetExpandPath( tfd.filename.Substring( 1 ) );
					if ( path == null || !Directory.Exists( path ) ) {
						continue;
					}
					if ( !path.EndsWith( "\\" ) ) {
						path = path + "\\";
					}
					File.SetAttributes( path, (FileAttributes)tfd.attribute );
					Directory.SetCreationTime( path, DateTime.FromBinary( tfd.dateCreate ) );
					// The folder access time is set from dateCreate; older archives hold no
					// dateAccess for folders.
					Directory.SetLastWriteTime( path, DateTime.FromBinary( tfd.dateWrite ) );
					Directory.SetLastAccessTime( path, DateTime.FromBinary( tfd.dateCreate ) );
				}
				else {
					path = GetExpandPath( tfd.filename );
					if ( path == null || !File.Exists( path ) ) {
						continue;
					}
					File.SetAttributes( path, (FileAttributes)tfd.attribute );
					File.SetCreationTime( path, DateTime.FromBinary( tfd.dateCreate ) );
					File.SetLastWriteTime( path, DateTime.FromBinary( tfd.dateWrite ) );
					File.SetLastAccessTime( path, DateTime.FromBinary( tfd.dateAccess ) );
				}
			}
		}
		private void ExpandThread() {
			// Reads an archive's settings into a and, unless it stops early, its entry list into
			// filedata; it writes no files.
			DG_SetLabelString SetLabel = new DG_SetLabelString( this.SetLabelString );

			{
				object[] prms = { SelriNo.Localize.LoadString( "DA_Prepare" ) };
				Invoke( SetLabel, prms );
			}

			state = ThreadState.busy;
			FileStream fs = null;
			try {
				fs = new FileStream( path, FileMode.Open, FileAccess.Read );
				BinaryReader br = new BinaryReader( fs );
				int fileEndSize;

				//ファイルの最後の4バイトが設定部分のサイズ
				fs.Seek( -4, SeekOrigin.End );
				fileEndSize = br.ReadInt32();
				fs.Seek( -fileEndSize - 4, SeekOrigin.End );

				// The type byte must be 0, 1 or 2 to map onto PasswordType.
				byte pt = br.ReadByte();
				if ( pt < 0 || pt > 2 ) {
					//パスワード種別が不正
					throw new Exception( SelriNo.Localize.LoadString( "NotThisSoftFile" ) );
				}
				a.pswdtype = (PasswordType)pt;

				long i_len = ReadFileSetting( fs, SetLabel );
				if ( i_len == -1 ) {
					// バージョンが違うファイルか、壊れている
					throw new Exception( SelriNo.Localize.LoadString( "NotThisSoftFile" ) );
				}
				else if ( i_len == -2 ) {
					state = ThreadState.canceled;
					return;
				}
				// A settings-only archive holds no entry list, so reading stops after the block,
				// and state then becomes finished.
				if ( a.setting || ( settingOnly && !filedataOnly ) ) {
					return;
				}
				ICryptoTransform t = null;
				// A non-empty password means ReadFileSetting found a working key, so the entry
				// list is decrypted with that same key.
				if ( a.password.Length > 0 ) {
					t = DealArchive.CreateTransform( a.password, false );
				}

				// The leading 64 bytes are kept only when every file entry has a position, so a
				// half-written archive leaves disHeader null. CreateThread writes these bytes back
				// at the start of a new archive.
				if ( LoadFileDataList( fs, br, t ) ) {
					fs.Position = 0;
					a.disHeader = new byte[64];
					br.Read( a.disHeader, 0, 64 );
				}
			}
			catch ( Exception e ) {
				DG_MessageBox mb = new DG_MessageBox( ShowMessageBox );
				object[] prms = { e.Message, SelriNo.Localize.LoadString( "ArchiveError" ),
					MessageBoxButtons.OK, MessageBoxIcon.Error};
				Invoke( mb, prms );
				state = ThreadState.canceled;
			}
			finally {
				if ( fs != null ) {
					fs.Close();
				}
				if ( state == ThreadState.busy ) {
					state = ThreadState.finished;
				}
			}
		}

		/// <summary>
		/// 後片付け
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.labelState = new System.Windows.Forms.Label();
			this.progressBar_all = new System.Windows.Forms.ProgressBar();
			this.progressBar_file = new System.Windows.Forms.ProgressBar();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelState
			// 
			this.labelState.AutoEllipsis = true;
			this.labelState.Location = new System.Drawing.Point(10, 30);
			this.labelState.Name = "labelState";
			this.labelState.Size = new System.Drawing.Size(270, 20);
			this.labelState.TabIndex = 2;
			this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progressBar_all
			// 
			this.progressBar_all.Location = new System.Drawing.Point(10, 10);
			this.progressBar_all.Name = "progressBar_all";
			this.progressBar_all.Size = new System.Drawing.Size(340, 10);
			this.progressBar_all.TabIndex = 0;
			// 
			// progressBar_file
			// 
			this.progressBar_file.Location = new System.Drawing.Point(10, 20);
			this.progressBar_file.Name = "progressBar_file";
			this.progressBar_file.Size = new System.Drawing.Size(340, 10);
			this.progressBar_file.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(280, 30);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(70, 20);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "cc";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormArchive
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(361, 61);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelState);
			this.Controls.Add(this.progressBar_file);
			this.Controls.Add(this.progressBar_all);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormArchive";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.FormArchive_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Carries the label delegate, the compiled patterns, the subfolder flag and the root
		/// prefix length through EnumFiles' recursion; olen is cut from each full path to get the
		/// relative name.
		/// </summary>
		private struct tagEF {
			public DG_SetLabelString sl;
			public System.Text.RegularExpressions.Regex[] adddef;
			public System.Text.RegularExpressions.Regex[] igndef;
			public bool incSub;
			public int olen;
		}
		/// <summary>
		/// 正規表現定義からRegexを作成する
		/// </summary>
		/// <param name="data">正規表現定義</param>
		private System.Text.RegularExpressions.Regex[] GetRegexDefines( string data ) {
			// Patterns are separated by ';' and trimmed. A pattern that fails to compile is
			// reported: OK drops it, while Cancel returns null, which makes GetArchiveFiles and
			// CreateThread give up.
			if ( data.Trim().Length <= 0 ) {
				return new System.Text.RegularExpressions.Regex[0];
			}
			string[] defs = data.Split( ';' );
			System.Text.RegularExpressions.Regex[] defex = new System.Text.RegularExpressions.Regex[defs.Length];

			for ( int i = 0 ; i < defs.Length ; i++ ) {
				try {
					defex[i] = new System.Text.RegularExpressions.Regex( defs[i].Trim() );
				}
				catch ( ArgumentException e ) {
					string s = string.Format( SelriNo.Localize.LoadString( "IgnoreRegex" ), defs[i] );
					if ( (DialogResult)Invoke( new DG_MessageBox( ShowMessageBox ), e.Message + "\r\n" + s, SelriNo.Localize.LoadString( "AnalyzeError" ),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) == DialogResult.Cancel ) {
						return null;
					}
				}
			}
			return Array.FindAll( defex, r => r != null );
		}
		private bool GetArchiveFiles( DG_SetLabelString SetLabel, List<string> result ) {
			// Builds both pattern sets and walks a.folder. A false result means a pattern prompt
			// was canceled and nothing was enumerated. Entries are appended after anything already
			// in result.
			tagEF ef = new tagEF();

			ef.sl = SetLabel;
			ef.incSub = a.incSubFolder;
			ef.olen = a.folder.Length;
			ef.adddef = GetRegexDefines( a.addFileDef );
			if ( ef.adddef == null ) {
				return false;
			}
			ef.igndef = GetRegexDefines( a.ignoreFileDef );
			if ( ef.igndef == null ) {
				return false;
			}
			EnumFiles( ef, a.folder, result );
			return true;
		}
		/// <summary>
		/// サブフォルダの中にあるファイルを列挙する
		/// </summary>
		/// <param name="dir">ファイル名の取得元フォルダ</param>
		private void EnumFiles( tagEF ef, string dir, List<string> result ) {
			object[] prms = { SelriNo.Localize.LoadString( "SearchingFolder" ) + dir };
			Invoke( ef.sl, prms );

			// Paths are made relative to a.folder, with '\' separators and no leading one; the
			// root becomes the empty string.
			string filedir = dir.Substring( ef.olen ).Replace( Path.DirectorySeparatorChar, '\\' ).TrimStart( '\\' );  //とりあえず整形
			// For a folder, an ignore match skips it with all its files and subfolders only when
			// priIgnDef is set; otherwise the match has no effect here.
			foreach ( System.Text.RegularExpressions.Regex ex in ef.igndef ) {
				if ( ex.Match( filedir ).Success ) {
					if ( !a.priIgnDef ) {
						break;
					}
					goto exit;
				}
			}
			// When any add patterns exist, a folder is entered only if one of them matches, and
			// the root is tested as the empty string; otherwise the folder is skipped with
			// everything below it.
			if ( ef.adddef.Length > 0 ) {
				bool b = false;
				foreach ( System.Text.RegularExpressions.Regex ex in ef.adddef ) {
					if ( ex.Match( filedir ).Success ) {
						b = true;
						break;
					}
				}
				if ( !b ) {
					goto exit;
				}
			}
			// Each non-root folder gets a '>' entry, listed ahead of its own contents.
			if ( filedir.Length > 0 ) {
				result.Add( ">" + filedir );
			}
			string[] filenames = Directory.GetFiles( dir );	//ファイルを対象にする
			foreach ( string filename in filenames ) {
				string file = filename.Substring( ef.olen ).Replace( Path.DirectorySeparatorChar, '\\' ).TrimStart( '\\' );	//とりあえず整形

				// targetPath is skipped here because CreateThread adds it on its own when it is
				// set, which keeps it from appearing twice.
				if ( file != a.targetPath ) {
					bool b = true;
					foreach ( System.Text.RegularExpressions.Regex ex in ef.igndef ) {
						if ( ex.Match( file ).Success ) {
							b = false;
							break;
						}
					}
					// With priIgnDef set, an ignore match excludes the file. Without it, add
					// patterns decide when any exist: with ignore '\.log$' and add '.*', 'a.log'
					// is kept. With no add patterns, an ignore match still excludes the file.
					if ( b || !a.priIgnDef ) {
						if ( ef.adddef.Length > 0 ) {
							b = false;
							foreach ( System.Text.RegularExpressions.Regex ex in ef.adddef ) {
								if ( ex.Match( file ).Success ) {
									b = true;
									break;
								}
							}
						}
						if ( b ) {
							result.Add( file );
						}
					}
				}
			}

			if ( ef.incSub ) {		//サブフォルダの中も対象にする
				string[] subdirs = Directory.GetDirectories( dir );
				foreach ( string subdir in subdirs ) {
					EnumFiles( ef, subdir, result );	// サブフォルダがある場合再帰呼び出し
				}
			}

		exit:
			;
		}
		// ファイル設定をファイルに出力
		private void WriteSetting( FileStream mainFS, BinaryWriter mainBW, ICryptoTransform ict ) {
			// Writes a ushort length placeholder and the settings block, through the cipher when
			// ict is given. It then seeks back to store the block's real length and returns to the
			// block's end.
			long firstp = mainFS.Position;

			mainBW.Write( (ushort)0 );	//設定部分の長さ（後で書き換える）

			CryptoStream cs;
			BinaryWriter bw;
			if ( ict != null ) {
				cs = new CryptoStream( mainFS, ict, CryptoStreamMode.Write );
				bw = new BinaryWriter( cs );
			}
			else {
				cs = null;
				bw = new BinaryWriter( mainFS );
			}
			bw.Write( DealArchive.header, 0, DealArchive.header.Length );

			bw.Write( (byte)10 );	//バージョン
			bw.Write( a.setting );						//新規アーカイブの場合はtrue
			bw.Write( a.targetPath );
			bw.Write( a.incFolder );
			bw.Write( a.incSubFolder );
			bw.Write( a.addFileDef );
			bw.Write( a.ignoreFileDef );
			bw.Write( a.priIgnDef );
			bw.Write( a.compress );
			if ( a.setting ) {
				//新規作成時にしか記録しないフラグ
				bw.Write( a.disguise );
				bw.Write( a.disPath );
			}
			if ( a.setting ) {
				//新規作成時にしか記録しないフラグ
				bw.Write( a.usechiper );
				bw.Write( a.hwprofile1 );
				bw.Write( a.hwprofile2 );
				bw.Write( a.hwprofile3 );
			}
			bw.Write( a.beforeCmd );
			bw.Write( a.afterCmd );

			bw.Write( a.notifyAccess );
			bw.Write( a.notifyCreate );
			bw.Write( a.notifyDelete );
			bw.Write( a.manualFinish );

			// Flushing the final block writes the cipher padding, so lastp includes it and the
			// stored length covers the whole encrypted block.
			if ( cs != null ) {
				cs.FlushFinalBlock();
			}
			long lastp = mainFS.Position;

			mainFS.Seek( firstp, SeekOrigin.Begin );
			// Example: with firstp 1000 and lastp 1082, the stored length is 80, the bytes after
			// the two-byte prefix. The cast keeps it in the 16 bits that ReadFileSetting reads
			// back.
			mainBW.Write( (ushort)( lastp - firstp - 2 ) );
			mainFS.Seek( lastp, SeekOrigin.Begin );
		}
		/// <summary>
		/// 一つのファイルの登録をおこなう
		/// </summary>
		/// <param name="mainFS">アーカイブ先ストリーム</param>
		/// <param name="mainBW">アーカイブ先出力</param>
		/// <param name="fname">元ファイル名</param>
		/// <param name="ict">暗号転送用オブジェクト。暗号化しないならnullで送ってくること</param>
		/// <param name="SetFP">プログレスバー描画用デリゲート</param>
		private tagFileData WriteFile( FileStream mainFS, BinaryWriter mainBW, string fname, ICryptoTransform ict, DG_SetPosition SetFP ) {
			tagFileData tfd = new tagFileData();

			string fullName = a.folder + fname;		//今回処理するファイルのフルパス
			FileInfo fi = new FileInfo( fullName );

			tfd.filename = fname;
			tfd.attribute = (ushort)fi.Attributes;
			tfd.dateCreate = fi.CreationTime.ToBinary();
			tfd.dateWrite = fi.LastWriteTime.ToBinary();
			tfd.dateAccess = fi.LastAccessTime.ToBinary();

			// position is where the first chunk length goes, and ReadFile seeks here. sizeAfter,
			// set at the end, counts all length prefixes, chunk bytes and the closing zero.
			tfd.position = mainFS.Position;
			tfd.sizeBefore = fi.Length;
			FileStream fs = new FileStream( fullName, FileMode.Open, FileAccess.Read );	//ファイルオープン
			BinaryReader rdr = new BinaryReader( fs );
			long oldLength = mainFS.Position;

			try {
				while ( true ) {
					// Source pieces are at most 1 MB. A zero-byte read, which comes first for an
					// empty file, writes the closing zero length.
					int c = rdr.Read( buf, 0, MegaByte );

					if ( c == 0 ) {
						mainBW.Write( 0 );
						break;
					}
					MemoryStream ms = new MemoryStream();		//バッファ

					if ( a.compress && !a.usechiper ) {		//圧縮のみ
						// leaveOpen true keeps ms usable after the DeflateStream is closed;
						// closing it is what emits all the compressed bytes.
						DeflateStream ds = new DeflateStream( ms, CompressionMode.Compress, true );
						ds.Write( buf, 0, c );
						ds.Close();
					}
					else if ( !a.compress && a.usechiper ) {
						CryptoStream cs = new CryptoStream( ms, ict, CryptoStreamMode.Write );
						cs.Write( buf, 0, c );
						cs.FlushFinalBlock();
					}
					else if ( a.compress && a.usechiper ) {
						DeflateStream ds = new DeflateStream( ms, CompressionMode.Compress, true );
						ds.Write( buf, 0, c );
						ds.Close();
						c = (int)ms.Length;
						ms.Position = 0;
						ms.Read( buf, 0, c );
						ms.SetLength( 0 );

						CryptoStream cs = new CryptoStream( ms, ict, CryptoStreamMode.Write );
						cs.Write( buf, 0, c );
						cs.FlushFinalBlock();
					}
					else {
						ms.Write( buf, 0, c );
					}

					//長さを書く
					mainBW.Write( (int)ms.Length );
					//データ書く
					ms.WriteTo( mainFS );
					ms.Close();

					// プログレスバーの表示も替える
					object[] prms = { (int)( 1000 * fs.Position / fs.Length ) };
					Invoke( SetFP, prms );
				}
			}
			finally {
				fs.Close();
			}

			tfd.sizeAfter = mainFS.Position - oldLength;
			return tfd;
		}
		void WriteFileListData( FileStream mainFS, BinaryWriter mainBW, ICryptoTransform ict ) {
			// Writes the entry count in plain form, then each entry through the cipher when ict is
			// given, in the field order LoadFileDataList reads.
			mainBW.Write( (uint)filedata.Count );	//ファイルの個数

			BinaryWriter outportBW;
			CryptoStream cs = null;
			if ( ict != null ) {
				cs = new CryptoStream( mainFS, ict, CryptoStreamMode.Write );
				outportBW = new BinaryWriter( cs );
			}
			else {
				outportBW = mainBW;
			}
			foreach ( tagFileData tfd in filedata ) {
				outportBW.Write( tfd.filename );		//ファイル名
				outportBW.Write( tfd.attribute );		//属性
				outportBW.Write( tfd.dateCreate );	//作成日（BinaryData）
				outportBW.Write( tfd.dateWrite );		//更新日（BinaryData）
				outportBW.Write( tfd.dateAccess );	//アクセス日（BinaryData）
				outportBW.Write( tfd.sizeBefore );	//オリジナルサイズ
				outportBW.Write( tfd.sizeAfter );	//アーカイブ上のサイズ
				outportBW.Write( tfd.position );
			}

			if ( cs != null ) {
				// The 32 zero bytes follow the last entry inside the encrypted part; the reader
				// stops after the counted entries and never reads them as data.
				byte[] dummy = new byte[32];
				outportBW.Write( dummy, 0, dummy.Length );
				cs.FlushFinalBlock();
			}
		}
		private void CreateThread() {
			// Collects the source files unless a.setting is set, then writes the optional leading
			// header, each file and the tail. For a settings-only archive, archiveFiles stays
			// empty and no cipher is used, so only the header and tail are written.
			state = ThreadState.busy;
			DG_SetLabelString SetLabel = new DG_SetLabelString( this.SetLabelString );
			DG_SetRange SetFileRange = new DG_SetRange( this.SetFileRange );
			DG_SetRange SetAllRange = new DG_SetRange( this.SetAllRange );
			DG_SetPosition SetFPos = new DG_SetPosition( this.SetFilePosition );
			DG_IncPosition IncAllPos = new DG_IncPosition( this.IncAllPosition );
			DG_MessageBox MessageBox = new DG_MessageBox( ShowMessageBox );

			//作成するファイルの検索とチェック
			List<string> archiveFiles = new List<string>();
			try {
				// targetPath comes first when set, and folder enumeration then adds to the list
				// when incFolder is on.
				if ( !a.setting ) {
					if ( a.targetPath.Length > 0 ) {
						archiveFiles.Add( a.targetPath );
					}
					if ( a.incFolder && !GetArchiveFiles( SetLabel, archiveFiles ) ) {
						state = ThreadState.canceled;
						return;
					}
					if ( archiveFiles.Count == 0 ) {
						object[] prms = { SelriNo.Localize.LoadString( "NoArchiveFile" ),
						SelriNo.Localize.LoadString( "ArchiveError" ),
						MessageBoxButtons.OK,MessageBoxIcon.Warning };
						Invoke( MessageBox, prms );
						state = ThreadState.canceled;
						return;
					}
				}
			}
			catch ( Exception e ) {
				// A cancel aborts this thread, and the abort exception lands in these catch
				// blocks; the state check keeps them from showing an error for it.
				if ( state != ThreadState.canceled ) {
					object[] prms = { e.Message,
						SelriNo.Localize.LoadString( "ArchiveError" ),
						MessageBoxButtons.OK,MessageBoxIcon.Warning };
					Invoke( MessageBox, prms );
				}
				state = ThreadState.canceled;
				return;
			}

			// 準備表示
			{
				object[] prms = { SelriNo.Localize.LoadString( "DA_Prepare" ) };
				Invoke( SetLabel, prms );
				object[] prms2 = { archiveFiles.Count };
				Invoke( SetAllRange, prms2 );
				object[] prms3 = { 1000 };
				Invoke( SetFileRange, prms3 );
			}

			//ファイル書き出し準備
			FileStream mainFS = null;
			try {
				mainFS = new FileStream( path, FileMode.Create );
				BinaryWriter mainBW = new BinaryWriter( mainFS );

				ICryptoTransform ict;

				// A settings-only archive is never encrypted, even with usechiper set. The same
				// transform is used for every chunk, the settings and the list.
				if ( !a.setting && a.usechiper ) {
					ict = DealArchive.CreateTransform( a.password, true );
				}
				else {
					ict = null;
				}
				{
					object[] prms = { SelriNo.Localize.LoadString( "DA_SaveSetting" ) };
					Invoke( SetLabel, prms );

					// Writes back the 64 leading bytes that ExpandThread kept, so every file
					// position below counts from after them.
					if ( a.disHeader != null && a.disHeader.Length >= 64 ) {
						// ヘッダー
						mainBW.Write( a.disHeader, 0, 64 );
					}
				}
				filedata = new List<tagFileData>();

				string fileoutft = SelriNo.Localize.LoadString( "Archiving" );
				foreach ( string fname in archiveFiles ) {
					//引数で渡される一つのファイルを書き込む
					if ( fname.StartsWith( ">" ) ) {
						// フォルダの属性を記録
						tagFileData tfd = new tagFileData();
						DirectoryInfo di = new DirectoryInfo( a.folder + fname.Substring( 1 ) );

						tfd.filename = fname;
						tfd.attribute = (ushort)di.Attributes;
						tfd.dateCreate = di.CreationTime.ToBinary();
						tfd.dateWrite = di.LastWriteTime.ToBinary();
						tfd.dateAccess = di.LastAccessTime.ToBinary();
						tfd.sizeBefore = 0;
						tfd.sizeAfter = 0;
						tfd.position = 0;
						filedata.Add( tfd );
					}
					else {
						object[] prms = { String.Format( fileoutft, fname ) };
						Invoke( SetLabel, prms );

						// On Retry or Ignore the stream goes back here, so the next attempt or the
						// next file overwrites the partial chunks; an ignored file gets no entry.
						long oldLength = mainFS.Position;	//もし失敗したらこの位置からやり直し

					retry:
						try {
							tagFileData tfd = WriteFile( mainFS, mainBW, fname, ict, SetFPos );
							filedata.Add( tfd );
						}
						catch ( Exception e ) {
							if ( state == ThreadState.canceled ) {
								return;
							}
							object[] prmsErr = { e.Message,
								SelriNo.Localize.LoadString( "ArchiveError" ),
								MessageBoxButtons.AbortRetryIgnore,MessageBoxIcon.Error};
							DialogResult dr = (DialogResult)Invoke( MessageBox, prmsErr );

							if ( dr == DialogResult.Abort ) {
								state = ThreadState.canceled;
								return;
							}
							else {
								mainFS.Position = oldLength;
							}
							if ( dr == DialogResult.Retry ) {
								goto retry;
							}
						}
						// Runs after Ignore too, so the overall bar still reaches the file count.
						Invoke( IncAllPos );
					}
				}

				{
					// oldLength marks the start of the tail. The int written last is the tail's
					// size, which ExpandThread reads from the final four bytes to find the type
					// byte.
					long oldLength = mainFS.Position;	//もし失敗したらこの位置からやり直し

					mainBW.Write( (byte)a.pswdtype );
					WriteSetting( mainFS, mainBW, ict );
					WriteFileListData( mainFS, mainBW, ict );
					mainBW.Write( (int)( mainFS.Position - oldLength ) );
				}
			}
			catch ( Exception e ) {
				if ( state != ThreadState.canceled ) {
					object[] prms = { e.Message,
						SelriNo.Localize.LoadString( "ArchiveError" ),
						MessageBoxButtons.OK, MessageBoxIcon.Error};
					Invoke( MessageBox, prms );
				}
				state = ThreadState.canceled;
			}
			finally {
				if ( mainFS != null ) {
					mainFS.Close();
				}
				if ( state == ThreadState.busy ) {
					state = ThreadState.finished;
				}
			}
		}
	}
}
