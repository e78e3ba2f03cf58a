using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Marks in register 3 rests by form B (reply to QueryRestBCode).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestBCode")]
    public partial class ReplyRestBCode
    {
        public DateTime RestsDate { get; set; }

        public string Inform2RegId { get; set; }

        [XmlArrayItem("amc", Namespace = "http://fsrar.ru/WEGAIS/CommonV3", IsNullable = false)]
        public string[] MarkInfo { get; set; }
    }
}
