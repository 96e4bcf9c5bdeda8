/*
 * Plays sound effects and mutes music through the persistent singleton soundCollection, keeping
 * its on/off state in step with GameControl's mute flags.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
    public AudioClip[] sounds = new AudioClip[6];
    public static Sound soundCollection;
    bool activeSounds;
    AudioSource effectSource;

    void Awake()
    {
        if (soundCollection == null)
        {
            DontDestroyOnLoad(gameObject);
            soundCollection = this;
        }
        else if (soundCollection != this)
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start () {
        // The object needs two AudioSources: index 0 carries the music and index 1 the effects.
        effectSource = GetComponents<AudioSource>()[1];
        setActiveMusic(!GameControl.control.isMutedMusic);
        setActiveSounds(!GameControl.control.isMutedSounds);
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void playSound(int i)
    {
        // While sounds are disabled, effects are dropped silently; i must lie within sounds.
        if (activeSounds)
        {
            effectSource.clip = sounds[i];
            effectSource.Play();
        }
    }

    public void setActiveSounds(bool b)
    {
        activeSounds = b;
        GameControl.control.isMutedSounds = !b; 
    }

    public void setActiveMusic(bool b)
    {
        GetComponents<AudioSource>()[0].mute = !b;
        GameControl.control.isMutedMusic = !b; 
    }
}
