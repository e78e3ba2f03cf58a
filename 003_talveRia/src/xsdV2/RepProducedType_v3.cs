using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>
    /// Production report (document RepProducedProduct_v3): header RepProducedTypeHeader and positions.
    /// </summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct_v3")]
    public partial class RepProducedType_v3
    {
        public string Identity { get; set; }

        public RepProducedTypeHeader Header { get; set; }

        [XmlArrayItem("Position", IsNullable = false)]
        public PositionType7[] Content { get; set; }
    }
}
