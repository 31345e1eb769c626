/*
 * Checks FileInfoHelper against real files: size text, recursive folder size, and numbered names
 * for clashing files and folders. Each test makes its own GUID-named folder through NewTempFolder
 * and deletes it at the end, so runs do not see each other's files.
 */
using System;
using System.Globalization;
using System.IO;
using EventBuiredReport.Help;
using Xunit;

namespace EventBuiredReport.Tests
{
    public class FileInfoHelperTests
    {
        private static string NewTempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void BytesToReadableValueUses1024StepsAndNoUnitPastPB()
        {
            // Pins the culture so the group separator and decimal point in the expected strings do
            // not depend on the machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("500.00 B", FileInfoHelper.BytesToReadableValue(500));
            Assert.Equal("1.50 KB", FileInfoHelper.BytesToReadableValue(1536));
            // 1023 << 50 is 1023 PB, still below the next 1024 step, so PB is the last unit
            // reached and the comma shows digit grouping.
            Assert.Equal("1,023.00 PB", FileInfoHelper.BytesToReadableValue(1023L << 50));
            // 1 << 60 is 1024 PB, one step past PB, and the expected text is just the plain number
            // with no unit.
            Assert.Equal((1L << 60).ToString(), FileInfoHelper.BytesToReadableValue(1L << 60));
        }

        [Fact]
        public void GetDirectoryLengthSumsSubfoldersAndTakesAFileAsItsLength()
        {
            string dir = NewTempFolder();
            Directory.CreateDirectory(Path.Combine(dir, "a", "b"));
            File.WriteAllBytes(Path.Combine(dir, "top.bin"), new byte[10]);
            File.WriteAllBytes(Path.Combine(dir, "a", "b", "deep.bin"), new byte[32]);
            // 10 bytes at the top plus 32 bytes two levels down gives 42, so nested folders are
            // counted.
            Assert.Equal(42, FileInfoHelper.GetDirectoryLength(dir));
            Assert.Equal(32, FileInfoHelper.GetDirectoryLength(Path.Combine(dir, "a", "b", "deep.bin")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DuplicateNameVerifyNumbersClashingFiles()
        {
            string a = Path.Combine(NewTempFolder(), "a");
            Assert.Equal(a + ".zip", FileInfoHelper.DuplicateNameVerify(a, ".zip"));
            File.WriteAllText(a + ".zip", "");
            Assert.Equal(a + "(1).zip", FileInfoHelper.DuplicateNameVerify(a, ".zip"));
            File.WriteAllText(a + "(1).zip", "");
            Assert.Equal(a + "(2).zip", FileInfoHelper.DuplicateNameVerify(a, ".zip"));
            Directory.Delete(Path.GetDirectoryName(a), true);
        }

        [Fact]
        public void GetNewFolderFullPathNumbersClashingFoldersButNotFiles()
        {
            string x = Path.Combine(NewTempFolder(), "x");
            File.WriteAllText(x, "");
            // A plain file named x is not a clash for a folder name, so x comes back unchanged.
            Assert.Equal(x, FileInfoHelper.GetNewFolderFullPath(x));
            File.Delete(x);
            Directory.CreateDirectory(x);
            Assert.Equal(x + "(1)", FileInfoHelper.GetNewFolderFullPath(x));
            Directory.CreateDirectory(x + "(1)");
            Assert.Equal(x + "(2)", FileInfoHelper.GetNewFolderFullPath(x));
            Directory.Delete(Path.GetDirectoryName(x), true);
        }
    }
}
