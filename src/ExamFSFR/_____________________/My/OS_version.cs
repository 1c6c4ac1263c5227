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
		public static OutputState GetOS_version()
		{
			return default(OutputState);
		}
	}
}
