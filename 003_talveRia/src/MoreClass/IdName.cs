namespace talveRia.MoreClass
{
    /// <summary>
    /// Key and name of the record picked in a catalogue.
    /// </summary>
    public class IdName<T>
    {
        public T Id;
        public string Name;

        public IdName(T id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
