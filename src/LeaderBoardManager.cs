using UnityEngine;

public class LeaderBoardManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Reads the shared setting from HomeManager, which loads it from PlayerPrefs.
		if(HomeManager.mute==1)
		{
			GetComponent<AudioSource>().Stop();
		}
		else
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
