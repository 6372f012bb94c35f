// Stand-in for the framework's System.Management: WMI does not run under Mono. Only what
// SystemDriverHelper calls. "select * from Win32_PnPEntity" lists the Plug-and-Play device names,
// one a line, of the text file that the appSetting "PnPEntityNamesFile" names (relative to the
// program's folder); each device has the one property "Name".
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var collection = new ManagementObjectCollection();
            if (queryString.Trim().EndsWith(" Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PnPEntityNamesFile"]);
                foreach (var name in File.ReadAllLines(file).Where(a => a.Trim().Length > 0))
                {
                    var device = new ManagementBaseObject();
                    device.Properties.Add("Name", new PropertyData { Value = name.Trim() });
                    collection.Add(device);
                }
            }
            return collection;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>
    {
    }

    public class ManagementBaseObject
    {
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
