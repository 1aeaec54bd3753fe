/*
 * Kinds of editor notification, numbered implicitly from Message as zero.
 */
using UnityEngine;

public enum SA_EditorNotificationType {
	Message,
	Achievement,
	Leaderboards,
	Error
}
