using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace talveRia.Utils
{
    public static class UtilsMore
    {
        /// <summary>
        /// Creates the file's folder if missing.
        /// </summary>
        public static void CheckPath(string fileName)
        {
            string dir = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>
        /// Compares the contents of two files byte by byte.
        /// </summary>
        public static bool EqualsFiles(string fileName1, string fileName2)
        {
            return File.ReadAllBytes(fileName1).SequenceEqual(File.ReadAllBytes(fileName2));
        }

        /// <summary>
        /// Excise mark code: old-style PDF417 (68 characters) or new-style DataMatrix
        /// (150 characters), Latin capitals and digits only. In PDF417, characters 4-19 carry
        /// the alcohol code, which must decode to at most 19 digits.
        /// </summary>
        public static bool CheckMarkCode(string code)
        {
            if (code == null || (code.Length != 68 && code.Length != 150))
            {
                return false;
            }
            foreach (char c in code)
            {
                if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z')))
                {
                    return false;
                }
            }
            return code.Length == 150 || !string.IsNullOrEmpty(Base36.DecodeAlcCode(code));
        }

        /// <summary>
        /// DataMatrix content of an old-style mark: type (3 digits), '-', series (3 digits), number
        /// (8 or 9 digits) and maybe 18 more digits. Lengths 15, 16, 33 and 34, as loading into
        /// a query by marks parses them.
        /// </summary>
        public static bool CheckDataMatrix(string code)
        {
            return code != null && Regex.IsMatch(code, @"^[0-9]{3}-[0-9]{11,12}([0-9]{18})?$");
        }

        /// <summary>
        /// Replaces characters not allowed in file names (on Windows and this system) with '_'.
        /// </summary>
        public static string CheckFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            var invalid = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray();
            var chars = fileName.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] < ' ' || invalid.Contains(chars[i]))
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// Report templates open by the path "reports/...", from the current folder or, if they are not
        /// there, from the program folder (ReportFR, ReportPreview); the working directory is not changed.
        /// </summary>
        public static bool CheckFilesReport()
        {
            const string folder = "reports";
            if (Directory.Exists(folder))
            {
                return true;
            }
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (Directory.Exists(Path.Combine(baseDir, folder)))
            {
                return true;
            }
            Messages.Error(null, "Не найдена папка с шаблонами отчётов: " + Path.Combine(baseDir, folder));
            return false;
        }

        /// <summary>
        /// Deletes the file if it exists; a deletion error goes to the log.
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return;
            }
            try
            {
                File.Delete(fileName);
            }
            catch (Exception ex)
            {
                Log.Add("Не удалось удалить файл " + fileName, ex.Message);
            }
        }

        /// <summary>
        /// Opens the file with its associated program.
        /// </summary>
        public static void OpenFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                Messages.Warning(null, "Файл не найден: " + fileName);
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log.Add("Не удалось открыть файл " + fileName, ex.Message);
                Messages.Error(null, "Не удалось открыть файл " + fileName + "\n" + ex.Message);
            }
        }
    }
}
