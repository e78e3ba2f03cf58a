using System;
using System.Collections.Generic;
using System.IO;
using talveRia.MoreClass;
using talveRia.Utils;

namespace libReport
{
    /// <summary>
    /// FastReport report (.frx template): the template queries its data over the connection string, with report parameters.
    /// Shown through the report engine (ReportEngine).
    /// </summary>
    public class ReportFR
    {
        private readonly string fileName;
        private readonly string connectionString;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public ReportFR(string fileName, string connectionString) : this(fileName, connectionString, 0)
        {
        }

        /// <summary>
        /// mode - show mode of the report engine; 0 - preview, the stub engine has no other
        /// </summary>
        public ReportFR(string fileName, string connectionString, int mode)
        {
            this.fileName = fileName;
            this.connectionString = connectionString;
        }

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }

        /// <summary>
        /// Builds and shows the report
        /// </summary>
        public ResultFunc Show()
        {
            // relative template path: from the current folder, else from the program folder
            var template = File.Exists(fileName) || Path.IsPathRooted(fileName) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(template))
            {
                return new ResultFunc("Не найден шаблон отчёта " + Path.GetFullPath(fileName));
            }
            try
            {
                ReportEngine.Renderer.Show(template, connectionString, parameters, null, null);
                return new ResultFunc();
            }
            catch (Exception e)
            {
                Log.Add("Ошибка формирования отчёта " + fileName + ": " + e.Message, e.StackTrace);
                return new ResultFunc(e.Message);
            }
        }
    }
}
