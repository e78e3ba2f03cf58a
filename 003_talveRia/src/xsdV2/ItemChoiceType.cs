using System.Xml.Serialization;

namespace talveRia.xsdV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        Ticket,

        WayBillAct,

        ConfirmTicket,

        QueryAP,

        QueryFormA,

        QueryFormB,

        WayBillAct_v2,

        ActChargeOn_v2,

        /// <remarks>Query of form B (QueryFormF2) by FB- number.</remarks>
        [XmlEnum("QueryFormF2")]
        query_form_1,

        TransferFromShop,

        TransferToShop,

        /// <remarks>Query of rests on the shop floor (QueryRestsShop_v2).</remarks>
        [XmlEnum("QueryRestsShop_v2")]
        RequestShopRests,

        ActChargeOnShop_v2,

        ActWriteOffShop_v2,

        QueryBarcode,

        WayBill_v3,

        ActWriteOff_v3,

        WayBillAct_v3,

        ActFixBarCode,

        ActUnFixBarCode,

        WayBill_v4,

        WayBillAct_v4,

        Route,

        CancelRoute,

        ActWriteOff_v4,

        ChequeV4,

        QueryClients_v2,

        QueryRests_v2,

        QueryNATTN,

        QueryFormBHistory,

        QueryHistoryRestShop,

        InfoVersionTTN,

        RequestRepealWB,

        ConfirmRepealWB,

        RequestRepealACO,

        RequestRepealAWO,

        RequestAddProducts,

        TTNInformF2Reg,

        ReplyRests_v2,

        ReplyRestsShop_v2,

        ReplyAP_v2,

        ReplyClient_v2,

        ReplyForm1,

        ReplyForm2,

        ReplyHistForm2,

        ReplyNATTN,

        ReplyBarcode,

        ReplyRestBCode,

        TTNHistoryF2Reg,

        ActInventoryInformF2Reg,

        ReplyHistoryShop,

        RepProducedProduct_v3,

        QueryResendDoc,

        QueryRestBCode,

        ReplyFormA,

        ReplyFormB,
    }
}
