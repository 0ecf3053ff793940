/*
 * Runs a click-through tutorial once for each progress level. Start shows it only if the saved
 * Tutorial value is below OverIndex. Update advances pages on a click after a half-second delay.
 * Next writes each page and ends the tutorial through SetOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialDialog : MonoBehaviour {


	bool IsTutorial;
	public TutorialData[] Tutorial_Data;

	public GameObject Dialog_obj;
	public Text Txt;
	public int Index;
	string Target_Str;
	string Currnet_Str;
	int Str_Index;
	float DelayTimer;
	public int OverIndex;
	void Start () 
	{

		if(PlayerPrefs.GetInt("Tutorial") < OverIndex)
		{
			Index = 0;
			IsTutorial = true;
			enabled = true;
			gameObject.SetActive(true);
			// With OverIndex 2, BoxControl stays disabled until SetOver re-enables it.
			if(OverIndex == 2)
			{
				Box_Control = FindObjectOfType<BoxControl>();
				Box_Control.enabled = false;
			}
		}
		else
		{
			IsTutorial = false;
			enabled = false;
			gameObject.SetActive(false);
		}
	}

	BoxControl Box_Control;



	// Update is called once per frame
	void Update () {
		if(IsTutorial == false)
			return;
		
		if(DelayTimer <= 0)
		{
			
			if(Index >= 1)
			{
				// When the page just shown is an action page, clicks no longer advance. Only its
				// object is activated, so Next must be called from elsewhere.
				if(Tutorial_Data[Index - 1].Is_Action)
				{
					Tutorial_Data[Index-1].Obj.SetActive(true);

				}
				else
				{
					if(Input.GetMouseButtonDown(0))
					{
						Next();


					}
				}

				}
				else
				{
					if(Input.GetMouseButtonDown(0))
					{
						Next();

						
					}
				}
		}
		else
		{
			DelayTimer -= Time.deltaTime;
		}
	}

	public void Next()
	{
		if(Index >= Tutorial_Data.Length)
		{
			print("教學結束");
			SetOver();
			return;
		}

		Dialog_obj.SetActive(true);
		// This delay blocks clicks for half a second after each page appears.
		DelayTimer = 0.5f;
		Currnet_Str = string.Empty;
		Target_Str = Tutorial_Data[Index].Info_str;

		for(int i=0;i<Target_Str.Length;i++)
		{
			// Each '^' becomes a line break, so "a^b" shows on two lines.
			if(Target_Str[i].Equals('^'))
			{
				Currnet_Str += "\n";

			}
			else
			{
				Currnet_Str += Target_Str[i];

			}
		}
		Txt.text = Currnet_Str;
		Index ++ ;


	}

	public void SetOver()
	{
		// Saving OverIndex keeps this tutorial from showing again on the next Start.
		PlayerPrefs.SetInt("Tutorial",OverIndex);
		Dialog_obj.SetActive(false);
		gameObject.SetActive(false);
		if(OverIndex == 2)
		{
			Box_Control.enabled = true;
		}
	}
}
