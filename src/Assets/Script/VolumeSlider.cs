/*
 * Keeps the volume of the AudioSource on this object in step with the slider, which starts at the
 * source's current volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSlider : MonoBehaviour
{
    [SerializeField] Slider sl;
    [SerializeField] AudioSource mus;

    private void Awake()
    {
        mus = GetComponent<AudioSource>();
    }
    private void Start()
    {
        sl.value = mus.volume;
    }
    void Update()
    {
        mus.volume = sl.value;
    }
}
