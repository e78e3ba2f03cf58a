using System;

namespace talveRia.MoreClass
{
    /// <summary>
    /// Stocktaking document header (table Invent).
    /// </summary>
    public class Inventory
    {
        public DateTime Date;
        public string Note;
        public int DocType;
        public int TypeAp;
    }
}
