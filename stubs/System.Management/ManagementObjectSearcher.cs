// Заглушка System.Management для Mono: под Mono настоящая библиотека бросает
// NotImplementedException. Здесь только то, что вызывает MyWMI; ответы - с этой машины:
// Win32_OperatingSystem (Caption, Version), Win32_ComputerSystem (Name),
// Win32_Processor (Name, NumberOfLogicalProcessors); у других классов экземпляров нет.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _class_name;

        // запрос вида "SELECT * FROM класс"
        public ManagementObjectSearcher(string query_string)
        {
            string[] words = query_string.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, word => word.Equals("FROM", StringComparison.OrdinalIgnoreCase));

            // Only the word after FROM is kept, so WHERE clauses and selected property names are
            // ignored, unlike the real searcher, which applies the whole WQL query.
            _class_name = from >= 0 && from + 1 < words.Length ? words[from + 1] : "";
        }

        public List<ManagementObject> Get()
        {
            List<ManagementObject> objects = new List<ManagementObject>();

            switch (_class_name.ToLowerInvariant())
            {
                case "win32_operatingsystem":
                    objects.Add(new ManagementObject(
                        new PropertyData("Caption", Environment.OSVersion.VersionString),
                        new PropertyData("Version", Environment.OSVersion.Version.ToString())));
                    break;
                case "win32_computersystem":
                    objects.Add(new ManagementObject(new PropertyData("Name", Environment.MachineName)));
                    break;
                case "win32_processor":
                    objects.Add(new ManagementObject(
                        new PropertyData("Name", ProcessorName()),
                        new PropertyData("NumberOfLogicalProcessors", (uint)Environment.ProcessorCount)));
                    break;
            }

            return objects;
        }

        // "model name" из /proc/cpuinfo
        private static string ProcessorName()
        {
            if (!File.Exists("/proc/cpuinfo"))
                return "";

            string line = File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name"));

            return line == null ? "" : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        public List<PropertyData> Properties { get; private set; }

        public ManagementObject(params PropertyData[] properties)
        {
            Properties = new List<PropertyData>(properties);
        }

        public object this[string property_name]
        {
            get
            {
                PropertyData property = Properties.Find(p => p.Name.Equals(property_name, StringComparison.OrdinalIgnoreCase));

                // An unknown property gives null here, while the real indexer throws
                // ManagementException.
                return property == null ? null : property.Value;
            }
        }
    }

    public class PropertyData
    {
        public string Name { get; private set; }
        public object Value { get; private set; }

        public PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
