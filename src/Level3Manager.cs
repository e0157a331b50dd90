/*
 * Sets up level 3: it writes progress keys to PlayerPrefs, starts the background track and syncs
 * the sound icons. It then lays out the scene through Intro, or through SkipClick if the player
 * skips, the two sharing checkSkip. It also holds the objMove and posMove arrays, the hint objects
 * and congchua, which the other classes here reach by index. NextLevel4 ends the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3Manager : MonoBehaviour
{

    /// <summary>
    /// The classes here index objMove up to 11 and posMove up to 18, so these arrays need at least
    /// 12 and 19 entries.
    /// </summary>
    public GameObject[] objMove;
    public Transform[] posMove;
    public GameObject tayhuongdantrai, tayhuongdanphai,background,setting, next;
    public GameObject soundOn, soundOff;
    public GameObject congchua;
    bool checkSkip;
    int level4;

    void Start()
    {
        PlayerPrefs.SetInt("LoadLoad", 2);
        BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip[1];
        BgSoundManager.BgSound.audioSource.Play();
        // Only one icon is left active, chosen by SoundManager's checkSoundOff.
        if (SoundManager.Sound.checkSoundOff == true)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else if (SoundManager.Sound.checkSoundOff == false)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        FinishLevel.Finish.countThaoTac = 12;
        level4 = PlayerPrefs.GetInt("level4");

        PlayerPrefs.SetInt("nowplay", 3);
        // objMove[1] becomes clickable only when the stored "level4" value is exactly 4.
        if (level4 == 4)
        {
            objMove[1].GetComponent<BoxCollider2D>().enabled = true;
        }

        StartCoroutine(Intro());
        StartCoroutine(Cuoi());
    }
    IEnumerator Cuoi()
    {
        // ChoLau plays every 10 s for as long as this component runs; nothing here stops it.
        while (true)
        {
            yield return new WaitForSeconds(10);
            SoundManager.Sound.actionSound.ChoLau();
        }
    }
    /// <summary>
    /// objMove[6] becomes clickable after 1 s whether or not the intro was skipped. checkSkip is
    /// tested before and after the 8 s narration, so a skip at either point keeps Intro from
    /// repeating the layout that SkipClick performs.
    /// </summary>
    IEnumerator Intro()
    {
        setting.SetActive(false);
        next.SetActive(false);
        background.SetActive(true);
        iTween.MoveTo(objMove[5].gameObject, iTween.Hash(
                "position", posMove[0].position,
                "time", 1,
                "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(1);
        objMove[6].GetComponent<BoxCollider2D>().enabled = true;
        if (!checkSkip)
        {
            SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[5];
            SoundManager.Sound.actionSound.actionSource.Play();
            // The narration clip introSound[5] gets 8 s before the layout goes on.
            yield return new WaitForSeconds(8);
            if(!checkSkip)
            {
                setting.SetActive(true);
                next.SetActive(true);
                background.SetActive(false);
                iTween.MoveTo(objMove[5].gameObject, iTween.Hash(
                    "position", posMove[1].position,
                    "time", 1,
                    "easetype", (iTween.EaseType.linear)));
                yield return new WaitForSeconds(1);
                iTween.MoveTo(objMove[0].gameObject, iTween.Hash(
                   "position", posMove[3].position,
                   "time", 1,
                   "easetype", (iTween.EaseType.linear)));
                iTween.MoveTo(objMove[1].gameObject, iTween.Hash(
                  "position", posMove[2].position,
                  "time", 1,
                  "easetype", (iTween.EaseType.linear)));
                yield return new WaitForSeconds(1);

                // The bounce moves start 1 s apart, and ItemMove sounds halfway through each.
                iTween.MoveTo(objMove[2].gameObject, iTween.Hash(
                   "position", posMove[7].position,
                   "time", 1,
                   "easetype", (iTween.EaseType.easeOutBounce)));
                yield return new WaitForSeconds(0.5f);
                SoundManager.Sound.actionSound.ItemMove();
                yield return new WaitForSeconds(0.5f);
                iTween.MoveTo(objMove[3].gameObject, iTween.Hash(
                   "position", posMove[4].position,
                   "time", 1,
                   "easetype", (iTween.EaseType.easeOutBounce)));
                yield return new WaitForSeconds(0.5f);
                SoundManager.Sound.actionSound.ItemMove();
                yield return new WaitForSeconds(0.5f);
                tayhuongdanphai.transform.position = posMove[7].position;
                objMove[2].GetComponent<BoxCollider2D>().enabled = true;
            }
        }

    }

    /// <summary>
    /// Public entry point that starts SkipClick on this component.
    /// </summary>
    public void Skip()
    {
        StartCoroutine(SkipClick());
    }
    IEnumerator SkipClick()
    {
        setting.SetActive(true);
        next.SetActive(true);
        // The narration is stopped by swapping in introSound[0] and pausing. The layout after this
        // matches Intro's own.
        SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[0];
        SoundManager.Sound.actionSound.actionSource.Pause();
        SoundManager.Sound.actionSound.Click();
        checkSkip = true;
        background.SetActive(false);
        iTween.MoveTo(objMove[5].gameObject, iTween.Hash(
            "position", posMove[1].position,
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(1);
        iTween.MoveTo(objMove[0].gameObject, iTween.Hash(
           "position", posMove[3].position,
           "time", 1,
           "easetype", (iTween.EaseType.linear)));
        iTween.MoveTo(objMove[1].gameObject, iTween.Hash(
          "position", posMove[2].position,
          "time", 1,
          "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(1);

        iTween.MoveTo(objMove[2].gameObject, iTween.Hash(
           "position", posMove[7].position,
           "time", 1,
           "easetype", (iTween.EaseType.easeOutBounce)));
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.ItemMove();
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(objMove[3].gameObject, iTween.Hash(
           "position", posMove[4].position,
           "time", 1,
           "easetype", (iTween.EaseType.easeOutBounce)));
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.ItemMove();
        yield return new WaitForSeconds(0.5f);
        tayhuongdanphai.transform.position = posMove[7].position;
        objMove[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// NextLevel4 re-reads "level4", waits 0.1 s and loads "LoadLevel". NextLvl3 starts it after
    /// its button animation.
    /// </summary>
    public IEnumerator NextLevel4()
    {
        level4 = PlayerPrefs.GetInt("level4");

        yield return new WaitForSeconds(0.1f);


        Application.LoadLevel("LoadLevel");
    }
}
