/// <summary>
/// Keys of the texts LOCALIZED holds.
/// </summary>
public static class TXT
{
    /// <summary>
    /// Key names must stay TXT_ plus an upgrade type plus _TITLE or _DESCRIPTION, because Scene
    /// finds those keys by name. Each key also needs an entry in LOCALIZED's dictionary.
    /// </summary>
    public enum KEY
    {
        TXT_EQUIPPED,
        TXT_NOT_ENOUGH,
        TXT_NOT_ENOUGH_MONEY,
        TXT_CLOCK_TITLE,
        TXT_CLOCK_DESCRIPTION,
        TXT_CLUB_TITLE,
        TXT_CLUB_DESCRIPTION,
        TXT_DIAMOND_TITLE,
        TXT_DIAMOND_DESCRIPTION,
        TXT_HEART_TITLE,
        TXT_HEART_DESCRIPTION,
        TXT_HOURGLASS_TITLE,
        TXT_HOURGLASS_DESCRIPTION,
        TXT_JAMMER_TITLE,
        TXT_JAMMER_DESCRIPTION,
        TXT_MAGNET_TITLE,
        TXT_MAGNET_DESCRIPTION,
        TXT_SPADE_TITLE,
        TXT_SPADE_DESCRIPTION
    }
}
