/*
 * Plays a ten-step spoken countdown and then starts spoop mode on the game controller. StartCount
 * arms a 22-second waitTimer, which Update drains while Counting is true. It also launches
 * Countdown, which plays one clip from aud_Count every 2 seconds, then the ready clip, then calls
 * ActivateSpoopMode if spoop mode is not already on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaldiCountScript : MonoBehaviour
{
  public AudioClip[] aud_Count = new AudioClip[10];
  public AudioClip audReadyOrNot;
  private AudioSource audioDevice;
  public float waitTimer;
  public bool Counting;
  public Animator Anim;
  private GameControllerScript gc;
  public GameObject TutorBaldi;
  public GameObject CountBaldi;
  // Start is called before the first frame update
  void Start()
  {
    audioDevice = GetComponent<AudioSource>();
    gc = FindObjectOfType<GameControllerScript>();
    Counting = false;
  }

  // Update is called once per frame
  void Update()
  {
    if (waitTimer > 0f & Counting)
    {
      waitTimer -= 1f * Time.deltaTime;
    }
  }
  public void StartCount()
  {
    waitTimer = 22f;
    Counting = true;
    StartCoroutine(Countdown());
  }
  public IEnumerator Countdown()
  {
    int MaxNumber = 10;
    int Number = 0;
    float CountdownTime = 2f;
    // About a 1 in 100 chance of SneekPeak instead of CountTalk, rolled again at each number.
    if(Random.Range(0f, 100f) < 1)
    {
      Anim.SetTrigger("SneekPeak");
    }
    else
    {
      Anim.SetTrigger("CountTalk");
    }
    while (Number < MaxNumber)
    {
      CountdownTime -= Time.deltaTime;
      if (CountdownTime < 0f)
      {
        // Number runs from 0 to 9, so aud_Count needs ten clips. The first plays after about 2
        // seconds and the tenth after about 20.
        audioDevice.PlayOneShot(aud_Count[Number]);
        Number++;
        CountdownTime = 2f;
        if(Random.Range(0f, 100f) < 1)
        {
          Anim.SetTrigger("SneekPeak");
        }
        else
        {
          Anim.SetTrigger("CountTalk");
        }
        TutorBaldi.SetActive(false);
        CountBaldi.SetActive(true);
      }
      yield return null;
    }
    yield return new WaitForSeconds(2f);
    audioDevice.PlayOneShot(audReadyOrNot);
    yield return new WaitForSeconds(audReadyOrNot.length);
    if (!gc.spoopMode)
    {
      gc.ActivateSpoopMode();
    }
  }
}
