/*
 * Runs each reporting call once against a throwaway folder and prints the FileInfoHelper results
 * for it. Main builds a uniquely named temp folder holding a 1536-byte a.zip and a 500-byte
 * sub/b.txt. It sends eight events through SendToNetPowAnalysis, prints the size, name and
 * folder-path results, and deletes the folder in the finally block even if a call throws.
 */
using System;
using System.IO;
using EventBuiredReport;
using EventBuiredReport.Help;

namespace Example
{
    public class Program
    {
        public static void Main()
        {
            string dir = Path.Combine(Path.GetTempPath(), "EventBuiredReport-example-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            string zip = Path.Combine(dir, "a.zip");
            // The zip has to exist on disk because the unzip-error report reads its size from the
            // file and throws when the file is missing.
            File.WriteAllBytes(zip, new byte[1536]);
            File.WriteAllBytes(Path.Combine(dir, "sub", "b.txt"), new byte[500]);
            try
            {
                SendToNetPowAnalysis.ReportCompletionRate(EventBurieds.Decompress, "start", "run-1", true);
                SendToNetPowAnalysis.ReportCompletionRate(EventBurieds.DecompressFinish, "finish", "run-1", true);
                SendToNetPowAnalysis.ReportUsageCount(EventBurieds.Preview, false);
                SendToNetPowAnalysis.ReportSatisfactionSurvey("like", EventBurieds.Compress, true);
                SendToNetPowAnalysis.ReportUnzipErrorCustomEvent(zip, 3, "wrong password", false);
                SendToNetPowAnalysis.ReportPageCustomEvent(EventBurieds.MainPage, true, "home");
                SendToNetPowAnalysis.ReportPageCustomEvent(EventBurieds.VipPage, false, "banner", "rar");
                SendToNetPowAnalysis.ReportCustomEvent(EventBurieds.ExitAppTimes, true, 2, true, 5);

                Console.WriteLine("BytesToReadableValue(500) = " + FileInfoHelper.BytesToReadableValue(500));
                Console.WriteLine("BytesToReadableValue(1536) = " + FileInfoHelper.BytesToReadableValue(1536));
                Console.WriteLine("GetDirectoryLength = " + FileInfoHelper.GetDirectoryLength(dir));
                // a.zip already exists here, so by the tests' rule the name comes back numbered as
                // a(1).zip.
                Console.WriteLine("DuplicateNameVerify = " + FileInfoHelper.DuplicateNameVerify(Path.Combine(dir, "a"), ".zip"));
                // sub already exists as a folder, so the tests' rule gives sub(1).
                Console.WriteLine("GetNewFolderFullPath = " + FileInfoHelper.GetNewFolderFullPath(Path.Combine(dir, "sub")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
