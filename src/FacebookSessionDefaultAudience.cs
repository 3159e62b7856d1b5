/// <summary>
/// Audience levels numbered zero to three, from none through only-me and friends to everyone.
/// </summary>
public enum FacebookSessionDefaultAudience
{
    NONE = 0,
    ONLY_ME = 1,
    FRIENDS = 2,
    EVERYONE = 3,
}
