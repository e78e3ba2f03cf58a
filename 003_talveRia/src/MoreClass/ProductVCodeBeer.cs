namespace talveRia.MoreClass
{
    /// <summary>
    /// EGAIS product kinds counted as beer, without excise marks: 500, 510 - beer,
    /// 520 - beer-based drinks, 261, 262, 263 - cider, poiré, mead.
    /// </summary>
    public static class ProductVCodeBeer
    {
        public static readonly string[] Codes = { "500", "510", "520", "261", "262", "263" };

        /// <summary>
        /// List for SQL "ProductVCode in (...)": the column is a string, so the codes are quoted.
        /// </summary>
        public static readonly string CodesIn = "'" + string.Join("','", Codes) + "'";
    }
}
