// Stand-in for the System.Management assembly (WMI), used off Windows in place of the framework's:
// Mono's throws NotImplementedException on every query. It holds only what FileArchive.Hardware
// calls, and answers a Win32_DiskDrive query from Linux's /sys/block: one object for each block
// device, Model from its device/model (the device's name where it has none), PNPDeviceID from the
// device's own sysfs path.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        const string SysBlock = "/sys/block";
        readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(queryString, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
            if (!m.Success || !string.Equals(m.Groups[1].Value, "Win32_DiskDrive", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only Win32_DiskDrive is answered here: " + queryString);

            List<ManagementObject> drives = new List<ManagementObject>();
            foreach (string dev in Directory.GetFileSystemEntries(SysBlock))
            {
                string name = Path.GetFileName(dev);
                string model = null;
                string modelFile = Path.Combine(dev, "device/model");
                if (File.Exists(modelFile))
                    model = File.ReadAllText(modelFile).Trim();
                ManagementObject mo = new ManagementObject();
                mo.properties["Model"] = string.IsNullOrEmpty(model) ? name : model;
                mo.properties["PNPDeviceID"] = ResolveLink(dev);
                drives.Add(mo);
            }
            return new ManagementObjectCollection(drives);
        }

        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buf, int bufsiz);

        // /sys/block/NAME is a link to the device's own path under /sys/devices.
        static string ResolveLink(string path)
        {
            byte[] buf = new byte[4096];
            int n = readlink(path, buf, buf.Length);
            if (n <= 0)
                return path;
            return Path.GetFullPath(Path.Combine(SysBlock, Encoding.UTF8.GetString(buf, 0, n)));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
