/*
 * Forwards a root-note or note-length string through BroadcastMessage to matching methods on this
 * object and all its children.
 */
using UnityEngine;

public class md_weddingVowParent : MonoBehaviour {
        
	void Start () {
		
	}

	void Update () {
		
	}

	void setRootNoteOnParent (string rootNote) {
		     	gameObject.BroadcastMessage("newRootNoteForChildren", rootNote);
	}

	void setNewLengthOnParent (string newNoteLength) {
		 	gameObject.BroadcastMessage("newLength", newNoteLength);
	}
}
