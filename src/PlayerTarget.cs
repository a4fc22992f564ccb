using UnityEngine;

public class PlayerTarget : MonoBehaviour {


	// Use this for initialization
	void Start () 
		{
			 // Turns the object 90 degrees about y over one second, once, when it starts.
			 iTween.RotateAdd(gameObject, new Vector3(0f, 90f, 0f), 1f);
		}

	// Update is called once per frame
	void Update () {
				
	}



		

}
