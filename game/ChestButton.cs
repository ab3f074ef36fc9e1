/*
 * A UIPanel subclass with no members of its own.
 */
using UnityEngine;

public class ChestButton : UIPanel
{
}
