using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Form B (reply to QueryFormF2).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyForm2")]
    public partial class ReplyForm2
    {
        public string InformF2RegId { get; set; }

        public string TTNNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime TTNDate { get; set; }

        public OrgInfoReply_v2 Shipper { get; set; }

        public OrgInfoReply_v2 Consignee { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime ShippingDate { get; set; }

        [XmlIgnore]
        public bool ShippingDateSpecified { get; set; }

        public ProductInfoReply_v2 Product { get; set; }

        public decimal Quantity { get; set; }

        public decimal ExciseRate { get; set; }

        [XmlIgnore]
        public bool ExciseRateSpecified { get; set; }

        public MarkInfoType MarkInfo { get; set; }
    }
}
