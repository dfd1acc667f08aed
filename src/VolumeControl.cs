using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{
    public GameObject volumeSlider;
    public List<GameObject> effects;

    public void Start()
    {
        VolumeCheck();
    }
    public void VolumeCheck()
    {
        // The slider value is saved as the music volume, which every scene restores to the slider,
        // and effects play at half of it; a slider at 1 gives music 1 and effects 0.5.
        PlayerPrefs.SetFloat("volume", volumeSlider.transform.GetComponent<Slider>().value);
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
        if (effects != null)
        {
            for (int i = 0; i < effects.Count; i++)
            {
                effects[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume") / 2;
            }
        }
    }
}
