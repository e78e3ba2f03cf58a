using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Mark ranges of a form: mark type and ranges of series and numbers.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ProductRef_v2")]
    public partial class MarkInfoType
    {
        public string Type { get; set; }

        [XmlArrayItem("Range", IsNullable = false)]
        public MarkRangeType[] ranges { get; set; }
    }
}
