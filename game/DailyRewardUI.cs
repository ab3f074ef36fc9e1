/*
 * An empty UI screen that adds nothing to UIClass.
 */
using UnityEngine;

public class DailyRewardUI : UIClass
{
}
