namespace talveRia.MoreClass
{
    /// <summary>
    /// Id of the created document and related data (e.g. a log of lines).
    /// </summary>
    public class IdObject
    {
        public int Id;
        public object Obj;

        public IdObject(int id, object obj)
        {
            Id = id;
            Obj = obj;
        }
    }
}
