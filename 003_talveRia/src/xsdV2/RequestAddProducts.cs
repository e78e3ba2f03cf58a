using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Query to add new products to the EGAIS catalogue (RequestAddProducts).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestAddProducts")]
    public partial class RequestAddProducts
    {
        public string ClientId { get; set; }

        public string RequestNumber { get; set; }

        public DateTime RequestDate { get; set; }

        public RequestAddSSPPositionType Content { get; set; }
    }
}
