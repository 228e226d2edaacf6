/*
 * Drives a shared washing progress on ReferenceManager while water reaches this object, either as
 * a trigger collider tagged "water" or as colliding particles. Which visual changes depends on the
 * GameObject's name: Choosni fades three material colors, Feeder drives a "_Blend" shader float on
 * its first child, and Cup1 or Cup2 drive "_Blend" on their own renderer. Each step also updates
 * the progress bar and the percentage label. Once progress passes 1, the object stops the wash
 * sound, sets the shared isWashed and any per-object clean flag, calls OnbtnClicked and shows the
 * next task message. Because isWashed is then true, both handlers do nothing further.
 */
using UnityEngine;
using DG;
using DG.Tweening;
public class WashObject : MonoBehaviour
{
    /// <summary>
    /// Read only as text in debug log messages.
    /// </summary>
    public float startValue;
    /// <summary>
    /// Lerp endpoints for material 0 of Choosni; the next two pairs do the same for materials 1 and
    /// 2.
    /// </summary>
    public Color startColor, endColor;
    public Color startColor1, endColor1;
    public Color startColor2, endColor2;
    public bool shouldRepeat;
    /// <summary>
    /// Set to true when this object's washing completes.
    /// </summary>
    public bool isDone;
    public float speed = 1.0f;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Only writes a log line and changes no washing state.
    /// </summary>
    void OnParticleTrigger()
    {


        Debug.Log("Triggering" + startValue);

    }

