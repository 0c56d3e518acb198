/*
 * Wraps the one armor color a dye applies.
 */
using ArmorColors;

namespace PlayerItems
{
    public class ArmorDye
    {
        public ArmorColor Color;

        public ArmorDye(ArmorColor color)
        {
            Color = color;
        }
    }
}
