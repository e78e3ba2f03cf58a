using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>TTN position and its form B history steps.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNHistoryF2Reg")]
    public partial class InformParentF2Type
    {
        public string Identity { get; set; }

        [XmlArrayItem("step", IsNullable = false)]
        public StepType[] HistF2 { get; set; }
    }
}
