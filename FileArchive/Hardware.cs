/*
 * Queries the machine's disk drives through WMI once, keeps the model and device ID of each, and
 * caches them sorted by device ID.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace FileArchive {
	public struct HardwareData {
		public string name;		// 表示名
		public string devID;	// プロファイルに保存し、鍵につなげるID
	}

	/// <summary>
	/// このマシンのディスクドライブ（WMI の Win32_DiskDrive）
	/// </summary>
	public static class Hardware {
		private static List<HardwareData> list;

		/// <summary>
		/// devID 順（Array.Sort と同じ順）。鍵はこの順でつなげるので並びを変えないこと
		/// </summary>
		public static List<HardwareData> hardware {
			get {
				// Later reads return this same list instance.
				if ( list == null ) {
					List<HardwareData> drives = new List<HardwareData>();
					ManagementObjectSearcher searcher = new ManagementObjectSearcher( "SELECT Model, PNPDeviceID FROM Win32_DiskDrive" );
					foreach ( ManagementObject mo in searcher.Get() ) {
						HardwareData hd = new HardwareData();
						hd.name = (string)mo["Model"];
						hd.devID = (string)mo["PNPDeviceID"];
						drives.Add( hd );
					}
					// string.Compare is culture-aware, so this order can differ from an ordinal
					// sort of the same IDs.
					drives.Sort( ( x, y ) => string.Compare( x.devID, y.devID ) );
					list = drives;
				}
				return list;
			}
		}
	}
}
