/*
 * Checks the size-scaling helpers on StatMain and the MyWMI queries against values the runtime
 * itself reports. The coefficients are static, and the finally block sets COEF_CORRECT_SIZE back
 * to 1.
 */
using System;
using ExamFSFR.My;
using Xunit;

namespace ExamFSFR.Tests
{
    // Размеры форм и сведения WMI (под Mono - через заглушку stubs/System.Management)
    public class SystemTests
    {
        [Fact]
        public void CorrectSize_ScalesByTheCoefficients()
        {
            StatMain.SetInfo();
            Assert.Equal(100, StatMain.CorrectSize2(100));    // Xvfb: 96 точек на дюйм

            StatMain.COEF_CORRECT_SIZE = 1.5;
            StatMain.COEF_CORRECT_SIZE2 = 2;
            try
            {
                // CorrectSize scales by COEF_CORRECT_SIZE (100 × 1.5 = 150), and CorrectSize2
                // scales by COEF_CORRECT_SIZE2 (100 × 2 = 200).
                Assert.Equal(150, StatMain.CorrectSize(100));
                Assert.Equal(200, StatMain.CorrectSize2(100));
            }
            finally
            {
                StatMain.COEF_CORRECT_SIZE = 1;
            }
        }

        [Fact]
        public void WMI_AnswersFromThisMachine()
        {
            Assert.Equal(Environment.MachineName, MyWMI.GetInfo("Win32_ComputerSystem", "Name"));
            Assert.Contains("NumberOfLogicalProcessors: " + Environment.ProcessorCount, MyWMI.GetAllInfo("Win32_Processor"));
            // An unknown class gives an empty string from both methods rather than an exception.
            Assert.Equal("", MyWMI.GetInfo("Win32_Unknown", "Name"));
            Assert.Equal("", MyWMI.GetAllInfo("Win32_Unknown"));
        }
    }
}
