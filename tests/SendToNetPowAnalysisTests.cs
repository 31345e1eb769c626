/*
 * Checks the exact line each SendToNetPowAnalysis report produces through AnalysisManager, which
 * prints the event name, the VIP state, then each property as key=value. Reported swaps
 * Console.Out for a StringWriter around one call and returns what was written, so each assertion
 * compares a single formatted line.
 */
using System;
using System.Globalization;
using System.IO;
using EventBuiredReport;
using Xunit;

namespace EventBuiredReport.Tests
{
    // Every report goes through the analytics stand-in, which writes to Console.Out: keep them in one class.
    public class SendToNetPowAnalysisTests
    {
        private static string Reported(Action report)
        {
            // The old writer is restored in finally, so a throwing report still leaves the console
            // as it was; TrimEnd drops the trailing newline.
            TextWriter old = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { report(); }
            finally { Console.SetOut(old); }
            return output.ToString().TrimEnd();
        }

        [Fact]
        public void CompletionRateSendsStepAndRequestIdUnderVipPassed()
        {
            Assert.Equal("decompress vip=True step_name=start requestId=r1",
                Reported(() => SendToNetPowAnalysis.ReportCompletionRate(EventBurieds.Decompress, "start", "r1", true)));
        }

        [Fact]
        public void UsageCountSendsNoProperties()
        {
            Assert.Equal("file_preview vip=False",
                Reported(() => SendToNetPowAnalysis.ReportUsageCount(EventBurieds.Preview, false)));
        }

        [Fact]
        public void SatisfactionSurveyAlwaysGoesOutAsOneEvent()
        {
            Assert.Equal("satisfaction_survey vip=True function_name=compress is_like=yes",
                Reported(() => SendToNetPowAnalysis.ReportSatisfactionSurvey("yes", "compress", true)));
        }

        [Fact]
        public void UnzipErrorReadsSizeFromDiskAndSendsNothingWhenFileIsGone()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(file, new byte[1536]);
            Assert.Equal("UnzipError vip=False FullName=" + file + " Extension=.zip FileSize=1.50 KB ErrorResult=3 ErrorMessage=bad",
                Reported(() => SendToNetPowAnalysis.ReportUnzipErrorCustomEvent(file, 3, "bad", false)));

            File.Delete(file);
            // With the file gone the call throws FileNotFoundException before anything is written,
            // so the captured output is empty.
            Assert.Equal("", Reported(() => Assert.Throws<FileNotFoundException>(
                () => SendToNetPowAnalysis.ReportUnzipErrorCustomEvent(file, 3, "bad", false))));
        }

        [Fact]
        public void PageEventSendsLocationAlwaysAndFormatOnlyWhenGiven()
        {
            // Without a location the key still appears with an empty value, while unzip_format is
            // added only when a format is passed.
            Assert.Equal("main_page vip=True event_location=",
                Reported(() => SendToNetPowAnalysis.ReportPageCustomEvent(EventBurieds.MainPage, true)));
            Assert.Equal("vip_page vip=False event_location=banner unzip_format=rar",
                Reported(() => SendToNetPowAnalysis.ReportPageCustomEvent(EventBurieds.VipPage, false, "banner", "rar")));
        }

        [Fact]
        public void CustomEventKeepsVipStateThePreviousCallLeft()
        {
            // This call sets the VIP state to true; the next call's false flags do not change the
            // vip field, which stays True, and one of them shows up as the IsVip property instead.
            Reported(() => SendToNetPowAnalysis.ReportUsageCount(EventBurieds.ExitApp, true));
            Assert.Equal("exit_app_times vip=True IsLogin=未登录 Times=2 IsVip=False ActiveDay=5",
                Reported(() => SendToNetPowAnalysis.ReportCustomEvent(EventBurieds.ExitAppTimes, false, 2, false, 5)));
        }
    }
}
