using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Form A (reply to QueryFormF1).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyForm1")]
    public partial class ReplyForm1
    {
        public string InformF1RegId { get; set; }

        public OrgInfoReply_v2 OriginalClient { get; set; }

        public string OriginalDocNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime OriginalDocDate { get; set; }

        public ProductInfoReply_v2 Product { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime BottlingDate { get; set; }

        [XmlIgnore]
        public bool BottlingDateSpecified { get; set; }

        public decimal Quantity { get; set; }

        public string EGAISNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime EGAISDate { get; set; }

        public string GTDNUMBER { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime GTDDate { get; set; }

        [XmlIgnore]
        public bool GTDDateSpecified { get; set; }

        public MarkInfoType MarkInfo { get; set; }
    }
}
