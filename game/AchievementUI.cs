/*
 * A UIClass screen with no members of its own.
 */
using UnityEngine;

public class AchievementUI : UIClass
{
}
