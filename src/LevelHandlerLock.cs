/*
 * Unlocks level-select buttons at scene start from saved progress. For each of levels 2 to 20 it
 * reads the PlayerPrefs string Level_unlockN, and when that string equals T it makes the level's
 * button interactable and hides the button's first child. Buttons whose key is absent or holds
 * anything else keep the state set in the editor.
 */
using UnityEngine;
using UnityEngine.UI;




public class LevelHandlerLock : MonoBehaviour
{



	/// <summary>
	/// There is one button per level from 2 to 20, so the first level is not gated here. Each field
	/// must be assigned in the Inspector, since it is dereferenced whenever its key reads T.
	/// </summary>
	public Button level2;
	public Button level3;
	public Button level4;
	public Button level5;
	public Button level6;
	public Button level7;
	public Button level8;
	public Button level9;
	public Button level10;
	public Button level11;
	public Button level12;
	public Button level13;
	public Button level14;
	public Button level15;
	public Button level16;
	public Button level17;
	public Button level18;
	public Button level19;
	public Button level20;

	// Use this for initialization
	void Start () {
		// Equals is an exact, case-sensitive match: a saved "T" unlocks level 2, while "t", "True"
		// or a key never set leaves the button unchanged.
		if (PlayerPrefs.GetString ("Level_unlock2").Equals ("T"))
		{
			level2.interactable = true;
			// GetChild(0) needs the button to have at least one child; that child is hidden
			// whenever the button becomes interactable.
			level2.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock3").Equals ("T"))
		{
			level3.interactable = true;
			level3.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock4").Equals ("T"))
		{
			level4.interactable = true;
			level4.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock5").Equals ("T"))
		{
			level5.interactable = true;
			level5.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock6").Equals ("T"))
		{
			level6.interactable = true;
			level6.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock7").Equals ("T"))
		{
			level7.interactable = true;
			level7.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock8").Equals ("T"))
		{
			level8.interactable = true;
			level8.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock9").Equals ("T"))
		{
			level9.interactable = true;
			level9.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock10").Equals ("T"))
		{
			level10.interactable = true;
			level10.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock11").Equals ("T"))
		{
			level11.interactable = true;
			level11.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock12").Equals ("T"))
		{
			level12.interactable = true;
			level12.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock13").Equals ("T"))
		{
			level13.interactable = true;
			level13.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock14").Equals ("T"))
		{
			level14.interactable = true;
			level14.transform.GetChild (0).gameObject.SetActive (false);
		}
		// Each block is independent, so unlocking level 15 does not require levels 2 to 14 to be
		// unlocked.
		if (PlayerPrefs.GetString ("Level_unlock15").Equals ("T"))
		{
			level15.interactable = true;
			level15.transform.GetChild (0).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString ("Level_unlock16").Equals ("T"))
		{
			level16.interactable = true;
			level16.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock17").Equals ("T"))
		{
			level17.interactable = true;
			level17.transform.GetChild (0).gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetString ("Level_unlock18").Equals ("T"))
		{
			level18.interactable = true;
			level18.transform.GetChild (0).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString ("Level_unlock19").Equals ("T"))
		{
			level19.interactable = true;
			level19.transform.GetChild (0).gameObject.SetActive (false);
		}
		// Start runs once per instance, so a key saved later takes effect only in a new instance,
		// such as after this scene loads again.
		if (PlayerPrefs.GetString ("Level_unlock20").Equals ("T"))
		{
			level20.interactable = true;
			level20.transform.GetChild (0).gameObject.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

}
