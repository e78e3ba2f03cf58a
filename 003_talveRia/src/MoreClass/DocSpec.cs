namespace talveRia.MoreClass
{
    /// <summary>
    /// Specification line passed to the document writer: position, accounting system article,
    /// quantity and price.
    /// </summary>
    public class DocSpec
    {
        public string Id;
        public string Article;
        public string ExtItem;
        public decimal Quantity;
        public decimal Price;
        public int ExpireDay;

        public DocSpec()
        {
        }

        public DocSpec(string article, decimal quantity)
        {
            Article = article;
            Quantity = quantity;
        }
    }
}
