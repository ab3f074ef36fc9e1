using UnityEngine;

/// <summary>
/// Marks a character that takes part in conversations.
/// </summary>
public class ConversationEntity : GameClass
{
}
