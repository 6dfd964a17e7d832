/*
 * Plays queued clips one after another on this object's AudioSource. QueueAudio appends a clip,
 * and each frame Update starts the head clip and removes it once the source reports it is not
 * playing. ClearAudioQueue drops the clips that have not started yet.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioQueueScript : MonoBehaviour
{
    private AudioSource audioDevice;
    public List<AudioClip> audioQueue = new List<AudioClip>();

    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
    }

    void Update()
    {
        // The next clip starts only once the source is silent.
        if (!audioDevice.isPlaying && audioQueue.Count > 0)
        {
            audioDevice.PlayOneShot(audioQueue[0]);
            audioQueue.RemoveAt(0);
        }
    }

    public void QueueAudio(AudioClip sound)
    {
        audioQueue.Add(sound);
    }

    public void ClearAudioQueue()
    {
        audioQueue.Clear();
    }
}
