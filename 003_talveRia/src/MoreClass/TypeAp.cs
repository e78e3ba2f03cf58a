namespace talveRia.MoreClass
{
    /// <summary>
    /// ActChargeOn.TypeAp: 0 - non-excise goods counted by item (beer etc.),
    /// 1 - excise goods with marks.
    /// </summary>
    public enum TypeAp
    {
        Nomenclaturea = 0
    }
}
