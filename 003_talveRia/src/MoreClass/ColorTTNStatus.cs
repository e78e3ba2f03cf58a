using System.Drawing;

namespace talveRia.MoreClass
{
    /// <summary>
    /// Document state filter item: the colour such documents are marked with, and the caption.
    /// </summary>
    public class ColorTTNStatus
    {
        public Color Color;
        public string ItemName;

        public ColorTTNStatus(Color color, string itemName)
        {
            Color = color;
            ItemName = itemName;
        }

        public override string ToString()
        {
            return ItemName;
        }
    }
}
