/*
 * Adds nothing to UIPanel; MainScene builds these without button or texts.
 */
using UnityEngine;

public class UIAnimationPanel : UIPanel
{
}
