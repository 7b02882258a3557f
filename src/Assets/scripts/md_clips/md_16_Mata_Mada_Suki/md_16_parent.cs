using UnityEngine;

public class md_16_parent : MonoBehaviour
{
	public void broadcastChangeIntro()
	{
		base.gameObject.BroadcastMessage("changeIntro", false);
	}
}
