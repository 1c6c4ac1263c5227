/*
 * Maps the running platform and its version string to an OSVersion value by testing the string
 * against fixed prefixes in a set order. The platform ID both screens out non-Windows systems and
 * splits the shared 4.0 prefix between Windows 95 and NT 4.
 */
using System;
using System.Runtime.CompilerServices;
using ExamFSFR;
using ExamFSFR.My;

namespace ExamFSFR.My
{
	public static class OS_version
	{
		private const string Windows3Prefix = "3.";

		private const string Windows95Prefix = "4.0.";

		private const string Windows95AltPrefix = "4.00.";

		private const string Windows98Prefix = "4.10.";

		private const string Windows2000Prefix = "5.0.";

		private const string WindowsServer2003Prefix = "5.2.";

		private const string WindowsXPPrefix = "5.1.";

		private const string WindowsVistaPrefix = "6.0.";

		private const string Windows7Prefix = "6.1.";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OSVersion GetOS_version()
		{
			OperatingSystem os = Environment.OSVersion;
			string version = os.Version.ToString();

			// Only the three Windows platform IDs reach the prefix tests; any other platform
			// returns Unknown at once.
			if (os.Platform != PlatformID.Win32S && os.Platform != PlatformID.Win32Windows && os.Platform != PlatformID.Win32NT)
				return OSVersion.Unknown;

			if (version.StartsWith(Windows3Prefix))
				return OSVersion.Windows_3;
			// For example, "4.0.1381.0" on Win32NT gives Windows_NT_4; on Win32S it matches
			// neither branch, fails every later prefix and ends as Unknown.
			if (version.StartsWith(Windows95Prefix) || version.StartsWith(Windows95AltPrefix))
			{
				if (os.Platform == PlatformID.Win32Windows)
					return OSVersion.Windows_95;
				if (os.Platform == PlatformID.Win32NT)
					return OSVersion.Windows_NT_4;
			}
			if (version.StartsWith(Windows98Prefix))
				return OSVersion.Windows_98;
			if (version.StartsWith(Windows2000Prefix))
				return OSVersion.Windows_Server_2000;
			if (version.StartsWith(WindowsXPPrefix))
				return OSVersion.Windows_XP;
			if (version.StartsWith(WindowsServer2003Prefix))
				return OSVersion.Windows_Server_2003;
			if (version.StartsWith(WindowsVistaPrefix))
				return OSVersion.Windows_Vista;
			if (version.StartsWith(Windows7Prefix))
				return OSVersion.Windows_7;

			// Versions matching no listed prefix, such as "6.2.9200.0", land here.
			return OSVersion.Unknown;
		}
	}
}
