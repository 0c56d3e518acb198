/*
 * Turns a ColorsToSet value into a new ArmorDye by looking it up in a fixed table of 69 armor
 * colors, each built from an enum value and a hex color string. The table is built once by the
 * class's static initialization and is never changed afterwards, so every lookup sees the same
 * entries. The class keeps no other state, and its lookup needs no setup or order of calls.
 */
using System;
using ArmorColors;

namespace PlayerItems
{
    /// <summary>
    /// Static, so the one table is shared by every caller; the array field is readonly only as a
    /// reference, and being private it is reached only through GetDyeFromEnum.
    /// </summary>
    public static class PlayerItemManager
    {
        // The game's dyes, one for each entry of ColorsToSet, in its order.
        private static readonly ArmorColor[] Dyes = {
            new ArmorColor(ColorsToSet.LighterGold, "#F5DE8C"),
            new ArmorColor(ColorsToSet.Gold, "#D4AF37"),
            new ArmorColor(ColorsToSet.DarkGold, "#9C7A1C"),
            new ArmorColor(ColorsToSet.GreyishWhite, "#DCDCD6"),
            new ArmorColor(ColorsToSet.LightOrange, "#FFB366"),
            new ArmorColor(ColorsToSet.DarkOrange, "#CC5500"),
            new ArmorColor(ColorsToSet.DarkRed, "#8B0000"),
            new ArmorColor(ColorsToSet.RedishOrange, "#E2531F"),
            new ArmorColor(ColorsToSet.LightRed, "#FF6666"),
            new ArmorColor(ColorsToSet.Red, "#CC1111"),
            new ArmorColor(ColorsToSet.LightPink, "#FFC0CB"),
            new ArmorColor(ColorsToSet.Pink, "#FF80AB"),
            new ArmorColor(ColorsToSet.LightPurple, "#B388EB"),
            new ArmorColor(ColorsToSet.Purple, "#7B2CBF"),
            new ArmorColor(ColorsToSet.DarkPurple, "#4A1A6B"),
            new ArmorColor(ColorsToSet.DarkBlue, "#0A1F5C"),
            new ArmorColor(ColorsToSet.WhiteishBlue, "#E0EEFF"),
            new ArmorColor(ColorsToSet.LightBlue, "#7FB2F0"),
            new ArmorColor(ColorsToSet.Blue, "#1F4FCC"),
            new ArmorColor(ColorsToSet.DarkUpgrade, "#2E2A3A"),
            new ArmorColor(ColorsToSet.LightUpgrade, "#8A84A3"),
            new ArmorColor(ColorsToSet.DarkSteel, "#434B52"),
            new ArmorColor(ColorsToSet.Steel, "#7A8791"),
            new ArmorColor(ColorsToSet.LightSteel, "#B0BCC5"),
            new ArmorColor(ColorsToSet.GreyishPink, "#C4A4A8"),
            new ArmorColor(ColorsToSet.GreenishBlack, "#141F17"),
            new ArmorColor(ColorsToSet.LightGreenishBlack, "#2A3A2E"),
            new ArmorColor(ColorsToSet.LightTeal, "#7FD6CF"),
            new ArmorColor(ColorsToSet.Teal, "#008080"),
            new ArmorColor(ColorsToSet.DarkTeal, "#004D4D"),
            new ArmorColor(ColorsToSet.BlueGreen, "#0D98BA"),
            new ArmorColor(ColorsToSet.Green, "#228B22"),
            new ArmorColor(ColorsToSet.LightGreen, "#90EE90"),
            new ArmorColor(ColorsToSet.GreyishGreen, "#8A9A82"),
            new ArmorColor(ColorsToSet.DarkMagenta, "#8B008B"),
            new ArmorColor(ColorsToSet.Magenta, "#FF00FF"),
            new ArmorColor(ColorsToSet.LightMagenta, "#FF66FF"),
            new ArmorColor(ColorsToSet.LighterMagenta, "#FFB3FF"),
            new ArmorColor(ColorsToSet.PinkMagenta, "#FF3399"),
            new ArmorColor(ColorsToSet.Black, "#000000"),
            new ArmorColor(ColorsToSet.Rev, "#B3122E"),
            new ArmorColor(ColorsToSet.DarkBrown, "#4B2E1A"),
            new ArmorColor(ColorsToSet.Brown, "#8B5A2B"),
            new ArmorColor(ColorsToSet.GhostlyPurple, "#C8B8E8"),
            new ArmorColor(ColorsToSet.SkyBlue, "#87CEEB"),
            new ArmorColor(ColorsToSet.LightFrost, "#E6F7FF"),
            new ArmorColor(ColorsToSet.Frost, "#BFE6F5"),
            new ArmorColor(ColorsToSet.DarkFrost, "#7FB8CC"),
            new ArmorColor(ColorsToSet.Garnet, "#733635"),
            new ArmorColor(ColorsToSet.PaleGarnet, "#A86B6A"),
            new ArmorColor(ColorsToSet.BrightGarnet, "#B3241F"),
            new ArmorColor(ColorsToSet.Amythyst, "#9966CC"),
            new ArmorColor(ColorsToSet.PaleAmythyst, "#C7AEE0"),
            new ArmorColor(ColorsToSet.BrightAmythyst, "#A64DFF"),
            new ArmorColor(ColorsToSet.Azurite, "#315BA1"),
            new ArmorColor(ColorsToSet.PaleAzurite, "#8AA6D6"),
            new ArmorColor(ColorsToSet.BrightAzurite, "#1A66FF"),
            new ArmorColor(ColorsToSet.Topaz, "#FFC87C"),
            new ArmorColor(ColorsToSet.PaleTopaz, "#FFE2B8"),
            new ArmorColor(ColorsToSet.BrightTopaz, "#FFB22E"),
            new ArmorColor(ColorsToSet.Emerald, "#50C878"),
            new ArmorColor(ColorsToSet.PaleEmerald, "#A3DEB7"),
            new ArmorColor(ColorsToSet.BrightEmerald, "#00E65C"),
            new ArmorColor(ColorsToSet.Iolite, "#5A4FCF"),
            new ArmorColor(ColorsToSet.PaleIolite, "#A39DE3"),
            new ArmorColor(ColorsToSet.BrightIolite, "#4433FF"),
            new ArmorColor(ColorsToSet.StarRed, "#FF4D4D"),
            new ArmorColor(ColorsToSet.StarBlue, "#4DA6FF"),
            new ArmorColor(ColorsToSet.StarWhite, "#FFFFF5")
        };

        /// <summary>
        /// Searches the table from the start for the first entry whose Name equals color, so if two
        /// entries matched the earlier one would win, and a lookup costs up to 69 comparisons. A
        /// value with no entry, such as an integer cast to ColorsToSet outside its names, gives
        /// ArmorColor's default (null if it is a class), and that is still wrapped in a new
        /// ArmorDye, so the result itself is never null.
        /// </summary>
        public static ArmorDye GetDyeFromEnum(ColorsToSet color)
        {
            // Each call makes a new ArmorDye, so two dyes of the same color are separate objects.
            return new ArmorDye(Array.Find(Dyes, d => d.Name == color));
        }
    }
}
