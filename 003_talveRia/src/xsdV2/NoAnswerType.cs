using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Unprocessed TTN.</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyNoAnswerTTN")]
    public partial class NoAnswerType
    {
        public string WbRegID { get; set; }

        public string ttnNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime ttnDate { get; set; }

        public string Shipper { get; set; }
    }
}
