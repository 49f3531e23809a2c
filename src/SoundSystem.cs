/*
 * Keeps music and sound on/off in the PlayerPrefs keys "Music" and "Sound" (1 on, 0 off) and
 * mirrors them on scene objects. Start applies the saved values. Each toggle method writes its
 * key, switches BGM or AllSounds, and swaps its button pair so that the On button shows only while
 * that channel is off. SoundClose and settingson hide or show the panel.
 */
using UnityEngine;

public class SoundSystem : MonoBehaviour {

	public GameObject Soundsystem;
	public GameObject MusicOnslider;
	public GameObject MusicOffSlider;
	public GameObject SoundOnSlider;
	public GameObject SoundoffSlider;
	public GameObject BGM;
	public GameObject AllSounds;

	// Use this for initialization
	void Awake () 
	{

		// Both are on until the player saves a choice, which Start then applies.
		PlayerPrefs.SetInt ("Music", PlayerPrefs.GetInt ("Music", 1));
		PlayerPrefs.SetInt ("Sound", PlayerPrefs.GetInt ("Sound", 1));
	}
	void Start () 
	{

		// Awake has already stored a value, so this never falls back to the default of 0.
		if (PlayerPrefs.GetInt ("Music") == 1) 
		{
			BGM.SetActive (true);
			MusicOnslider.SetActive (false);
			MusicOffSlider.SetActive (true);
		} 
		else 
		{
			BGM.SetActive (false);
			MusicOnslider.SetActive (true);
			MusicOffSlider.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			AllSounds.SetActive (true);
			SoundOnSlider.SetActive (false);
			SoundoffSlider.SetActive (true);
		} 
		else 
		{
			AllSounds.SetActive (false);
			SoundOnSlider.SetActive (true);
			SoundoffSlider.SetActive (false);
		}
	}
	public void MusicOn()
	{
		MusicOnslider.SetActive (false);
		MusicOffSlider.SetActive (true);
		PlayerPrefs.SetInt ("Music", 1);
		BGM.SetActive (true);
	}
	public void MusicOff()
	{
		MusicOnslider.SetActive (true);
		MusicOffSlider.SetActive (false);
		PlayerPrefs.SetInt ("Music", 0);
		BGM.SetActive (false);
	}

	public void SoundOn()
	{
		SoundOnSlider.SetActive (false);
		SoundoffSlider.SetActive (true);
		PlayerPrefs.SetInt ("Sound", 1);
		AllSounds.SetActive (true);
	}
	public void SoundOff()
	{
		SoundOnSlider.SetActive (true);
		SoundoffSlider.SetActive (false);
		PlayerPrefs.SetInt ("Sound", 0);
		AllSounds.SetActive (false);
	}

	public void SoundClose()
	{
		Soundsystem.SetActive(false);
	}
	public void settingson()
	{
		Soundsystem.SetActive(true);
	}
}
