/*
 * Handles the home scene's settings and quit dialog. Start loads the saved vibrate and mute flags
 * into static fields that GameManager and LeaderBoardManager read, starts or stops the music, and
 * picks the matching button sprites. On Android, Escape opens the quit dialog with its cover, and
 * CancelQuit closes it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeManager : SingletonMono<HomeManager> {
	
	/// <summary>
	/// Value 1 means muted; it is 0 when nothing is saved.
	/// </summary>
	public static int mute;
	public static int vibrate=1;
	
	public GameObject btnvibrate;
	public GameObject btnmute;
	public GameObject dialog;
	public GameObject COVER;
	
	bool isShowdialog;
	
	// Use this for initialization
	void Start () {
		
		dialog.SetActive(false);
		COVER.SetActive(false);
		
		vibrate = PlayerPrefs.GetInt("vibrate", 1);
		mute = PlayerPrefs.GetInt("mute", 0);
		if(mute==1)
		{
			GetComponent<AudioSource>().Stop();
		}
		else
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}
			
		if(vibrate==1)
			btnvibrate.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/vibrate",typeof(Sprite));
		else 
			btnvibrate.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/unvibrate",typeof(Sprite));
		
		if(mute == 0)
			btnmute.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/sound",typeof(Sprite));
		else 
			btnmute.GetComponent<Image>().sprite = (Sprite)Resources.Load("Sprites/mute",typeof(Sprite));
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				// The flag keeps the dialog from being reopened on every frame the key is held.
				if(!isShowdialog)
				{
					isShowdialog = true;
					dialog.SetActive(true);
					COVER.SetActive(true);
				}
			}
			
		}
	}
	
	public void PlayMusic()
	{
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;	
	}
	public void StopMusic()
	{
		GetComponent<AudioSource>().Stop();
	}
	
	public void QuitGame(){
		Application.Quit();
	}
	
	public void CancelQuit(){
		dialog.SetActive(false);
		COVER.SetActive(false);
		isShowdialog=false;
	}
}
