using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using talveRia.Utils;

namespace libReport
{
    /// <summary>
    /// Local ReportViewer report (.rdlc template): the program passes data as data sets named as the
    /// template's sets. The template is sought by name, then in reports of the current and program folders.
    /// </summary>
    public class ReportPreview
    {
        private readonly string fileName;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private readonly Dictionary<string, DataTable> dataSets = new Dictionary<string, DataTable>();

        public ReportPreview(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Report data set name - the first table of dataSet
        /// </summary>
        public void AddDataSet(DataSet dataSet, string name)
        {
            dataSets[name] = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable(name);
        }

        public void SetParameters(Dictionary<string, string> values)
        {
            foreach (var v in values)
            {
                parameters[v.Key] = v.Value;
            }
        }

        private string FindTemplate()
        {
            foreach (var path in new[] { fileName, Path.Combine("reports", fileName), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reports", fileName) })
            {
                if (File.Exists(path)) return path;
            }
            return null;
        }

        /// <summary>
        /// Shows the report; an error is shown as a message
        /// </summary>
        public void Show(IWin32Window owner)
        {
            var template = FindTemplate();
            if (template == null)
            {
                Messages.Error(owner, "Не найден шаблон отчёта " + fileName);
                return;
            }
            try
            {
                ReportEngine.Renderer.Show(template, null, parameters, dataSets, owner);
            }
            catch (Exception e)
            {
                Log.Add("Ошибка формирования отчёта " + fileName + ": " + e.Message, e.StackTrace);
                Messages.Error(owner, "Ошибка формирования отчёта\n" + e.Message);
            }
        }
    }
}
