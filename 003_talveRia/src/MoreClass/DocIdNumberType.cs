namespace talveRia.MoreClass
{
    /// <summary>
    /// Document open in a panel: row key and the fields its handling depends on. Fields, not
    /// properties, because panels fill them through int.TryParse(..., out doc.Id).
    /// </summary>
    public class DocIdNumberType
    {
        public int Id;
        public string Number;
        public int Type;
        public int Status;
        public int TypeAp;
        public int XsdVersion;
        /// <summary>
        /// Accounting system document type (WI, IW ...) the waybill was made from.
        /// </summary>
        public string SmDocType;
    }
}
