using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Unprocessed TTNs of the consignee (reply ReplyNATTN to QueryNATTN).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyNoAnswerTTN")]
    public partial class ReplyNoAnswerTTN
    {
        public string Consignee { get; set; }

        public DateTime ReplyDate { get; set; }

        [XmlArrayItem("NoAnswer", IsNullable = false)]
        public NoAnswerType[] ttnlist { get; set; }
    }
}
