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
        // The slider value is halved before being saved, and effects play at half of that again; a
        // slider at 1 gives music 0.5 and effects 0.25.
        PlayerPrefs.SetFloat("volume", volumeSlider.transform.GetComponent<Slider>().value / 2);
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
