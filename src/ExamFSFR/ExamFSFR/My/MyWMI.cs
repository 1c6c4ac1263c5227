/*
 * Reads Windows Management Instrumentation data by running a select-all query on a class name. One
 * method returns a single property of the first instance found; the other lists every property of
 * every instance as "name: value" lines.
 */
using System.Management;
using System.Text;

namespace ExamFSFR.My
{
    public static class MyWMI
    {

        public static string GetInfo(string wmi_class_name, string property_name)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM " + wmi_class_name))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    object value = obj[property_name];

                    // Returns inside the loop, so only the first instance counts; a null property
                    // value gives an empty string.
                    return value == null ? "" : value.ToString();
                }
            }

            // Reached only when the query yields no instance.
            return "";
        }

        public static string GetAllInfo(string wmi_class_name)
        {
            StringBuilder info = new StringBuilder();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM " + wmi_class_name))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    foreach (PropertyData property in obj.Properties)
                        info.AppendLine(property.Name + ": " + property.Value);
                }
            }

            return info.ToString();
        }


    }
}
