using System;

namespace talveRia.MoreClass
{
    /// <summary>
    /// Cheque header (table Checks). Shift and number 0 - taken from the database on save.
    /// </summary>
    public class CheckInfo
    {
        public string Kassa;
        public int Shift;
        public int Number;
        public DateTime Date = DateTime.Now;
        public bool IsSale = true;
        public string Comment;
    }
}
