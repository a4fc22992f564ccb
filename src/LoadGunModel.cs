using UnityEngine;

public class LoadGunModel : MonoBehaviour {
	
	private int GunModel;
	
	public Material Material_1;
	public Material Material_2;
	public Material Material_3;
	
	// Use this for initialization
	void Start () {
		// Apply Mesh
		GunModel = PlayerPrefs.GetInt ("GunModel");
		if (GunModel == 1) 
		{
			this.gameObject.renderer.material = Material_1;
		}
		else if (GunModel == 2) 
		{
			this.gameObject.renderer.material = Material_2;
		}
		else if (GunModel == 3) 
		{
			this.gameObject.renderer.material = Material_3;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
