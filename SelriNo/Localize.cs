using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelriNo
{
    /// <summary>
    /// 言語ファイル（UTF-8、１行に key=value）から画面とメッセージの文字列を読む。
    /// </summary>
    public static class Localize
    {
        private static Dictionary<string, string> strings = new Dictionary<string, string>();

        /// <summary>
        /// The file is looked for in the program's own folder, whatever the current folder is.
        /// </summary>
        public static void Create(string file)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
                }
            }
            strings = table;
        }

        /// <summary>
        /// A key the file lacks comes back as itself.
        /// </summary>
        public static string LoadString(string key)
        {
            string s;
            return strings.TryGetValue(key, out s) ? s : key;
        }
    }
}
