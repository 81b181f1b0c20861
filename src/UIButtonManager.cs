/*
 * Routes UI button clicks to scene loads, settings toggles and actions on the HomeManager,
 * GameManager and FightManager singletons. The static disableButton flag, shared by every
 * instance, blocks Xoc, Mo, stake choice and betting while it is set. Stake buttons write
 * GameManager.menhGiaDangDanh. Symbol buttons spend that amount from yourMoney, add it to dadanh
 * under the symbol's int key and drop a chip prefab from tien onto the button. Each stake button
 * runs one polling coroutine that shows its pressed sprite whenever the current stake matches its
 * own.
 */
using UnityEngine;
using System.Collections;

public class UIButtonManager : MonoBehaviour {

	/// <summary>
	/// Set by the first run of CheckChangeButtonImage, so later calls on this button do not start a
	/// second polling loop.
	/// </summary>
	private bool isCheck;
	/// <summary>
	/// Static, so one value gates every UIButtonManager at once; this class only reads it, so the
	/// code that sets it must also clear it.
	/// </summary>
	public static bool disableButton = false;
	/// <summary>
	/// Only the object named "1k" starts its highlight loop here; the other stake buttons start
	/// theirs on their first click.
	/// </summary>
	void Start () {
		if (this.name == "1k")
		{
			StartCoroutine(CheckChangeButtonImage(1000));
		}
	}
	
