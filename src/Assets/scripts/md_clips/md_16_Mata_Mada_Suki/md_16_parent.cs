/*
 * Sends a changeIntro message with false to this object and all its descendants.
 */
using UnityEngine;

public class md_16_parent : MonoBehaviour
{
	public void broadcastChangeIntro()
	{
		gameObject.BroadcastMessage("changeIntro", false);
	}
}
