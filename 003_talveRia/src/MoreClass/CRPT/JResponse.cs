using talveRia.Enums;

namespace talveRia.MoreClass.CRPT
{
    /// <summary>
    /// CRPT reply on a document's state (doc/{id}/info).
    /// </summary>
    public class JResponse
    {
        public EnumStatusCrptDoc status;
        public string downloadDesc;
    }
}
