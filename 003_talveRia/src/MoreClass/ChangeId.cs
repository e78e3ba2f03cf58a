namespace talveRia.MoreClass
{
    /// <summary>
    /// Pending change of the producer id (isSupp = false) or supplier id
    /// (isSupp = true) when declarations are merged.
    /// </summary>
    public class ChangeId
    {
        public int old;
        public int now;
        public bool isSupp;
    }
}
