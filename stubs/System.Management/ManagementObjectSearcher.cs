// Заглушка System.Management для Mono: под Mono настоящая библиотека бросает
// NotImplementedException. Здесь только то, что вызывает MyWMI.
namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string query_string)
        {
        }

        public void Dispose()
        {
        }
    }
}
