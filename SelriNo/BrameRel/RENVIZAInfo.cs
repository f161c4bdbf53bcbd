/*
 * Verifies the tnkinfo.exe next to the program against a built-in MD5 digest before starting it,
 * and ends the whole process at the first byte that differs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

namespace BrameRel
{
    /// <summary>
    /// 情報ツール起動処理クラス。
    /// </summary>
    public class RENVIZAInfo
    {
        /// <summary>
        /// 情報ツールを起動する。(少し改変されていたら起動しない)
        /// </summary>
        public static void Launch()
        {
            string path = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + Path.DirectorySeparatorChar + "tnkinfo.exe";
            byte[] b1 = { 0x2C, 0x67, 0x82, 0x23, 0x67, 0xA7, 0x55, 0x04, 0x3C, 0x30, 0x1B, 0x5C, 0xd5, 0x8F, 0x56, 0x63 };
            // A missing file throws here, before any comparison is made.
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            MD5 md5 = MD5.Create();
            byte[] b2 = md5.ComputeHash(fs);
            fs.Close();
            for (int i = 0; i < 16; i++)
            {
                if (b1[i] != b2[i])
                {
                    Environment.Exit(0);
                    return;
                }
            }
            // The helper receives this process's id as its only argument.
            Process.Start(path, Process.GetCurrentProcess().Id.ToString());
        }
    }
}
