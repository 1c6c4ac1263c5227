using System.Management;

namespace ExamFSFR.My
{
    public static class MyWMI
    {

        public static string GetInfo(string wmi_class_name, string property_name)
        {
            return null;
        }

        public static string GetAllInfo(string wmi_class_name)
        {
            return null;
        }


    }
}
