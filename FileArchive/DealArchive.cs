/*
 * Entry points for creating, reading and expanding archives: each fills a FormArchive with its
 * mode and data, shows it modally, and copies results back only when it returns OK. The remaining
 * helpers derive the cipher key from a password, turn paths to and from a form relative to the
 * current folder, store hardware profile IDs in small text files, and remove folder trees.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace FileArchive {
	/// <summary>
	/// アーカイブ処理の入り口。実際の処理は FormArchive のスレッドが行う
	/// </summary>
	public static class DealArchive {
		/// <summary>
		/// 設定部分の先頭に書かれる署名（暗号化の確認にも使う）
		/// </summary>
		public static readonly byte[] header = Encoding.ASCII.GetBytes( "LFR-SETTING" );

		/// <summary>
		/// パスワードから鍵とIVを作る。同じパスワードなら暗号化と復号が対になる
		/// </summary>
		public static ICryptoTransform CreateTransform( string password, bool encrypt ) {
			// The signature doubles as the salt, so one password always yields one key and IV. The
			// 32 key bytes and then the 16 IV bytes come from the same stream, so swapping the two
			// GetBytes calls changes both.
			Rfc2898DeriveBytes db = new Rfc2898DeriveBytes( password, header, 1000 );
			RijndaelManaged rm = new RijndaelManaged();
			rm.Key = db.GetBytes( 32 );
			rm.IV = db.GetBytes( 16 );
			return encrypt ? rm.CreateEncryptor() : rm.CreateDecryptor();
		}

		public static bool CreateArchive( Form owner, string path, ArchiveSetting a ) {
			FormArchive f = new FormArchive();
			f.bCreate = true;
			f.path = path;
			f.a = a;
			return f.ShowDialog( owner ) == DialogResult.OK;
		}

		/// <summary>
		/// 設定だけ読み込む
		/// </summary>
		public static bool GetArchiveState( Form owner, string path, ref ArchiveSetting a ) {
			List<tagFileData> filedata = null;
			return ReadArchive( owner, path, ref a, ref filedata, false );
		}

		/// <summary>
		/// 設定とファイルリストを読み込む
		/// </summary>
		public static bool GetArchiveState( Form owner, string path, ref ArchiveSetting a, ref List<tagFileData> filedata ) {
			return ReadArchive( owner, path, ref a, ref filedata, true );
		}

		static bool ReadArchive( Form owner, string path, ref ArchiveSetting a, ref List<tagFileData> filedata, bool withList ) {
			FormArchive f = new FormArchive();
			f.bCreate = false;
			f.path = path;
			f.a = a;
			f.settingOnly = true;
			f.filedataOnly = withList;
			if ( f.ShowDialog( owner ) != DialogResult.OK ) {
				return false;
			}
			// On cancel the caller's setting and list stay as they were; only OK overwrites them.
			a = f.a;
			filedata = f.filedata;
			return true;
		}

		public static bool ExpandArchiveFromData( Form owner, ExpandData ed ) {
			if ( ed.createfolder ) {
				Directory.CreateDirectory( ed.destfolder );
			}
			FormArchive f = new FormArchive();
			f.exdata = ed;
			return f.ShowDialog( owner ) == DialogResult.OK;
		}

		public static void ShowInfo( string key, params object[] args ) {
			MessageBox.Show( string.Format( SelriNo.Localize.LoadString( key ), args ),
				SelriNo.Localize.LoadString( "Information" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
		}

		/// <summary>
		/// カレントフォルダの下なら相対パス、それ以外はフルパスを返す
		/// </summary>
		public static string GetUnderPath( string path ) {
			string full = Path.GetFullPath( path );
			// The separator is appended so that a sibling such as /home/u2 doesn't match /home/u;
			// with cur /home/u/ and full /home/u/x/a.txt the result is x/a.txt.
			string cur = Environment.CurrentDirectory.TrimEnd( Path.DirectorySeparatorChar ) + Path.DirectorySeparatorChar;
			if ( full.StartsWith( cur, StringComparison.OrdinalIgnoreCase ) ) {
				return full.Substring( cur.Length );
			}
			return full;
		}

		/// <summary>
		/// GetUnderPath のパスをフルパスに戻す
		/// </summary>
		public static string GetFullPath( string path ) {
			// An empty string means no path is set and is kept as is, since Path.GetFullPath
			// rejects an empty string.
			if ( path.Length == 0 ) {
				return path;
			}
			return Path.GetFullPath( path );
		}

		public static bool SaveHardProfile( string path, string devID ) {
			try {
				File.WriteAllText( path, devID, Encoding.UTF8 );
			}
			catch ( Exception ) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// プロファイルのデバイスIDを返す（読めなければ ""）
		/// </summary>
		public static string LoadHardProfile( string path ) {
			try {
				return File.ReadAllText( path, Encoding.UTF8 );
			}
			catch ( Exception ) {
				// An empty profile file can't be told apart from a missing one.
				return "";
			}
		}

		/// <summary>
		/// フォルダを中身ごと消す（読み取り専用の属性も外す）
		/// </summary>
		public static void DeleteDirectory( string path ) {
			DirectoryInfo di = new DirectoryInfo( path );
			foreach ( FileSystemInfo fi in di.GetFileSystemInfos( "*", SearchOption.AllDirectories ) ) {
				// Attributes are cleared first so that read-only entries don't make the recursive
				// delete fail.
				fi.Attributes = FileAttributes.Normal;
			}
			di.Attributes = FileAttributes.Normal;
			di.Delete( true );
		}
	}
}
