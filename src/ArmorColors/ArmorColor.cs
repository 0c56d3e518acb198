/*
 * Defines the named colors an armor piece can be dyed with, and a serializable record that pairs
 * one name with a hex string and the Unity Color parsed from it. The enum values are what
 * inspector fields such as the armor piece color slots select, and the records are what those
 * names resolve to.
 */
using System;
using UnityEngine;

namespace ArmorColors {
    /// <summary>
    /// Unity stores enum fields by their integer value, so inserting or reordering entries here
    /// changes which color a saved field points to.
    /// </summary>
    public enum ColorsToSet {
        LighterGold,
        Gold,
        DarkGold,
        GreyishWhite,
        LightOrange,
        DarkOrange,
        DarkRed,
        RedishOrange,
        LightRed,
        Red,
        LightPink,
        Pink,
        LightPurple,
        Purple,
        DarkPurple,
        DarkBlue,
        WhiteishBlue,
        LightBlue,
        Blue,
        DarkUpgrade,
        LightUpgrade,
        DarkSteel,
        Steel,
        LightSteel,
        GreyishPink,
        GreenishBlack,
        LightGreenishBlack,
        LightTeal,
        Teal,
        DarkTeal,
        BlueGreen,
        Green,
        LightGreen,
        GreyishGreen,
        DarkMagenta,
        Magenta,
        LightMagenta,
        LighterMagenta,
        PinkMagenta,
        Black,
        Rev,
        DarkBrown,
        Brown,
        GhostlyPurple,
        SkyBlue,
        LightFrost,
        Frost,
        DarkFrost,
        Garnet,
        PaleGarnet,
        BrightGarnet,
        Amythyst,
        PaleAmythyst,
        BrightAmythyst,
        Azurite,
        PaleAzurite,
        BrightAzurite,
        Topaz,
        PaleTopaz,
        BrightTopaz,
        Emerald,
        PaleEmerald,
        BrightEmerald,
        Iolite,
        PaleIolite,
        BrightIolite,
        StarRed,
        StarBlue,
        StarWhite
    }

    /// <summary>
    /// Serializable lets Unity show and save these records in inspector lists.
    /// </summary>
    [Serializable]
    public class ArmorColor {

        public ArmorColor(ColorsToSet name, string hex) {
            Name = name;
            Hexcode = hex;
            // Color is derived from Hexcode only here, so assigning Hexcode later leaves Color
            // unchanged.
            ColorUtility.TryParseHtmlString(Hexcode, out Color);
        }

        public ColorsToSet Name;
        public string Hexcode;
        public Color Color;
    }
}