	/// <summary>
	/// Scene changes use Application.LoadLevel with scene names, and each scene must be listed in
	/// the build settings.
	/// </summary>
	public void Play()
	{
		Application.LoadLevel ("Main");
	}
	public void Fight()
	{
		Application.LoadLevel ("Fight");
	}
	public void LeaderBoard()
	{
		Application.LoadLevel ("LeaderBoard");
	}
	/// <summary>
	/// Toggles HomeManager.vibrate, swaps this button's image from Resources and saves the new
	/// value under the "vibrate" PlayerPrefs key; any value other than 1 counts as off, so it
	/// becomes 1.
	/// </summary>
	public void Vibrate()
	{
		if (HomeManager.vibrate ==1)
		{
			HomeManager.vibrate=0;
			transform.GetComponent<UnityEngine.UI.Image>().sprite =(Sprite)Resources.Load("Sprites/unvibrate",typeof(Sprite));

			PlayerPrefs.SetInt ("vibrate",0);
		}
		else
		{
			HomeManager.vibrate =1;
			transform.GetComponent<UnityEngine.UI.Image>().sprite =(Sprite)Resources.Load("Sprites/vibrate",typeof(Sprite));
			PlayerPrefs.SetInt ("vibrate",1);

		}
	}
	/// <summary>
	/// Flips HomeManager.mute: 0 becomes 1 and stops the music, and any other value becomes 0 and
	/// starts it; the choice is saved under "mute" and shown with a sprite from Resources.
	/// </summary>
	public void Sound()
	{
		if (HomeManager.mute == 0)
		{
			HomeManager.mute=1;
			transform.GetComponent<UnityEngine.UI.Image>().sprite =(Sprite)Resources.Load("Sprites/mute",typeof(Sprite));
			PlayerPrefs.SetInt ("mute",1);
			// mute was just set to 1, so this branch calls StopMusic.
			if (HomeManager.mute == 1)
			{
				SingletonMono<HomeManager>.instance.StopMusic();
			}
			else
			{
				SingletonMono<HomeManager>.instance.PlayMusic();
			}
		}
		else
		{
			HomeManager.mute=0;
			transform.GetComponent<UnityEngine.UI.Image>().sprite =(Sprite)Resources.Load("Sprites/sound",typeof(Sprite));
			PlayerPrefs.SetInt ("mute",0);
			// mute is 0 here, so PlayMusic runs.
			if (HomeManager.mute == 1)
			{
				SingletonMono<HomeManager>.instance.StopMusic();
			}
			else
			{
				SingletonMono<HomeManager>.instance.PlayMusic();
			}
		}
	}
	/// <summary>
	/// Not gated by disableButton, unlike the Xoc and Mo handlers below.
	/// </summary>
	public void HuyCuoc()
	{
		SingletonMono<GameManager>.instance.HuyDanh ();
	}
	public void Home()
	{
		Application.LoadLevel ("Home");
	}
	public void Xoc()
	{
		if(!disableButton)
			SingletonMono<GameManager>.instance.Xoc ();
	}
	/// <summary>
	/// The fight-mode handlers call FightManager and ignore disableButton.
	/// </summary>
	public void XocFight()
	{
		SingletonMono<FightManager>.instance.Xoc();

	}
	public void MoFight()
	{
		SingletonMono<FightManager>.instance.Mo ();
	}
	public void Mo()
	{
		if(!disableButton)
		SingletonMono<GameManager>.instance.Mo ();
	}
	/// <summary>
	/// The stake is set first and the warning comes after, so the selection changes even when
	/// yourMoney is below it; the symbol buttons check the money again before spending.
	/// </summary>
	public void Money1k()
	{
		if(!disableButton)
		{
			SingletonMono<GameManager>.instance.menhGiaDangDanh=1000;
			if(SingletonMono<GameManager>.instance.yourMoney< 1000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	/// <summary>
	/// Starts this button's highlight loop before the disableButton check, so the loop begins on
	/// the first click even while buttons are disabled; later clicks end at once because isCheck is
	/// already set.
	/// </summary>
	public void Money2k()
	{

		StartCoroutine (CheckChangeButtonImage (2000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=2000;
			if(SingletonMono<GameManager>.instance.yourMoney< 2000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	public void Money5k()
	{
		StartCoroutine (CheckChangeButtonImage (5000));
		if(!disableButton)
		{
			SingletonMono<GameManager>.instance.menhGiaDangDanh=5000;
			if(SingletonMono<GameManager>.instance.yourMoney< 5000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	public void Money10k()
	{
		StartCoroutine (CheckChangeButtonImage (10000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=10000;
			if(SingletonMono<GameManager>.instance.yourMoney< 10000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	public void Money20k()
	{
		StartCoroutine (CheckChangeButtonImage (20000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=20000;
			if(SingletonMono<GameManager>.instance.yourMoney< 20000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	/// <summary>
	/// Same pattern as Money2k; the value passed to CheckChangeButtonImage must equal the stake set
	/// below, or the button never shows as pressed.
	/// </summary>
	public void Money50k()
	{
		StartCoroutine (CheckChangeButtonImage (50000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=50000;
			if(SingletonMono<GameManager>.instance.yourMoney< 50000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	public void Money100k()
	{
		StartCoroutine (CheckChangeButtonImage (100000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=100000;
			if(SingletonMono<GameManager>.instance.yourMoney< 100000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	public void Money200k()
	{
		StartCoroutine (CheckChangeButtonImage (200000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=200000;
			if(SingletonMono<GameManager>.instance.yourMoney< 200000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	public void Money500k()
	{
		StartCoroutine (CheckChangeButtonImage (500000));
		if(!disableButton)
		{

			SingletonMono<GameManager>.instance.menhGiaDangDanh=500000;
			if(SingletonMono<GameManager>.instance.yourMoney< 500000)
			{
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
	}
	/// <summary>
	/// Places one stake on Bau. The check is yourMoney &gt;= menhGiaDangDanh, so a balance equal to
	/// the stake is accepted and leaves 0.
	/// </summary>
	public void Bau()
	{
		if (!disableButton) {
			if (SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh) {
				// While chuaxoc is set, Xoc is called before any money is taken.
				if (SingletonMono<GameManager>.instance.chuaxoc) {
					SingletonMono<GameManager>.instance.Xoc ();
                    
				}
				// Example: yourMoney 10000 with a stake of 2000 leaves 8000; ShowMoney then shows
				// the new balance, and ShowDiem receives the stake with false.
				SingletonMono<GameManager>.instance.yourMoney -= SingletonMono<GameManager>.instance.menhGiaDangDanh;
				SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);

				SingletonMono<GameManager>.instance.ShowDiem(SingletonMono<GameManager>.instance.menhGiaDangDanh,false);

				// dadanh adds up the stakes per symbol under its int value: two 2000 bets on Bau
				// give dadanh[1] = 4000.
				if (!SingletonMono<GameManager>.instance.dadanh.ContainsKey((int)Loai.Bau)) {
					SingletonMono<GameManager>.instance.dadanh.Add ((int)Loai.Bau, SingletonMono<GameManager>.instance.menhGiaDangDanh);
				} else {
					SingletonMono<GameManager>.instance.dadanh [(int)Loai.Bau] += SingletonMono<GameManager>.instance.menhGiaDangDanh;

				}
				// A chip is spawned only if tien holds a prefab for the current stake; without
				// one, the money is still taken and recorded.
				if (SingletonMono<GameManager>.instance.tien.ContainsKey (SingletonMono<GameManager>.instance.menhGiaDangDanh)) {
					GameObject z = Instantiate (SingletonMono<GameManager>.instance.tien [SingletonMono<GameManager>.instance.menhGiaDangDanh], Vector3.zero, Quaternion.identity) as GameObject;
					// Setting parent keeps the world position, so localPosition and localScale are
					// reset afterwards to centre the chip on this button. The int overload of
					// Random.Range excludes its upper bound, so the z rotation is a whole degree
					// from 0 to 359.
					z.transform.parent = transform;
					z.transform.localPosition = Vector3.zero;
					z.transform.localScale = Vector3.one;
					z.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));


				}
			}
			else
			{
				// The warning coroutine runs on this button's MonoBehaviour.
				StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
			}
		}
		
	}
	
	/// <summary>
	/// Same steps as Bau, recorded under Loai.Cua (key 3).
	/// </summary>
	public void Cua()
	{		
		if(!disableButton)
		{
		if(SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh)
		{
				if(SingletonMono<GameManager>.instance.chuaxoc)
				{
					SingletonMono<GameManager>.instance.Xoc ();

                  
				}
				SingletonMono<GameManager>.instance.yourMoney -= SingletonMono<GameManager>.instance.menhGiaDangDanh;
				SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);

				SingletonMono<GameManager>.instance.ShowDiem(SingletonMono<GameManager>.instance.menhGiaDangDanh,false);

			if(!SingletonMono<GameManager>.instance.dadanh.ContainsKey((int) Loai.Cua))
			{
				SingletonMono<GameManager>.instance.dadanh.Add((int) Loai.Cua,SingletonMono<GameManager>.instance.menhGiaDangDanh);
			}
			else
			{
			SingletonMono<GameManager>.instance.dadanh[(int) Loai.Cua] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
			
			}
			if(SingletonMono<GameManager>.instance.tien.ContainsKey(SingletonMono<GameManager>.instance.menhGiaDangDanh))
			{
				GameObject z =Instantiate(SingletonMono<GameManager>.instance.tien[SingletonMono<GameManager>.instance.menhGiaDangDanh], Vector3.zero,Quaternion.identity) as GameObject;
				z.transform.parent=transform;
				z.transform.localPosition=Vector3.zero;
				z.transform.localScale=Vector3.one;
				z.transform.eulerAngles=new Vector3(0,0,Random.Range(0,360));
				
				
			}
		}
		else
		{
			StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
		}
	}
		
		
	}

	/// <summary>
	/// Same steps as Bau, recorded under Loai.Tom (key 6).
	/// </summary>
	public void Tom()
	{
		
		if(!disableButton)
		{
		if(SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh)
		{
				if(SingletonMono<GameManager>.instance.chuaxoc)
				{
					SingletonMono<GameManager>.instance.Xoc ();

                  
				}
				SingletonMono<GameManager>.instance.yourMoney -= SingletonMono<GameManager>.instance.menhGiaDangDanh;
				SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);

				SingletonMono<GameManager>.instance.ShowDiem(SingletonMono<GameManager>.instance.menhGiaDangDanh,false);

			if(!SingletonMono<GameManager>.instance.dadanh.ContainsKey((int)Loai.Tom))
			{
				SingletonMono<GameManager>.instance.dadanh.Add((int) Loai.Tom,SingletonMono<GameManager>.instance.menhGiaDangDanh);
			}
			else
			{
			SingletonMono<GameManager>.instance.dadanh[(int) Loai.Tom] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
			
			}
			if(SingletonMono<GameManager>.instance.tien.ContainsKey(SingletonMono<GameManager>.instance.menhGiaDangDanh))
			{
				GameObject z =Instantiate(SingletonMono<GameManager>.instance.tien[SingletonMono<GameManager>.instance.menhGiaDangDanh], Vector3.zero,Quaternion.identity) as GameObject;
				z.transform.parent=transform;
				z.transform.localPosition=Vector3.zero;
				z.transform.localScale=Vector3.one;
				z.transform.eulerAngles=new Vector3(0,0,Random.Range(0,360));
				
			}
		}
		else
		{
			StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
		}
	}
		
		
	}
	
	/// <summary>
	/// Same steps as Bau, recorded under Loai.Ca (key 2).
	/// </summary>
	public void Ca()
	{
		if(!disableButton)
		{
		if(SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh)
		{
				if(SingletonMono<GameManager>.instance.chuaxoc)
				{
					SingletonMono<GameManager>.instance.Xoc ();

                  
				}
				SingletonMono<GameManager>.instance.yourMoney -= SingletonMono<GameManager>.instance.menhGiaDangDanh;
				SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);

				SingletonMono<GameManager>.instance.ShowDiem(SingletonMono<GameManager>.instance.menhGiaDangDanh,false);

			if(!SingletonMono<GameManager>.instance.dadanh.ContainsKey((int) Loai.Ca))
			{
				SingletonMono<GameManager>.instance.dadanh.Add((int) Loai.Ca,SingletonMono<GameManager>.instance.menhGiaDangDanh);
			}
			else
			{
			SingletonMono<GameManager>.instance.dadanh[(int) Loai.Ca] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
			
			}
			if(SingletonMono<GameManager>.instance.tien.ContainsKey(SingletonMono<GameManager>.instance.menhGiaDangDanh))
			{
				GameObject z =Instantiate(SingletonMono<GameManager>.instance.tien[SingletonMono<GameManager>.instance.menhGiaDangDanh], Vector3.zero,Quaternion.identity) as GameObject;
				z.transform.parent=transform;
				z.transform.localPosition=Vector3.zero;
				z.transform.localScale=Vector3.one;
				z.transform.eulerAngles=new Vector3(0,0,Random.Range(0,360));
				
				
			}
		}
		else
		{
			StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
		}
	}
		
		
	}
	
	/// <summary>
	/// Same steps as Bau, recorded under Loai.Ga (key 4).
	/// </summary>
	public void Ga()
	{
		if(!disableButton)
		{
		if(SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh)
		{
				if(SingletonMono<GameManager>.instance.chuaxoc)
				{
					SingletonMono<GameManager>.instance.Xoc ();

                  
				}
				SingletonMono<GameManager>.instance.yourMoney -= SingletonMono<GameManager>.instance.menhGiaDangDanh;
				SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);

				SingletonMono<GameManager>.instance.ShowDiem(SingletonMono<GameManager>.instance.menhGiaDangDanh,false);

			if(!SingletonMono<GameManager>.instance.dadanh.ContainsKey((int) Loai.Ga))
			{
				SingletonMono<GameManager>.instance.dadanh.Add((int)Loai.Ga,SingletonMono<GameManager>.instance.menhGiaDangDanh);
			}
			else
			{
			SingletonMono<GameManager>.instance.dadanh[(int) Loai.Ga] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
			
			}
			if(SingletonMono<GameManager>.instance.tien.ContainsKey(SingletonMono<GameManager>.instance.menhGiaDangDanh))
			{
				GameObject z =Instantiate(SingletonMono<GameManager>.instance.tien[SingletonMono<GameManager>.instance.menhGiaDangDanh], Vector3.zero,Quaternion.identity) as GameObject;
				z.transform.parent=transform;
				z.transform.localPosition=Vector3.zero;
				z.transform.localScale=Vector3.one;
				z.transform.eulerAngles=new Vector3(0,0,Random.Range(0,360));
				
				
			}
		}
		else
		{
			StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
		}
	}
		
		
	}
	
	/// <summary>
	/// Same steps as Bau, recorded under Loai.Nai (key 5).
	/// </summary>
	public void Nai()
	{
		if(!disableButton)
		{
		if(SingletonMono<GameManager>.instance.yourMoney >= SingletonMono<GameManager>.instance.menhGiaDangDanh)
		{
				if(SingletonMono<GameManager>.instance.chuaxoc)
				{
					SingletonMono<GameManager>.instance.Xoc ();

                 
				}
				SingletonMono<GameManager>.instance.yourMoney -= SingletonMono<GameManager>.instance.menhGiaDangDanh;
				SingletonMono<GameManager>.instance.ShowMoney (SingletonMono<GameManager>.instance.yourMoney);

				SingletonMono<GameManager>.instance.ShowDiem(SingletonMono<GameManager>.instance.menhGiaDangDanh,false);

			if(!SingletonMono<GameManager>.instance.dadanh.ContainsKey((int)Loai.Nai))
			{
				SingletonMono<GameManager>.instance.dadanh.Add((int) Loai.Nai,SingletonMono<GameManager>.instance.menhGiaDangDanh);
			}
			else
			{
			SingletonMono<GameManager>.instance.dadanh[(int) Loai.Nai] += SingletonMono<GameManager>.instance.menhGiaDangDanh;
			
			}
			if(SingletonMono<GameManager>.instance.tien.ContainsKey(SingletonMono<GameManager>.instance.menhGiaDangDanh))
			{
				GameObject z =Instantiate(SingletonMono<GameManager>.instance.tien[SingletonMono<GameManager>.instance.menhGiaDangDanh], Vector3.zero,Quaternion.identity) as GameObject;
				z.transform.parent=transform;
				z.transform.localPosition=Vector3.zero;
				z.transform.localScale=Vector3.one;
				z.transform.eulerAngles=new Vector3(0,0,Random.Range(0,360));
				
				
			}
		}
		else
		{
			StartCoroutine(SingletonMono<GameManager>.instance.ShowMessageBanKhongDuTien());
		}
	}
		
		
	}
	/// <summary>
	/// Polls every 0.01 seconds for the life of this component. It copies the UIButton's pressed or
	/// normal sprite onto the UI2DSprite, depending on whether menhGiaDangDanh equals menhgia.
	/// </summary>
	IEnumerator CheckChangeButtonImage(int menhgia)
	{
		if(!isCheck)
		{


			isCheck=true;
			while(true)
			{
                // A stake below 1000, such as 0 before any choice, highlights only the 1000
                // button: menhgia 1000 shows as pressed and all the others as normal.
                if(SingletonMono<GameManager>.instance.menhGiaDangDanh<1000)
				{


						if(menhgia==1000)
						{
							transform.GetComponent<UI2DSprite>().sprite2D=transform.GetComponent<UIButton>().pressedSprite2D;
						}
						else
						{
					
						
					transform.GetComponent<UI2DSprite>().sprite2D=transform.GetComponent<UIButton>().normalSprite2D;
						
						}
				
				}
				else
				{
					// Example: a stake of 5000 makes the 5000 button pressed and the 2000 button
					// normal.
					if(SingletonMono<GameManager>.instance.menhGiaDangDanh==menhgia)
					{
					transform.GetComponent<UI2DSprite>().sprite2D=transform.GetComponent<UIButton>().pressedSprite2D;
					}
					else
					{

					
					transform.GetComponent<UI2DSprite>().sprite2D=transform.GetComponent<UIButton>().normalSprite2D;
						
					}
					
				}
			yield return new WaitForSeconds(0.01f);
			
		}
	}
		else
	{
			// A second call on the same button ends at once, leaving the first loop as the only
			// one.
			yield return null;
	}
	}
	
	/// <summary>
	/// Quit and NoQuit forward to HomeManager without checking disableButton.
	/// </summary>
	public void Quit()
	{
		SingletonMono<HomeManager>.instance.QuitGame();
	}
	public void NoQuit()
	{
		SingletonMono<HomeManager>.instance.CancelQuit();
	}
}
