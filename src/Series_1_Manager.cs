using UnityEngine;

public class Series_1_Manager : MonoBehaviour {


	
	public GameObject[] Missions;
	int CurrentMission;

	// Use this for initialization
	void Start () {
	
		// Activates only the mission at the stored index of the first series, kept under
		// "CurrentMission". An unset key reads as 0, and an index outside the array leaves every
		// mission inactive.
		CurrentMission = PlayerPrefs.GetInt ("CurrentMission");

		//Select Current Mission
						for (int i = 0; i < Missions.Length; i++){ 
								if(CurrentMission == i){
										Missions[i].SetActive(true);
								}else{
										Missions[i].SetActive(false);
								}
						}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
