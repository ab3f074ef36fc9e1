/*
 * Keeps music and sound as off-flags in save data, where 0 means on. Each toggle writes the
 * opposite of the current state and then refreshes the options buttons. The button sound plays
 * only while sound is on.
 */
using UnityEngine;

/// <summary>
/// Music and sound settings, on by default, and the button sound.
/// </summary>
public class SoundManager : Manager
{
	public AudioSource buttonSound;

	public bool IsMusicOn()
	{
		return GetSaveManager().GetSaveData("MusicOff") == 0;
	}

	public bool IsSoundOn()
	{
		return GetSaveManager().GetSaveData("SoundOff") == 0;
	}

	public void ToggleMusic()
	{
		GetSaveManager().SaveData("MusicOff", IsMusicOn() ? 1 : 0);
		GetUIManager().optionsUI.ToggleMusicAndSoundButtons();
	}

	public void ToggleSound()
	{
		GetSaveManager().SaveData("SoundOff", IsSoundOn() ? 1 : 0);
		GetUIManager().optionsUI.ToggleMusicAndSoundButtons();
	}

	public void PlayButtonSound()
	{
		if (IsSoundOn())
		{
			buttonSound.Play();
		}
	}
}
