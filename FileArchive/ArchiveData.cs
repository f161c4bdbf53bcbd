/*
 * Plain data passed between the archive entry points and the dialog that does the work: one record
 * per archived entry, the setting block stored in an archive or setting file, an expand request
 * that bundles a setting with chosen entries, and the scratch folder path.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FileArchive {
	/// <summary>
	/// アーカイブ内の１エントリ。フォルダは filename の先頭が ">"
	/// </summary>
	public struct tagFileData {
		public string filename;
		public ushort attribute;
		public long dateCreate;		// DateTime.ToBinary
		public long dateWrite;
		public long dateAccess;
		public long sizeBefore;		// オリジナルサイズ
		public long sizeAfter;		// アーカイブ上のサイズ
		public long position;		// アーカイブ内の位置
	}

	/// <summary>
	/// 暗号の種類。１バイトで記録される
	/// </summary>
	public enum PasswordType : byte { ONLY_PASSWORD, ONLY_HARDWARE, BOTH };

	/// <summary>
	/// Answer from the overwrite dialog; closing that dialog without pressing a button also yields
	/// Cancel.
	/// </summary>
	public enum OverWriteState { Yes, No, YesAll, Cancel };

	/// <summary>
	/// アーカイブ（または設定ファイル）の設定
	/// </summary>
	public struct ArchiveSetting {
		public bool rearchive;			// 作り直し（新しいパスワードも聞く）
		public bool setting;			// 設定だけのファイル
		public string folder;			// 対象フォルダ（\で終わる）
		public string targetPath;
		public bool incFolder;
		public bool incSubFolder;
		public string addFileDef;
		public string ignoreFileDef;
		public bool priIgnDef;
		public bool compress;
		public bool disguise;
		public string disPath;
		/// <summary>
		/// The round-trip test checks that the archive's first 64 bytes equal this array.
		/// </summary>
		public byte[] disHeader;		// 偽装ヘッダー（64バイト）
		public bool usechiper;
		public PasswordType pswdtype;
		public string password;
		public string newpassword;
		public string hwprofile1;
		public string hwprofile2;
		public string hwprofile3;
		public string beforeCmd;
		public string afterCmd;
		public bool notifyAccess;
		public bool notifyCreate;
		public bool notifyDelete;
		public bool manualFinish;
	}

	/// <summary>
	/// アーカイブから選んだファイルを解凍するためのデータ
	/// </summary>
	public struct ExpandData {
		public string openpath;			// アーカイブ
		public string destfolder;		// 解凍先（\で終わる）
		public bool createfolder;		// 解凍先を作る
		public ArchiveSetting ars;
		public List<tagFileData> filedata;
	}

	/// <summary>
	/// tempFolder is computed once, when the class is first used, and always ends in a backslash,
	/// whatever the platform's separator.
	/// </summary>
	public static class FileConfig {
		/// <summary>
		/// 作業用フォルダ（\で終わる）
		/// </summary>
		public static readonly string tempFolder = Path.Combine( Path.GetTempPath(), "SelriNo" ) + "\\";
	}
}