    void OnTriggerEnter(Collider other)
    {


    }
    /// <summary>
    /// Unity calls this once per physics step while another collider stays inside, so the 0.005
    /// step ties wash time to the fixed timestep. Starting from 0 it takes about 200 steps, roughly
    /// four seconds at the default 0.02 s step.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        // Colliders with any other tag leave progress untouched.
        if (other.gameObject.tag == "water")
        {
            // isWashed is shared across every WashObject, so after one object finishes, none
            // advances until isWashed is set false again. isPaused freezes progress without
            // resetting it.
            if (!Singleton<ReferenceManager>.Instance.isWashed && !Singleton<ReferenceManager>.Instance.isPaused)
            {
                // Behaviour is chosen by the exact GameObject name, and any other name makes the
                // object ignore water.
                if ((transform.name == "Choosni"))
                {
                    Debug.Log("Entering");
                    // The test runs before the increment, so the last step can push progress a
                    // little past 1. Completion only happens on the next call after that.
                    if (Singleton<ReferenceManager>.Instance.progress <= 1)
                    {
                        // Playing only when the clip is silent keeps each physics step from
                        // restarting it.
                        if (!Singleton<SoundsManager>.Instance.waterWashSound2.isPlaying)
                        {
                            Singleton<SoundsManager>.Instance.waterWashSound2.Play();
                        }
                        // progress belongs to ReferenceManager rather than to this object, so a
                        // wash continues from whatever value the shared progress already holds.
                        Singleton<ReferenceManager>.Instance.progress += 0.005f;
                        // Color.Lerp clamps t to the range 0 to 1, so a progress of 1.005 still
                        // gives endColor exactly. The renderer must have at least three materials
                        // for indexes 0 to 2.
                        GetComponent<Renderer>().materials[0].color = Color.Lerp(startColor, endColor, Singleton<ReferenceManager>.Instance.progress);
                        GetComponent<Renderer>().materials[1].color = Color.Lerp(startColor1, endColor1, Singleton<ReferenceManager>.Instance.progress);
                        GetComponent<Renderer>().materials[2].color = Color.Lerp(startColor2, endColor2, Singleton<ReferenceManager>.Instance.progress);
                        Singleton<ReferenceManager>.Instance.progressbar.value = Singleton<ReferenceManager>.Instance.progress;
                        // Caps the label at 100 because progress can overshoot. For example, 1.01
                        // times 100 rounds to 101, and the label then shows 100.
                        int perc = Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100) > 100 ? 100 : Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100);
                        Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                    }
                    else
                    {
                        // Completion path. It runs on the first call after progress has exceeded
                        // 1.
                        isDone = true;
                        Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                        // isWashed is set before OnbtnClicked runs, and it blocks further progress
                        // from every handler.
                        Singleton<ReferenceManager>.Instance.isWashed = true;
                        Singleton<ReferenceManager>.Instance.OnbtnClicked();
                        // Choosni always activates path 2, whereas Feeder activates a path only on
                        // level 2.
                        Singleton<ReferenceManager>.Instance.activatePath(2);
                        // The message is taken from row currentLevel, column 2, so taskMsgList
                        // must have at least three entries for that level.
                        Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][2];
                    }
                }
                else if ((transform.name == "Feeder"))
                {
                    if (Singleton<ReferenceManager>.Instance.progress <= 1)
                    {
                        Singleton<ReferenceManager>.Instance.progress += 0.005f;
                        if (!Singleton<SoundsManager>.Instance.waterWashSound2.isPlaying)
                        {
                            Singleton<SoundsManager>.Instance.waterWashSound2.Play();
                        }
                        // The blend value goes to the first child's renderer, not this object's.
                        // It is passed unclamped, so the shader can briefly see values slightly
                        // above 1.
                        transform.GetChild(0).GetComponent<Renderer>().material.SetFloat("_Blend", Singleton<ReferenceManager>.Instance.progress);
                        Debug.Log("Rendering" + startValue);
                        Singleton<ReferenceManager>.Instance.progressbar.value = Singleton<ReferenceManager>.Instance.progress;
                        int perc = Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100) > 100 ? 100 : Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100);
                        Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                    }
                    else
                    {
                        isDone = true;
                        Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                        // Besides the shared isWashed, a Feeder-specific flag records that the
                        // feeder is clean.
                        Singleton<ReferenceManager>.Instance.isFeederCleen = true;
                        Debug.Log("Done" + startValue);
                        Singleton<ReferenceManager>.Instance.isWashed = true;
                        Singleton<ReferenceManager>.Instance.OnbtnClicked();
                        // Path 9 is activated only when the current level is 2. On other levels
                        // the Feeder only updates flags and the message.
                        if (Singleton<ReferenceManager>.Instance.currentLevel == 2)
                        {
                            Singleton<ReferenceManager>.Instance.activatePath(9);
                        }
                        Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][2];
                    }
                }
                else if ((transform.name == "Cup1" || transform.name == "Cup2"))
                {
                    // Cup1 and Cup2 share one branch, and only the clean flag set at completion
                    // tells them apart.
                    if (Singleton<ReferenceManager>.Instance.progress <= 1)
                    {
                        Singleton<ReferenceManager>.Instance.progress += 0.005f;
                        if (!Singleton<SoundsManager>.Instance.waterWashSound2.isPlaying)
                        {
                            Singleton<SoundsManager>.Instance.waterWashSound2.Play();
                        }
                        // Unlike the Feeder branch, the blend value goes to this object's own
                        // renderer.
                        transform.GetComponent<Renderer>().material.SetFloat("_Blend", Singleton<ReferenceManager>.Instance.progress);
                        Debug.Log("Rendering" + startValue);
                        Singleton<ReferenceManager>.Instance.progressbar.value = Singleton<ReferenceManager>.Instance.progress;
                        int perc = Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100) > 100 ? 100 : Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100);
                        Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                    }
                    else
                    {
                        isDone = true;
                        Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                        // Any name other than Cup1 reaching this point is Cup2, because the
                        // enclosing test admits only those two names.
                        if (transform.name == "Cup1")
                        {
                            Singleton<ReferenceManager>.Instance.isCup1Cleen = true;

                        }
                        else
                        {
                            Singleton<ReferenceManager>.Instance.isCup2Cleen = true;
                        }
                        Debug.Log("Done" + startValue);
                        Singleton<ReferenceManager>.Instance.isWashed = true;
                        Singleton<ReferenceManager>.Instance.OnbtnClicked();
                        // The cups show column 1 of the level's task messages, while Choosni and
                        // Feeder show column 2.
                        Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][1];
                    }
                }

            }
        }
    }
    /// <summary>
    /// Unity calls this for particles that collide with this object when collision messages are
    /// enabled. It does not check the tag, so any such particle system advances the wash.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        // Uses the same shared isWashed and isPaused guard as the trigger path, so the two paths
        // cannot finish the same wash twice.
        if (!Singleton<ReferenceManager>.Instance.isWashed && !Singleton<ReferenceManager>.Instance.isPaused)
        {
            if ((transform.name == "Choosni"))
            {
                if (Singleton<ReferenceManager>.Instance.progress <= 1)
                {
                    // Each particle collision call adds 0.01, twice the trigger step, so about 100
                    // calls take progress from 0 past 1. In this handler only the cup branch
                    // starts the wash sound, and every branch stops it on completion.
                    Singleton<ReferenceManager>.Instance.progress += 0.01f;
                    GetComponent<Renderer>().materials[0].color = Color.Lerp(startColor, endColor, Singleton<ReferenceManager>.Instance.progress);
                    GetComponent<Renderer>().materials[1].color = Color.Lerp(startColor1, endColor1, Singleton<ReferenceManager>.Instance.progress);
                    GetComponent<Renderer>().materials[2].color = Color.Lerp(startColor2, endColor2, Singleton<ReferenceManager>.Instance.progress);
                    Singleton<ReferenceManager>.Instance.progressbar.value = Singleton<ReferenceManager>.Instance.progress;
                    // Same cap as the trigger path. With the larger step the overshoot can reach
                    // about 1.01, which rounds to 101 and is shown as 100.
                    int perc = Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100) > 100 ? 100 : Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100);
                    Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                }
                else
                {
                    isDone = true;
                    Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                    Singleton<ReferenceManager>.Instance.isWashed = true;
                    Singleton<ReferenceManager>.Instance.OnbtnClicked();
                    // Matches the trigger path's completion, so a wash finishes the same way
                    // whether it was driven by trigger or by particles.
                    Singleton<ReferenceManager>.Instance.activatePath(2);
                    Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][2];
                }
            }
            else if ((transform.name == "Feeder"))
            {
                if (Singleton<ReferenceManager>.Instance.progress <= 1)
                {
                    Singleton<ReferenceManager>.Instance.progress += 0.01f;
                    // Same child-renderer blend as the Feeder trigger branch, but advanced 0.01
                    // per particle collision call.
                    transform.GetChild(0).GetComponent<Renderer>().material.SetFloat("_Blend", Singleton<ReferenceManager>.Instance.progress);
                    Debug.Log("Rendering" + startValue);
                    Singleton<ReferenceManager>.Instance.progressbar.value = Singleton<ReferenceManager>.Instance.progress;
                    int perc = Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100) > 100 ? 100 : Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100);
                    Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                }
                else
                {
                    isDone = true;
                    Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                    Singleton<ReferenceManager>.Instance.isFeederCleen = true;
                    Debug.Log("Done" + startValue);
                    Singleton<ReferenceManager>.Instance.isWashed = true;
                    Singleton<ReferenceManager>.Instance.OnbtnClicked();
                    // As in the trigger path, path 9 is activated only on level 2.
                    if (Singleton<ReferenceManager>.Instance.currentLevel == 2)
                    {
                        Singleton<ReferenceManager>.Instance.activatePath(9);
                    }
                    Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][2];
                }
            }
            else if ((transform.name == "Cup1" || transform.name == "Cup2"))
            {
                if (Singleton<ReferenceManager>.Instance.progress <= 1)
                {
                    Singleton<ReferenceManager>.Instance.progress += 0.01f;
                    if (!Singleton<SoundsManager>.Instance.waterWashSound2.isPlaying)
                    {
                        Singleton<SoundsManager>.Instance.waterWashSound2.Play();
                    }
                    // Drives the cup's own "_Blend" float. Values just above 1 can reach the
                    // shader on the final step.
                    transform.GetComponent<Renderer>().material.SetFloat("_Blend", Singleton<ReferenceManager>.Instance.progress);
                    Debug.Log("Rendering" + startValue);
                    Singleton<ReferenceManager>.Instance.progressbar.value = Singleton<ReferenceManager>.Instance.progress;
                    int perc = Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100) > 100 ? 100 : Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.progress * 100);
                    Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                }
                else
                {
                    isDone = true;
                    Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                    // Sets the clean flag matching this cup's name before the shared isWashed is
                    // set.
                    if (transform.name == "Cup1")
                    {
                        Singleton<ReferenceManager>.Instance.isCup1Cleen = true;

                    }
                    else
                    {
                        Singleton<ReferenceManager>.Instance.isCup2Cleen = true;
                    }
                    Debug.Log("Done" + startValue);
                    Singleton<ReferenceManager>.Instance.isWashed = true;
                    Singleton<ReferenceManager>.Instance.OnbtnClicked();
                    // Uses column 1 of the current level's messages, the same as the trigger path
                    // for cups.
                    Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][1];
                }
            }

        }
    }
}
