/*
 * Maps each text key to its English text and returns that text, upper-cased by default.
 */
using System.Collections.Generic;

/// <summary>
/// The game's texts, in English.
/// </summary>
public static class LOCALIZED
{
    /// <summary>
    /// Every TXT.KEY value has an entry here. A key added to TXT without an entry here makes TEXT
    /// throw KeyNotFoundException.
    /// </summary>
    static Dictionary<TXT.KEY, string> english = new Dictionary<TXT.KEY, string>
    {
        { TXT.KEY.TXT_EQUIPPED, "Equipped" },
        { TXT.KEY.TXT_NOT_ENOUGH, "Not enough" },
        { TXT.KEY.TXT_NOT_ENOUGH_MONEY, "You don't have enough special points." },
        { TXT.KEY.TXT_CLOCK_TITLE, "Clock" },
        { TXT.KEY.TXT_CLOCK_DESCRIPTION, "More time on the clock." },
        { TXT.KEY.TXT_CLUB_TITLE, "Club" },
        { TXT.KEY.TXT_CLUB_DESCRIPTION, "One more shield and time stop." },
        { TXT.KEY.TXT_DIAMOND_TITLE, "Diamond" },
        { TXT.KEY.TXT_DIAMOND_DESCRIPTION, "More special points." },
        { TXT.KEY.TXT_HEART_TITLE, "Heart" },
        { TXT.KEY.TXT_HEART_DESCRIPTION, "An extra life." },
        { TXT.KEY.TXT_HOURGLASS_TITLE, "Hourglass" },
        { TXT.KEY.TXT_HOURGLASS_DESCRIPTION, "Time stops last longer." },
        { TXT.KEY.TXT_JAMMER_TITLE, "Jammer" },
        { TXT.KEY.TXT_JAMMER_DESCRIPTION, "Missiles come less often." },
        { TXT.KEY.TXT_MAGNET_TITLE, "Magnet" },
        { TXT.KEY.TXT_MAGNET_DESCRIPTION, "Pulls pickups to the drone." },
        { TXT.KEY.TXT_SPADE_TITLE, "Spade" },
        { TXT.KEY.TXT_SPADE_DESCRIPTION, "One more flare and nuke." }
    };

    /// <summary>
    /// The English text of key, in capitals unless upperCase is false.
    /// </summary>
    public static string TEXT(TXT.KEY key, bool upperCase = true)
    {
        // For example, TEXT(TXT.KEY.TXT_EQUIPPED) returns EQUIPPED, and with upperCase false it
        // returns Equipped. ToUpper follows the current culture.
        string text = english[key];
        return upperCase ? text.ToUpper() : text;
    }
}
