using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Mark range: series (Rank), first and last number.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "RangeType", Namespace = "http://fsrar.ru/WEGAIS/ProductRef_v2")]
    public partial class MarkRangeType
    {
        public string Identity { get; set; }

        public string Rank { get; set; }

        public string Start { get; set; }

        public string Last { get; set; }
    }
}
