namespace talveRia.MoreClass
{
    /// <summary>
    /// Declarant details for the alcohol declaration: address, contacts, director and
    /// chief accountant.
    /// </summary>
    public class DeclarationRequisites
    {
        public int Index;
        public string City;
        public string Street;
        public string Area;
        public string Place;
        public string House;
        public string Korpus;
        public string Room;
        public string Telefon;
        public string Email;
        public string FamDir;
        public string NameDir;
        public string SecNameDir;
        public string FamBuh;
        public string NameBuh;
        public string SecNameBuh;
    }
}
