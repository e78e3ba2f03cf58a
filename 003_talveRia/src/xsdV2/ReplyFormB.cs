using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    /// <summary>Form B (reply to QueryFormB).</summary>
    [GeneratedCode("System.Xml", "4.6.81.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyFormB")]
    public partial class ReplyFormB
    {
        public string InformBRegId { get; set; }

        public string InformARegId { get; set; }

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
    }
}
