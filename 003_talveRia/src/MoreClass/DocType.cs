namespace talveRia.MoreClass
{
    /// <summary>
    /// Act type ActChargeOn.Type: 0 - putting on balance (receipt), 1 - write-off (expense).
    /// </summary>
    public enum DocType
    {
        Income = 0,
        Wholesale = 1
    }
}
