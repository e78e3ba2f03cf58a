using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Query to cancel an act of putting on balance (RequestRepealACO).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealACO")]
    public partial class RequestRepealACO
    {
        public string ClientId { get; set; }

        public string RequestNumber { get; set; }

        public DateTime RequestDate { get; set; }

        public string ACORegId { get; set; }
    }
}
