/*
 * Provides static file-system helpers: formatting a byte count with 1024-based units, summing the
 * size of a file or directory tree, and finding an untaken file or folder name by appending a
 * bracketed counter.
 */
using System;
using System.IO;

namespace EventBuiredReport.Help
{
    public class FileInfoHelper
    {
        private static readonly string[] suffixes = { " B", " KB", " MB", " GB", " TB", " PB" };

        /// <summary>
        /// Stops at the first unit whose next step, 1024^(i+1), exceeds the number, then divides by
        /// the current unit. For 1536, the ratio first drops below 1 at 1024^2, giving "1.50 KB".
        /// Zero and negative numbers return in bytes. Values of 1024^6 or more come back as plain
        /// digits with no unit.
        /// </summary>
        public static string BytesToReadableValue(long number)
        {
            double divisor = 1;
            for (int i = 0; i < suffixes.Length; i++)
            {
                double nextDivisor = Math.Pow(1024, i + 1);
                if ((number / nextDivisor) < 1)
                    return (number / divisor).ToString("n2") + suffixes[i];
                divisor = nextDivisor;
            }
            return number.ToString();
        }

        /// <summary>
        /// 获取一个文件或目录大小
        /// </summary>
        /// <param name="dirPath">目录路径,如果是文件,则获取文件大小</param>
        /// <returns></returns>
        public static long GetDirectoryLength(string dirPath)
        {
            long len = 0;
            // Any path that is not an existing directory is treated as a file, so a missing path
            // makes FileInfo.Length throw.
            if (!Directory.Exists(dirPath)) //当Directory不存在
            {
                len = new FileInfo(dirPath).Length;
                return len;
            }
            //定义一个DirectoryInfo对象
            DirectoryInfo di = new DirectoryInfo(dirPath);
            //通过GetFiles方法，获取di目录中的所有文件的大小
            foreach (FileInfo fi in di.GetFiles())
            {
                len += fi.Length;
            }
            //获取di中所有的文件夹，并存到一个新的对象数组中，以进行递归
            DirectoryInfo[] dis = di.GetDirectories();
            if (dis.Length > 0)
            {
                for (int i = 0; i < dis.Length; i++)
                {
                    len += GetDirectoryLength(dis[i].FullName);
                }
            }
            return len;
        }

        /// <summary>
        /// 文件名校验
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="sufix"></param>
        /// <param name="duplicationCount"></param>
        /// <returns></returns>
        public static string DuplicateNameVerify(string fileName, string sufix, int? duplicationCount = null)
        {
            string fileResult;
            if (duplicationCount == null)
                fileResult = fileName + sufix;
            else
                fileResult = fileName + string.Format("({0})", duplicationCount) + sufix;

            // Only files are checked. For "report" and ".txt" with no count, it tries report.txt,
            // then report(1).txt, report(2).txt and so on, recursing once per taken name.
            if (File.Exists(fileResult))
            {
                int tempCount = duplicationCount ?? 0;
                tempCount++;
                return DuplicateNameVerify(fileName, sufix, tempCount);
            }
            return fileResult;
        }

        /// <summary>
        /// 获取空文件夹重名
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetNewFolderFullPath(string path)
        {
            string newPath = path;
            int count = 0;

            // Appends "(n)" to the whole path with no space, giving Folder(1), Folder(2) and so
            // on. Only directories are checked.
            while (Directory.Exists(newPath))
            {
                count++;
                newPath = String.Format("{0}({1})", path, count);
            }
            return newPath;
        }
    }
}
