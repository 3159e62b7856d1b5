/*
 * Grades shot timing from very early through perfect to very late.
 */
using UnityEngine;

public enum SHOT_ACCURACY
{
    VERY_EARLY,
    EARLY,
    GOOD_LEFT,
    PERFECT,
    GOOD_RIGHT,
    LATE,
    VERY_LATE,
    NONE
}
