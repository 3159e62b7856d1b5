/// <summary>
/// Lists stump animations: fast and spin deliveries, left and right stumpings, and normal.
/// </summary>
public enum STUMPS_ANIMATION
{
    FAST_BALL_1,
    FAST_BALL_2,
    SPIN_BALL_1,
    SPIN_BALL_2,
    STUMPING_LEFT_1,
    STUMPING_LEFT_2,
    STUMPING_LEFT_3,
    STUMPING_RIGHT_1,
    STUMPING_RIGHT_2,
    STUMPING_RIGHT_3,
    NORMAL
}
