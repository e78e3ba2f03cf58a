using System.Xml;
using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01", IsNullable = false)]
    public partial class Documents
    {
        /// <summary>EGAIS namespace prefixes in the document root.</summary>
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces Xmlns { get; set; } = new XmlSerializerNamespaces(new[]
        {
            new XmlQualifiedName("xsi", "http://www.w3.org/2001/XMLSchema-instance"),
            new XmlQualifiedName("ns", "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01"),
            new XmlQualifiedName("c", "http://fsrar.ru/WEGAIS/Common"),
            new XmlQualifiedName("ce", "http://fsrar.ru/WEGAIS/CommonV3"),
            new XmlQualifiedName("oref", "http://fsrar.ru/WEGAIS/ClientRef_v2"),
            new XmlQualifiedName("pref", "http://fsrar.ru/WEGAIS/ProductRef_v2"),
            new XmlQualifiedName("qp", "http://fsrar.ru/WEGAIS/QueryParameters"),
            new XmlQualifiedName("qf", "http://fsrar.ru/WEGAIS/QueryFormAB"),
            new XmlQualifiedName("qf2", "http://fsrar.ru/WEGAIS/QueryFormF1F2"),
            new XmlQualifiedName("tc", "http://fsrar.ru/WEGAIS/Ticket"),
            new XmlQualifiedName("ctc", "http://fsrar.ru/WEGAIS/ConfirmTicket"),
            new XmlQualifiedName("wa", "http://fsrar.ru/WEGAIS/ActTTNSingle"),
            new XmlQualifiedName("wa2", "http://fsrar.ru/WEGAIS/ActTTNSingle_v2"),
            new XmlQualifiedName("wa3", "http://fsrar.ru/WEGAIS/ActTTNSingle_v3"),
            new XmlQualifiedName("wa4", "http://fsrar.ru/WEGAIS/ActTTNSingle_v4"),
            new XmlQualifiedName("wb", "http://fsrar.ru/WEGAIS/TTNSingle_v3"),
            new XmlQualifiedName("wb4", "http://fsrar.ru/WEGAIS/TTNSingle_v4"),
            new XmlQualifiedName("ainp", "http://fsrar.ru/WEGAIS/ActChargeOn_v2"),
            new XmlQualifiedName("iab", "http://fsrar.ru/WEGAIS/ActInventoryF1F2Info"),
            new XmlQualifiedName("awr", "http://fsrar.ru/WEGAIS/ActWriteOff_v3"),
            new XmlQualifiedName("awr4", "http://fsrar.ru/WEGAIS/ActWriteOff_v4"),
            new XmlQualifiedName("ains", "http://fsrar.ru/WEGAIS/ActChargeOnShop_v2"),
            new XmlQualifiedName("awrs", "http://fsrar.ru/WEGAIS/ActWriteOffShop_v2"),
            new XmlQualifiedName("tts", "http://fsrar.ru/WEGAIS/TransferToShop"),
            new XmlQualifiedName("tfs", "http://fsrar.ru/WEGAIS/TransferFromShop"),
            new XmlQualifiedName("afbc", "http://fsrar.ru/WEGAIS/ActFixBarCode"),
            new XmlQualifiedName("aufbc", "http://fsrar.ru/WEGAIS/ActUnFixBarCode"),
            new XmlQualifiedName("qbc", "http://fsrar.ru/WEGAIS/QueryBarcode"),
            new XmlQualifiedName("ck", "http://fsrar.ru/WEGAIS/ChequeV4"),
            new XmlQualifiedName("mskr", "http://fsrar.ru/WEGAIS/Route"),
            new XmlQualifiedName("mskcr", "http://fsrar.ru/WEGAIS/CancelRoute")
        });

        public SenderInfo Owner { get; set; }

        public DocBody Document { get; set; }

        [XmlAttribute]
        public string Version { get; set; }
    }
}
