/*
 * Defaults LootAtObject to the root of this object's hierarchy when left unassigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour
{
    public GameObject LootAtObject;
	// Use this for initialization
	void Start () {
        if (LootAtObject == null)
        {
            LootAtObject = this.transform.root.gameObject;
        }
	}
}
