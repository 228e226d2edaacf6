/*
 * Holds the game's audio sources and clips and gives one method per sound; other components reach
 * it as a singleton, as the countdown timer does. The clock tick, level-complete and game-over
 * clips all share the levelCompleteSound source. SetValume mutes or unmutes all the sources at
 * once and records the state in isMuted. footsSound comes in through SetFootsSound and may be
 * null.
 */
using UnityEngine;

public class SoundsManager : Singleton<SoundsManager>
{
    public AudioSource levelCompleteSound;
    public AudioSource babyHappySound;
    public AudioSource babyMilkingSound;
    public AudioSource toiletFlushSound;
    public AudioSource waterWashSound1;
    public AudioSource waterWashSound2;
    public AudioSource poopSound;
    public AudioSource babyHappySound2;
    public AudioSource fartSound;
    public AudioSource babyCrySound;
    public AudioSource bgSound;
    public AudioSource milkpouringSound;
    public AudioSource milkpouringSound2;
    public AudioSource gameOver;
    public AudioSource footsSound;
    public AudioSource ovenSound;
    public AudioSource cofeeMachinSound;
    /// <summary>
    /// These are clips, not sources; the methods below put them on levelCompleteSound before
    /// playing.
    /// </summary>
    public AudioClip clockTickSound;
    public AudioClip gameOverSound;
    public AudioClip gameCompleteSound;

    public bool isMuted;
    public void PlayOvenSound()
    {
        ovenSound.Play();
    }
    public void PlayCofeeMakingSound()
    {
        cofeeMachinSound.Play();
    }
    public void PlayBabyHappySound()
    {
        babyHappySound.Play();
    }
    public void PlayGameOversSound()
    {
        gameOver.Play();
    }
    public void PlayMilkPouringSound()
    {
        milkpouringSound.Play();
    }
    public void PlayBGSound()
    {
        // Without this check, repeated calls would restart the background track from its
        // beginning.
        if (!bgSound.isPlaying)
        {
            bgSound.Play();
        }
    }

    public void PlayClockSound()
    {
        // Loops the tick on the shared source; the isPlaying check keeps repeated calls from
        // restarting it.
        levelCompleteSound.clip = clockTickSound;
        if (!levelCompleteSound.isPlaying)
        {
            levelCompleteSound.loop = true;
            levelCompleteSound.Play();
        }
    }
    public void PlayBabyCrySound()
    {
        babyCrySound.Play();
    }
    public void PlayFartSound()
    {
        fartSound.Play();
    }
    public void PlayPoopSound()
    {
        poopSound.Play();
    }
    public void PlayWaterWashSound2()
    {
        waterWashSound2.Play();
    }
    public void PlayWaterWashSound1()
    {
        waterWashSound1.Play();
    }
    public void PlayLevelCompleteSound()
    {
        levelCompleteSound.clip = gameCompleteSound;
        // Clears the looping that PlayClockSound turned on, so the completion clip plays a single
        // time.
        levelCompleteSound.loop = false;
        levelCompleteSound.Play();
    }
    public void PlayGameOverSound()
    {

        levelCompleteSound.clip = gameOverSound;
        levelCompleteSound.loop = false;
        // PlayOneShot plays the clip passed to it without replacing the source's current clip, so
        // it can overlap whatever is already playing.
        levelCompleteSound.PlayOneShot(gameOverSound, 1.0F);
    }
    public void PlayToiletFlushSound()
    {
        toiletFlushSound.Play();
    }
    public void PlayBabyMilkingSound()
    {
        babyMilkingSound.Play();
    }
    public void SetValume(bool val)
    {
        isMuted = val;
        babyCrySound.mute = val;
        babyMilkingSound.mute = val;
        bgSound.mute = val;
        levelCompleteSound.mute = val;
        babyHappySound.mute = val;
        toiletFlushSound.mute = val;
        waterWashSound1.mute = val;
        waterWashSound2.mute = val;
        poopSound.mute = val;
        fartSound.mute = val;
        gameOver.mute = val;
        cofeeMachinSound.mute = val;
        milkpouringSound.mute = val;
        milkpouringSound2.mute = val;
        babyHappySound2.mute = val;
        ovenSound.mute = val;
        // footsSound is the only source checked for null, because it is assigned later through
        // SetFootsSound.
        if (footsSound != null)
        {
            footsSound.mute = val;
        }
    }

    public void SetFootsSound(AudioSource source)
    {
        // The new source is not muted here; it keeps its own mute state until the next SetValume
        // call.
        footsSound = source;
    }

    public void StopAllSounds()
    {
        // bgSound, milkpouringSound and footsSound are not stopped here and keep playing.
        gameOver.Stop();
        babyCrySound.Stop();
        babyMilkingSound.Stop();
        levelCompleteSound.Stop();
        babyHappySound.Stop();
        babyHappySound2.Stop();
        toiletFlushSound.Stop();
        waterWashSound1.Stop();
        waterWashSound2.Stop();
        poopSound.Stop();
        fartSound.Stop();
        cofeeMachinSound.Stop();
        ovenSound.Stop();
        milkpouringSound2.Stop();

    }
}
