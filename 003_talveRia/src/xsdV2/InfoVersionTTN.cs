using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Notice of the TTN version in use (InfoVersionTTN), WBTypeUsed - WayBill_v3, WayBill_v4.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InfoVersionTTN")]
    public partial class InfoVersionTTN
    {
        public string ClientId { get; set; }

        public string WBTypeUsed { get; set; }
    }
}
