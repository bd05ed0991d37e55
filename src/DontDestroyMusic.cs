/*
 * Keeps its object across scene loads and plays music only while the saved "music" key is 1.
 */
using UnityEngine;

public class DontDestroyMusic : MonoBehaviour
{
public AudioSource musicSource;

void Start ()
	{
	DontDestroyOnLoad(this.gameObject);
	SetMusic();
	}

public void SetMusic()
	{
	if (PlayerPrefs.GetInt("music") == 1)
		musicSource.Play();
	else
		musicSource.Stop();
	}
}
