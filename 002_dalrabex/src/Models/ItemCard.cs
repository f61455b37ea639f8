/*
 * A menu card: the MenuEnumeration entry it stands for, its text and image, and an optional badge.
 */
using dalrabex.Enums;

namespace dalrabex.Models
{
    public class ItemCard
    {
        public MenuEnumeration Type { get; set; }
        public string Text { get; set; }
        public string ImageURL { get; set; }
        public bool MostraBadge { get; set; }
        public string Badge { get; set; }
    }
}
