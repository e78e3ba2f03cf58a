using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Movement history of form B (reply to the form B history query).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistForm2")]
    public partial class ReplyHistForm2
    {
        public string InformF2RegId { get; set; }

        public DateTime HistForm2Date { get; set; }

        [XmlArrayItem("OperationB", IsNullable = false)]
        public OperationBType[] HistoryF2 { get; set; }
    }
}
