/*
 * Runs a food-naming minigame character whose mood worsens through five cumulative phase flags.
 * Every 120 seconds outside the minigame, or on every third wrong answer, UpdatePhase sets the
 * next flag, and Update picks the sprite from the flag pattern. Touching the player before anger
 * starts a round: foods are read out through the audio queue, and the typed answer is compared
 * when Enter is pressed. After phase 4 the character turns angry and chases. Contact then starts
 * phase 5, which carries the player to the cauldron and loads GameOver after 3 seconds near it.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MrMixScript : MonoBehaviour
{
    /// <summary>
    /// solutions and audFoodIs are indexed by the same random k, so entry i of each must name the
    /// same food. Both must hold at least 22 entries to match Range(0, 22).
    /// </summary>
    public string[] solutions = new string[22];
    public AudioClip[] audFoodIs = new AudioClip[22];
    public AudioClip[] audNice = new AudioClip[6];
    public AudioClip[] audMistake = new AudioClip[3];
    /// <summary>
    /// Phase n is the pattern Phase1 through Phase n true and the rest false. The sprite choice,
    /// UpdatePhase and PhaseCheck all test the full pattern, so a flag set out of order matches
    /// none of them.
    /// </summary>
    public bool Phase1;
    public bool Phase2;
    public bool Phase3;
    public bool Phase4;
    public bool Phase5;
    private bool Stop;
    public bool PlayingMinigame;
    public bool StartingPhase5;
    public string solutionPicked;
    NavMeshAgent agent;
    AudioSource audioDevice;
    AudioQueueScript audioQueue;
    public bool AngryButNotEvil;
    /// <summary>
    /// Seconds until the next phase step. It counts only outside the minigame and is reset to 120
    /// on each step and on each finished round.
    /// </summary>
    public float LeftTimer;
    public SpriteRenderer MixSpriteR;
    public Sprite MixHappySprite;
    public Sprite MixNeutralSprite;
    public Sprite MixNeutralSadSprite;
    public Sprite MixNeutralVerySadSprite;
    public Sprite MixEvilSprite;
    public Transform playerT;
    public GameObject PlayerInputAnswerThing;
    public InputField playerAnswer;
    public int problemsWrong;
    public int MaxFoodThing;
    /// <summary>
    /// Correct answers this round. Update ends the round once this exceeds MaxFoodThing, so
    /// MaxFoodThing + 1 correct answers are needed.
    /// </summary>
    public int TheAmountTypedSoFar;
    public int BeforeLast;
    public AudioClip audThanksforhelping;
    public AudioClip audNextFood;
    public AudioClip audLastFood;
    public AudioClip audCoolSeeYou;
    public AudioClip audYouAreNot;
    public AudioClip audYouAreBad;
    public AudioClip audYouAreAwful;
    public AudioClip audYouAreTerrible;
    public AudioClip audTryAgain;
    public AudioClip audBOILING;
    public Transform CauldronPos;
    public GameObject AngryMusic;

    /// <summary>
    /// Seconds left near the cauldron before GameOver; 3 is loaded on arrival.
    /// </summary>
    float dieTimer;

    private void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        audioDevice = GetComponent<AudioSource>();
        audioQueue = GetComponent<AudioQueueScript>();
        Stop = true;
        Phase1 = true;
        LeftTimer = 120f;
    }

    private void Update()
    {
        if (LeftTimer > 0f & PlayingMinigame == false)
            LeftTimer -= 1f * Time.deltaTime;

        // While the timer sits at zero, UpdatePhase runs every frame. Each step resets LeftTimer
        // except the step to anger, after which no branch of UpdatePhase matches.
        if (LeftTimer <= 0f & PlayingMinigame == false)
            UpdatePhase();


        if (Phase1 == true & Phase2 == false & Phase3 == false & Phase4 == false & Phase5 == false)
        {
            MixSpriteR.sprite = MixHappySprite;
        }
        else if (Phase1 == true & Phase2 == true & Phase3 == false & Phase4 == false & Phase5 == false)
        {
            MixSpriteR.sprite = MixNeutralSprite;
        }
        else if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == false & Phase5 == false)
        {
            MixSpriteR.sprite = MixNeutralSadSprite;
        }
        else if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == true & Phase5 == false)
        {
            MixSpriteR.sprite = MixNeutralVerySadSprite;
        }
        else if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == true & Phase5 == true)
        {
            MixSpriteR.sprite = MixEvilSprite;
        }

        if (AngryButNotEvil == true & StartingPhase5 == false & Phase5 == false)
        {
            TargetPlayer();
        }

        if ((Input.GetKeyDown("return") || Input.GetKeyDown("enter")) & PlayingMinigame == true)
        {
            CheckAnswer();
        }

        // The round ends here, one frame after the final correct answer. Clearing the queue drops
        // the next-food prompt that CheckAnswer's NewProblem call had just queued.
        if (TheAmountTypedSoFar > MaxFoodThing & PlayingMinigame == true)
        {
            audioQueue.ClearAudioQueue();
            int k = UnityEngine.Random.Range(0, 6);
            audioQueue.QueueAudio(audNice[k]);
            audioQueue.QueueAudio(audCoolSeeYou);
            PlayingMinigame = false;
            PlayerInputAnswerThing.SetActive(false);
            FindObjectOfType<GameControllerScript>().LockMouse(); ;
            LeftTimer = 120f;

            // CollectItem(22) is called only for a round finished while still in phase 1.
            if(Phase1 == true & Phase2 == false & Phase3 == false & Phase4 == false & Phase5 == false)
            {
                FindObjectOfType<GameControllerScript>().CollectItem(22);
            }
        }

        // On contact, StartingPhase5 is set while audYouAreTerrible plays. This block waits until
        // the audio device is silent, plays the boiling clip once (guarded by Phase5) and resumes
        // the agent. Music and speed are reapplied on every silent frame.
        if (audioDevice.isPlaying == false & AngryButNotEvil == true & StartingPhase5 == true)
        {
            if (Phase5 == false)
            {
                audioDevice.PlayOneShot(audBOILING);
                Phase5 = true;
                agent.isStopped = false;
            }

            AngryMusic.SetActive(true);
            agent.speed = 25f;
        }

        if (Phase5 == true & StartingPhase5 == true & AngryButNotEvil == true)
        {
            // Pins the player 4 units above and 1 unit off in x and z from this character every
            // frame while it walks to the cauldron.
            playerT.position = transform.position + new Vector3(1, 4, 1);
            agent.SetDestination(CauldronPos.position);
        }
        if ((transform.position - agent.destination).magnitude <= 5f & dieTimer <= 0f & Phase5 == true & StartingPhase5 == true)
        {
            dieTimer = 3f;
        }

        if(dieTimer > 0f & Phase5 == true & StartingPhase5 == true)
        {
            if((transform.position - agent.destination).magnitude <= 5f)
            dieTimer -= 1f * Time.deltaTime;
        }

        // This check must run after the decrement in the same frame: on the next frame the block
        // above would reset an expired dieTimer to 3 first.
        if (dieTimer <= 0f & Phase5 == true & StartingPhase5 == true)
        {
            if ((transform.position - agent.destination).magnitude <= 5f)
            {
                SceneManager.LoadScene("GameOver");
                PlayerPrefs.SetString("PersonThatGameOveredYou", "MrMix");
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Before anger, any player contact starts a round when none is running.
        if (other.tag == "Player" & PlayingMinigame == false & AngryButNotEvil == false & Phase5 == false)
        {
            StartMinigame();
        }
        else if (other.tag == "Player" & AngryButNotEvil == true & StartingPhase5 == false & Phase5 == false)
        {
            // Once angry, the first contact cancels a running round and relocks the mouse.
            // StartingPhase5 then blocks both branches from firing again.
            if (PlayingMinigame == true)
            {
                PlayingMinigame = false;
                PlayerInputAnswerThing.SetActive(false);
                FindObjectOfType<GameControllerScript>().LockMouse(); ;
            }

            audioQueue.ClearAudioQueue();
            audioDevice.PlayOneShot(audYouAreTerrible);
            StartingPhase5 = true;
            agent.isStopped = true;
        }
    }

    public void StartMinigame()
    {
            // The phase line is queued first so it plays before the first food. The solution
            // picked below is replaced at once by NewProblem.
            PhaseCheck();
            PlayerInputAnswerThing.SetActive(true);
            MaxFoodThing = UnityEngine.Random.Range(2, 7);
            TheAmountTypedSoFar = 0;
            int k = UnityEngine.Random.Range(0, 22);
            solutionPicked = solutions[k];
            problemsWrong = 0;
            NewProblem();
            PlayingMinigame = true;
            FindObjectOfType<GameControllerScript>().UnlockMouse(); ;
            // BeforeLast is MaxFoodThing - 1, the count at which NewProblem announces the last
            // food.
            BeforeLast = MaxFoodThing;
            BeforeLast--;
    }

    void CheckAnswer()
    {
        // Exact, case-sensitive string equality with no trimming.
        if (playerAnswer.text == solutionPicked.ToString() & PlayingMinigame == true)
        {
            audioQueue.ClearAudioQueue();
            int k = UnityEngine.Random.Range(0, 6);
            audioQueue.QueueAudio(audNice[k]);
            NewProblem();
            TheAmountTypedSoFar++;
        }

        else if (playerAnswer.text != solutionPicked.ToString() & PlayingMinigame == true)
        {
            problemsWrong++;
            // The first two misses only play a mistake line. The third advances the phase, queues
            // the new phase's line, and restarts the count.
            if (problemsWrong != 3)
            {
                audioQueue.ClearAudioQueue();
                int j = UnityEngine.Random.Range(0, 3);
                audioQueue.QueueAudio(audMistake[j]);
                audioQueue.QueueAudio(audTryAgain);
            }
            else if (problemsWrong == 3)
            {
                UpdatePhase();
                PhaseCheck();
                problemsWrong = 0;
            }

            // A missed food is replaced, not retried.
            NewProblem();
        }
        else if (playerAnswer.text == solutionPicked.ToString() & PlayingMinigame == true & TheAmountTypedSoFar > MaxFoodThing)
        {
            audioQueue.ClearAudioQueue();
            int k = UnityEngine.Random.Range(0, 7);
            audioQueue.QueueAudio(audNice[k]);
            audioQueue.QueueAudio(audCoolSeeYou);
            PlayingMinigame = false;
            PlayerInputAnswerThing.SetActive(false);
            FindObjectOfType<GameControllerScript>().LockMouse(); ;
            LeftTimer = 120f;
        }
    }

    void NewProblem()
    {
        // With MaxFoodThing 3, BeforeLast is 2. NewProblem runs before the increment, at counts 0,
        // 1, 2 and 3, giving next, next, last, next. The fourth correct answer takes the count to
        // 4, and Update ends the round and clears that last queued prompt.
        if (TheAmountTypedSoFar == BeforeLast & TheAmountTypedSoFar != 0)
            audioQueue.QueueAudio(audLastFood);
        else if (TheAmountTypedSoFar != BeforeLast | TheAmountTypedSoFar == 0)
            audioQueue.QueueAudio(audNextFood);

        // k chooses both the expected answer and the clip that names it.
        int k = UnityEngine.Random.Range(0, 22);

        solutionPicked = solutions[k];

        audioQueue.QueueAudio(audFoodIs[k]);
        playerAnswer.text = string.Empty;

        // Clearing and refocusing the field lets the player type the next answer without clicking.
        playerAnswer.ActivateInputField();

    }

    void UpdatePhase()
    {
            if (Phase1 == true & Phase2 == false & Phase3 == false & Phase4 == false & Phase5 == false)
            {
                Phase2 = true;
                LeftTimer = 120f;
            }
            else if (Phase1 == true & Phase2 == true & Phase3 == false & Phase4 == false & Phase5 == false)
            {
                Phase3 = true;
                LeftTimer = 120f;
            }
            else if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == false & Phase5 == false)
            {
                Phase4 = true;
                LeftTimer = 120f;
            }
            else if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == true & Phase5 == false & AngryButNotEvil == false)
            {
                AngryButNotEvil = true;
                TargetPlayer();
            }
    }

    void PhaseCheck()
    {
        // The patterns exclude each other, so at most one line is queued, and none once Phase5 is
        // set.
        if (Phase1 == true & Phase2 == false & Phase3 == false & Phase4 == false & Phase5 == false)
        {
            audioQueue.QueueAudio(audThanksforhelping);
        }
        if (Phase1 == true & Phase2 == true & Phase3 == false & Phase4 == false & Phase5 == false)
        {
            audioQueue.QueueAudio(audYouAreNot);
        }
        if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == false & Phase5 == false)
        {
            audioQueue.QueueAudio(audYouAreBad);
        }
        if (Phase1 == true & Phase2 == true & Phase3 == true & Phase4 == true & Phase5 == false)
        {
            audioQueue.QueueAudio(audYouAreAwful);
        }
    }

    public void TargetPlayer()
    {
        agent.SetDestination(playerT.position);
    }
}
