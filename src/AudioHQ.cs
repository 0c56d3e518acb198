/*
 * Gives the game one static handle, set on Awake, to two audio sources; each Play method starts
 * one of them.
 */
using UnityEngine;

public class AudioHQ : MonoBehaviour
{
    public AudioSource teleporterRecall;
    public AudioSource hubAmbient;

    public static AudioHQ instance
    {
        get;
        private set;
    }

    void Awake()
    {
        instance = this;
    }

    public void Play_SX_Player_Teleporter_Recall()
    {
        teleporterRecall.Play();
    }

    public void Play_SX_Hub_Ambient()
    {
        hubAmbient.Play();
    }
}
