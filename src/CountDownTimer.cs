/*
 * Counts a level timer down every frame and shows it on a UI text as minutes and seconds, turning
 * the text red and starting the looping clock sound from 15 seconds down. StartTimer sets the time
 * and re-arms the zero check. PauseTimer saves the remaining time into mainTimer, and PlayTimer
 * resumes from it. When the count drops below zero, the text is pinned at "00:00" and
 * ReferenceManager's game-over handler runs once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownTimer : Singleton<CountDownTimer>
{

    [SerializeField]
    private Text uiText;

    [SerializeField]
    private float mainTimer;

    private float timer;
    private bool canCount;
    /// <summary>
    /// Blocks the zero branch from calling GameOver again on later frames; only StartTimer clears
    /// it.
    /// </summary>
    private bool doOnce;
    private bool isLevelCompleted;
    /// <summary>
    /// Set when the clock sound is requested, so PlayClockSound is called once each time the timer
    /// enters the last 15 seconds.
    /// </summary>
    private bool playSound;

    // Use this for initialization
    void Start()
    {
        timer = mainTimer;
        playSound = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer >= 0.0f && canCount && !isLevelCompleted)
        {
            timer -= 1 * Time.deltaTime;

            if (timer <= 15)
            {
                uiText.color = Color.red;
                if (!playSound)
                {
                    playSound = true;
                   Singleton<SoundsManager>.Instance.PlayClockSound();
                }
            }
            else
            {
                playSound = false;
                uiText.color = Color.white;
            }


            // The time is rounded to whole seconds first, so 119.7 s gives "02:00". Seconds below
            // 10 print one digit and need a leading zero: 69.3 s gives "01:09".
            if (Mathf.Round(timer) % 60 < 9.5f)
            {

                string minutes = ((int) Mathf.Round(timer) / 60).ToString();
                string seconds = (Mathf.Round(timer) % 60).ToString("f0");
                uiText.text = "0" + minutes + ":0" + seconds;
            }
    
            else
            {
                string minutes = ((int) Mathf.Round(timer) / 60).ToString();
                string seconds = (Mathf.Round(timer) % 60).ToString("f0");
                uiText.text = "0" + minutes + ":" + seconds;
            }

        }
        else if (timer <= 0.0f && !doOnce)
        {
            // Stopping the count keeps the first branch off even after timer is reset to 0 below.
            canCount = false;
            doOnce = true;
            uiText.text = "00:00";
            timer = 0;
            GameOver();

        }

    }

    public void PauseTimer()
    {
        // This overwrites the inspector start value, so a later PlayTimer resumes from the paused
        // time instead of the full time.
        mainTimer = timer;
        canCount = false;

    }


    public void PlayTimer()
    {

        timer = mainTimer;
        canCount = true;
    }

    public void StartTimer(float value)
    {
        timer = value;
        canCount = true;
        doOnce = false;
    }

    private void GameOver()
    {
        Singleton<ReferenceManager>.Instance.OnGameOver();
    }
}
