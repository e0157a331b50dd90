/*
 * Drives one level scene as a chain of guided steps. It starts with an intro panel and a tap on
 * bongden, then brings the drag tools choi, voihut and kinhlup one at a time into the slot
 * movePos[0]. For each step, the hint arrow muitenhuongdan is moved onto the next target. The
 * public drag, move-back and completion methods are the entry points for each grab, release and
 * success, and they switch colliders so that only the current step's objects accept input. kinhlup
 * leads into two zoomed panels, a piece-matching puzzle (GhepRang) and a virus panel (DietKhuan),
 * and finishing the virus panel writes level progress to PlayerPrefs before handing off to
 * CheckList and FinishLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level8Manager : MonoBehaviour
{
    /// <summary>
    /// vayThay, vuongmienThay and trangsucThay are the sets CheckCongChua switches between, using
    /// the index ThayDoCongChuaManager.Thaydo holds for each category.
    /// </summary>
    public GameObject[] vayThay;
    public GameObject[] giayThay;
    public GameObject[] tuiThay;
    public GameObject[] vuongmienThay;
    public GameObject[] trangsucThay;

    public GameObject congchua, bg, background, intro, next, home;
    public GameObject tayhuongdan;
    public GameObject muitenhuongdan;
    public GameObject bongden, bongdenbat, choi, choilau;
    public GameObject kinhlup, kinhlupsoi;
    public GameObject mieng, nuocmieng;
    public GameObject voihut, hutnuoc, effectVuongMien, clickEffect, effect;
    public GameObject gheprang, dietkhuan;
    public GameObject ranglanh, exitGhepRang, exitDietKhuan;
    public GameObject setting, soundOn, soundOff;
    /// <summary>
    /// vetban colliders are off while choi slides home and back on afterwards; muitenvetban is read
    /// at indexes 0 and 1, so it needs at least two entries.
    /// </summary>
    public GameObject[] vetban, muitenvetban;
    /// <summary>
    /// manhgheptrai[i] pairs with manhghepphai[i] and with its home slot manhgheptraiPos[i]; the
    /// loops run over manhgheptrai.Length, so the other two arrays need at least as many entries.
    /// </summary>
    public GameObject[] manhgheptrai, manhghepphai;
    public GameObject[] virus, virusDie;

    /// <summary>
    /// introPos[0] is where the intro panel shows and introPos[1] where it leaves to.
    /// congchuaPos[0] and congchuaPos[2] are the close-up spots for congchua and bg, and
    /// congchuaPos[1] is congchua's zoomed-out spot. movePos[0] is the tool slot and movePos[1] is
    /// where finished tools are sent.
    /// </summary>
    public Transform[] introPos, congchuaPos, movePos, manhgheptraiPos;

    /// <summary>
    /// checkSkip stops Intro once Skip has run; checkChoi marks the choi step done; checkChange,
    /// while true, makes Update start ChangeColor every frame.
    /// </summary>
    private bool checkSkip, checkChoi, checkChange;
    /// <summary>
    /// checkGhepRang turns true on the first piece grab and ends GhepRang's hint loop;
    /// checkDietKhuan is only read here; checkVirus is set when the virus panel finishes.
    /// </summary>
    public bool checkGhepRang, checkDietKhuan, checkVirus;

    private int level9, random;
    /// <summary>
    /// Seconds summed by ChangeColor for the fade; only ChangeColor changes it.
    /// </summary>
    private float time;

    /// <summary>
    /// Found once in Start; MoveBackChoi resets its flags and effect after each release.
    /// </summary>
    private ChoiLauLv8 choilaulv8;

    private HutNuocLv8 hutnuoclv8;

    private KinhSoiLv8 kinhsoilv8;

    /// <summary>
    /// countManh is the index of the puzzle piece being handled; ManhRangDrag and MoveBackRang read
    /// it, but nothing in this class assigns it.
    /// </summary>
    public int countManh, countGhep, countVirus;

    void Start()
    {
        PlayerPrefs.SetInt("LoadLoad", 2);
        BgSoundManager.BgSound.audioSource.clip = BgSoundManager.BgSound.audioClip[3];
        BgSoundManager.BgSound.audioSource.Play();
        choilaulv8 = FindObjectOfType<ChoiLauLv8>();
        hutnuoclv8 = FindObjectOfType<HutNuocLv8>();
        kinhsoilv8 = FindObjectOfType<KinhSoiLv8>();
        // The sound buttons mirror SoundManager's stored setting, so exactly one of soundOn and
        // soundOff is active.
        if (SoundManager.Sound.checkSoundOff)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else if (!SoundManager.Sound.checkSoundOff)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }

        FinishLevel.Finish.countThaoTac = 10;
        level9 = PlayerPrefs.GetInt("level9");

        PlayerPrefs.SetInt("nowplay", 8);
        // The next button's collider is enabled only when level 9 is stored as unlocked (value 9).
        if (level9 == 9)
        {
            next.GetComponent<BoxCollider2D>().enabled = true;
        }
        // Intro and Cuoi run side by side; Cuoi loops forever, so it runs for as long as this
        // component does.
        StartCoroutine(Intro());
        StartCoroutine(Cuoi());
    }
    IEnumerator Cuoi()
    {
        while (true)
        {
            // Plays ChoLau every 10 s, first 10 s after Start.
            yield return new WaitForSeconds(10.0f);
            SoundManager.Sound.actionSound.ChoLau();
        }
    }
    /// <summary>
    /// For each category whose flag is set, activates the chosen index and deactivates every other
    /// entry. The chosen entry is reactivated on each pass, so the result does not depend on loop
    /// order. An empty array leaves its category untouched, and effectVuongMien is only turned on
    /// when vuongmienThay has entries.
    /// </summary>
    void CheckCongChua()
    {

        if (ThayDoCongChuaManager.Thaydo.checkVay)
        {
            for (int i = 0; i < vayThay.Length; i++)
            {
                vayThay[ThayDoCongChuaManager.Thaydo.countVay].SetActive(true);
                if (i != ThayDoCongChuaManager.Thaydo.countVay)
                {
                    vayThay[i].SetActive(false);
                }
            }
        }
        if (ThayDoCongChuaManager.Thaydo.checkVuongMien)
        {
            for (int i = 0; i < vuongmienThay.Length; i++)
            {
                effectVuongMien.SetActive(true);
                vuongmienThay[ThayDoCongChuaManager.Thaydo.countVuongMien].SetActive(true);
                if (i != ThayDoCongChuaManager.Thaydo.countVuongMien)
                {
                    vuongmienThay[i].SetActive(false);
                }
            }
        }
        if (ThayDoCongChuaManager.Thaydo.checkTrangSuc)
        {
            for (int i = 0; i < trangsucThay.Length; i++)
            {
                trangsucThay[ThayDoCongChuaManager.Thaydo.countTrangSuc].SetActive(true);
                if (i != ThayDoCongChuaManager.Thaydo.countTrangSuc)
                {
                    trangsucThay[i].SetActive(false);
                }
            }
        }
    }
    void Update()
    {

        // Each call to ChangeColor does its fade step before its first yield, so the fade moves
        // forward exactly once per frame.
        if (checkChange == true)
        {
            StartCoroutine(ChangeColor());
        }
    }
    public IEnumerator NextLv9()
    {
        // Re-reading level9 only refreshes the field; after 0.1 s the scene named LoadLevel is
        // loaded.
        level9 = PlayerPrefs.GetInt("level9");
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel("LoadLevel");
    }

    /// <summary>
    /// Slides the intro panel in over 1 s and plays narration clip 10. After 8 s, unless Skip has
    /// run, it performs the same close-up transition that Skip does.
    /// </summary>
    IEnumerator Intro()
    {
        setting.SetActive(false);
        next.SetActive(false);
        SoundManager.Sound.actionSound.ItemMove();
        background.SetActive(true);
        iTween.MoveTo(intro.gameObject, iTween.Hash("position", introPos[0].position, "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(1f);
        // Checked after each wait, so a Skip during the 1 s slide or the 8 s narration keeps this
        // coroutine from running the transition a second time.
        if (checkSkip == false)
        {
            SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[10];
            SoundManager.Sound.actionSound.actionSource.Play();
            yield return new WaitForSeconds(8f);
            if (checkSkip == false)
            {
                setting.SetActive(true);
                next.SetActive(true);
                SoundManager.Sound.actionSound.ItemMove();
                background.SetActive(false);
                iTween.MoveTo(intro.gameObject, iTween.Hash("position", introPos[1].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
                yield return new WaitForSeconds(1f);
                // congchua moves to congchuaPos[0] at 0.9 scale and bg to congchuaPos[2] at 2.3
                // scale, both over 1 s; the 2 s wait lets them settle before the hint appears.
                iTween.MoveTo(congchua.gameObject, iTween.Hash("position", congchuaPos[0].position, "time", 1, "easetype", iTween.EaseType.easeOutCirc));
                iTween.ScaleTo(congchua.gameObject, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
                iTween.MoveTo(bg.gameObject, iTween.Hash("position", congchuaPos[2].position, "time", 1, "easetype", iTween.EaseType.easeOutCirc));
                iTween.ScaleTo(bg.gameObject, iTween.Hash("scale", new Vector3(2.3f, 2.3f, 2.3f), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
                yield return new WaitForSeconds(2f);
                tayhuongdan.SetActive(true);
                tayhuongdan.transform.position = bongden.transform.position;
                yield return new WaitForSeconds(0.1f);
                // bongden accepts a tap only 0.1 s after the hand hint is placed on it.
                bongden.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }
    public IEnumerator Skip()
    {

        SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[0];
        SoundManager.Sound.actionSound.actionSource.Pause();
        setting.SetActive(true);
        next.SetActive(true);
        SoundManager.Sound.actionSound.Click();
        // Pauses the narration and sets checkSkip, which makes Intro stop at its next check.
        checkSkip = true;
        background.SetActive(false);
        iTween.MoveTo(intro.gameObject, iTween.Hash("position", introPos[1].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(congchua.gameObject, iTween.Hash("position", congchuaPos[0].position, "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(congchua.gameObject, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        iTween.MoveTo(bg.gameObject, iTween.Hash("position", congchuaPos[2].position, "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(bg.gameObject, iTween.Hash("scale", new Vector3(2.3f, 2.3f, 2.3f), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(2f);
        tayhuongdan.SetActive(true);
        tayhuongdan.transform.position = bongden.transform.position;
        yield return new WaitForSeconds(0.1f);
        bongden.GetComponent<BoxCollider2D>().enabled = true;
    }
    public IEnumerator BatDen()
    {
        SoundManager.Sound.actionSound.OnOff();
        // Disabling the collider first keeps bongden from taking another tap while this coroutine
        // runs.
        bongden.GetComponent<BoxCollider2D>().enabled = false;
        tayhuongdan.SetActive(false);
        Destroy(Instantiate(effect, bongden.transform.position, Quaternion.identity), 2f);
        bongdenbat.SetActive(true);
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(choi, iTween.Hash("position", movePos[0].position, "time", 1, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);
        choi.GetComponent<BoxCollider2D>().enabled = true;
        muitenhuongdan.SetActive(true);
        muitenhuongdan.transform.position = choi.transform.position;
        // A 180° turn about Y mirrors the arrow sprite horizontally.
        muitenhuongdan.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
    }
    public void ChoiDrag()
    {
        SoundManager.Sound.actionSound.Click();
        choi.GetComponent<BoxCollider2D>().enabled = false;
        muitenhuongdan.SetActive(false);
        // The two muitenvetban arrows show only while choi is held; MoveBackChoi hides them again.
        muitenvetban[0].SetActive(true);
        muitenvetban[1].SetActive(true);
        Destroy(Instantiate(clickEffect, choi.transform.position, Quaternion.identity), 2f);
    }
    /// <summary>
    /// Returns choi to movePos[0] over 0.3 s and restores the state the next drag needs.
    /// </summary>
    public IEnumerator MoveBackChoi()
    {
        SoundManager.Sound.actionSound.ItemMove();
        muitenvetban[0].SetActive(false);
        muitenvetban[1].SetActive(false);
        choilaulv8.effect.SetActive(false);
        // Resets the ChoiLauLv8 flags and effect so the next drag starts from the same state.
        choilaulv8.check1 = true;
        choilaulv8.check2 = true;
        choi.GetComponent<Animator>().enabled = false;
        for (int i = 0; i < vetban.Length; i++)
        {
            vetban[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        choi.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(choi.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(0.3f);
        if (checkChoi == false)
        {
            muitenhuongdan.SetActive(true);
            choi.GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < vetban.Length; i++)
        {
            vetban[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        // This last assignment is what leaves choi locked once checkChoi is true, even if ChaiRang
        // set it during the 0.3 s wait; otherwise choi stays grabbable.
        choi.GetComponent<BoxCollider2D>().enabled = !checkChoi;
    }
    public IEnumerator ChaiRang()
    {
        SoundManager.Sound.actionSound.KhenLamDung();
        checkChoi = true;
        choi.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        // choi first returns to movePos[0], and 1 s later leaves for movePos[1] while voihut
        // swings into movePos[0] with an overshooting ease.
        iTween.MoveTo(choi.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(1f);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(choi.gameObject, iTween.Hash("position", movePos[1].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
        iTween.MoveTo(voihut.gameObject, iTween.Hash("position", movePos[0].position, "time", 1, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);
        voihut.GetComponent<BoxCollider2D>().enabled = true;
        // The arrow reappears where BatDen last put it, on the movePos[0] slot, so it now points
        // at voihut.
        muitenhuongdan.SetActive(true);
    }
    public void VoiHutDrag()
    {
        SoundManager.Sound.actionSound.Click();
        voihut.GetComponent<BoxCollider2D>().enabled = false;
        // Only the collider is turned off on grab; the arrow stays active and moves to nuocmieng.
        muitenhuongdan.transform.position = nuocmieng.transform.position;
        Destroy(Instantiate(clickEffect, voihut.transform.position, Quaternion.identity), 2f);
    }
    public IEnumerator MoveBackVoiHut()
    {
        // Resets HutNuocLv8.check1 and its effect. The arrow is put back on the tool slot after
        // the 0.3 s return.
        hutnuoclv8.check1 = true;
        SoundManager.Sound.actionSound.ItemMove();
        hutnuoclv8.effect.SetActive(false);
        muitenhuongdan.SetActive(false);
        voihut.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(voihut.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(0.3f);
        voihut.GetComponent<BoxCollider2D>().enabled = true;
        muitenhuongdan.SetActive(true);
        muitenhuongdan.transform.position = movePos[0].position;
    }
    public IEnumerator HutNuoc()
    {
        SoundManager.Sound.actionSound.KhenLamDung();
        Destroy(Instantiate(effect, nuocmieng.transform.position, Quaternion.identity), 3f);
        nuocmieng.SetActive(false);
        iTween.MoveTo(voihut.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
        // Zooms back out: congchua goes to congchuaPos[1] at 0.5 scale and bg to the origin at 1.3
        // scale, undoing the intro close-up.
        iTween.MoveTo(congchua.gameObject, iTween.Hash("position", congchuaPos[1].position, "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(congchua.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        iTween.MoveTo(bg.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(bg.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 1, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(1f);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(voihut.gameObject, iTween.Hash("position", movePos[1].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.ItemMove();
        // Tools hand over in sequence: voihut leaves for movePos[1] over 0.3 s, then kinhlup
        // enters movePos[0] and becomes draggable 1 s later.
        iTween.MoveTo(kinhlup.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1f);
        muitenhuongdan.SetActive(true);
        muitenhuongdan.transform.position = kinhlup.transform.position;
        kinhlup.GetComponent<BoxCollider2D>().enabled = true;
    }
    public void KinhDrag()
    {
        // Unlike the other drag handlers, this one leaves kinhlup's collider on and keeps the
        // arrow visible, pointing it at mieng.
        SoundManager.Sound.actionSound.Click();
        muitenhuongdan.SetActive(true);
        muitenhuongdan.transform.position = mieng.transform.position;
        Destroy(Instantiate(clickEffect, kinhlup.transform.position, Quaternion.identity), 2f);
    }
    public IEnumerator MoveBackKinh()
    {
        SoundManager.Sound.actionSound.ItemMove();
        // Both colliders are off during the 0.3 s return and are turned back on afterwards. The
        // arrow is reshown on kinhlup only while checkDietKhuan is false.
        mieng.GetComponent<BoxCollider2D>().enabled = false;
        kinhlup.GetComponent<BoxCollider2D>().enabled = false;
        muitenhuongdan.SetActive(false);
        iTween.MoveTo(kinhlup.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(0.3f);
        if (checkDietKhuan == false)
        {
            muitenhuongdan.SetActive(true);
            muitenhuongdan.transform.position = kinhlup.transform.position;
        }
        mieng.GetComponent<BoxCollider2D>().enabled = true;
        kinhlup.GetComponent<BoxCollider2D>().enabled = true;
    }
    public IEnumerator GhepRang()
    {
        // next and setting stay hidden while the panel is open; ExitGhepRang or ChangeColor shows
        // them again.
        next.SetActive(false);
        setting.SetActive(false);
        Destroy(Instantiate(effect, mieng.transform.position, Quaternion.identity), 2f);
        kinhlup.GetComponent<BoxCollider2D>().enabled = false;
        mieng.GetComponent<BoxCollider2D>().enabled = false;
        gheprang.SetActive(true);
        background.SetActive(true);
        iTween.ScaleTo(gheprang.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
        SoundManager.Sound.actionSound.ZoomOut();
        yield return new WaitForSeconds(1f);

        // Pieces are placed on their home slots, then revealed one by one with a flash every 0.6
        // s; for 4 pieces the reveal takes 2.4 s.
        for (int i = 0; i < manhgheptrai.Length; i++)
        {
            manhgheptrai[i].transform.position = manhgheptraiPos[i].position;
        }
        for (int i = 0; i < manhgheptrai.Length; i++)
        {
            yield return new WaitForSeconds(0.3f);
            manhgheptrai[i].SetActive(true);
            GameObject hien = Instantiate(clickEffect, manhgheptrai[i].transform.position, Quaternion.identity);
            SoundManager.Sound.actionSound.SuccessAction();
            yield return new WaitForSeconds(0.3f);
            Destroy(hien);
        }
        // The exit and all pieces become interactive only after the reveal finishes.
        exitGhepRang.GetComponent<BoxCollider2D>().enabled = true;
        for (int i = 0; i < manhgheptrai.Length; i++)
        {
            manhgheptrai[i].GetComponent<BoxCollider2D>().enabled = true;
        }

        // Each round picks a piece with integer Random.Range, so the index runs from 0 to
        // Length-1. The arrow shows on that piece for 0.5 s, then glides to the matching
        // manhghepphai over 0.5 s. A round lasts 1.7 s, and the loop stops once checkGhepRang is
        // true.
        while (checkGhepRang == false)
        {
            random = UnityEngine.Random.Range(0, manhgheptrai.Length);
            yield return new WaitForSeconds(0.2f);
            muitenhuongdan.SetActive(true);
            muitenhuongdan.transform.position = manhgheptrai[random].transform.position;
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(muitenhuongdan.gameObject, iTween.Hash("position", manhghepphai[random].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
            yield return new WaitForSeconds(1f);
            if (checkGhepRang == true)
            {
                muitenhuongdan.SetActive(false);
                break;
            }
        }
    }

    public void ManhRangDrag()
    {
        SoundManager.Sound.actionSound.Click();
        // Raises the held piece's sorting order by one so it draws above the others. MoveBackRang
        // lowers it by one again, so these calls must come in pairs.
        manhgheptrai[countManh].GetComponent<SpriteRenderer>().sortingOrder++;
        for (int i = 0; i < manhgheptrai.Length; i++)
        {
            if (i != countManh)
            {
                manhgheptrai[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        // Ends the GhepRang hint loop at its next check, at most about 1.7 s later.
        checkGhepRang = true;
        // The piece grows to full size while held, and only its target manhghepphai[countManh]
        // gets a collider.
        iTween.ScaleTo(manhgheptrai[countManh].gameObject, new Vector3(1, 1, 1), 0.3f);
        manhghepphai[countManh].GetComponent<BoxCollider2D>().enabled = true;
        Destroy(Instantiate(clickEffect, manhgheptrai[countManh].transform.position, Quaternion.identity), 2f);
    }
    public IEnumerator MoveBackRang()
    {
        SoundManager.Sound.actionSound.ZoomIn();
        // Shrinks the piece back to 0.6 scale and slides it to its slot, with its collider and its
        // target's both off during the 0.3 s trip.
        iTween.ScaleTo(manhgheptrai[countManh].gameObject, new Vector3(0.6f, 0.6f, 0.6f), 0.3f);
        manhgheptrai[countManh].GetComponent<BoxCollider2D>().enabled = false;
        manhghepphai[countManh].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(manhgheptrai[countManh].gameObject, iTween.Hash("position", manhgheptraiPos[countManh].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(0.3f);
        manhgheptrai[countManh].GetComponent<SpriteRenderer>().sortingOrder--;
        for (int i = 0; i < manhgheptrai.Length; i++)
        {
            // The test is one-sided. With a slot at x = -3, a piece at -2.8 (difference 0.2) is
            // enabled, while one moved to x = 1 (difference 4) stays locked.
            if (manhgheptrai[i].transform.position.x - manhgheptraiPos[i].position.x < 0.5f)
            {
                manhgheptrai[i].GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    public IEnumerator ExitGhepRang()
    {
        // Hides only the arrow's sprite during the close, and turns it back on after the 1 s
        // slide.
        muitenhuongdan.GetComponentInChildren<SpriteRenderer>().enabled = false;
        // Leaving before any grab ends the hint loop, which GhepRang runs on the magnifier's
        // sensor; reopening the puzzle starts it again.
        if (checkGhepRang == false)
        {
            kinhsoilv8.StopAllCoroutines();
        }
        for (int i = 0; i < manhgheptrai.Length; i++)
        {
            manhgheptrai[i].SetActive(false);
        }
        next.SetActive(true);
        setting.SetActive(true);
        SoundManager.Sound.actionSound.ZoomIn();
        iTween.ScaleTo(gheprang.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
        background.SetActive(false);
        kinhlup.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(kinhlup.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(1f);
        muitenhuongdan.GetComponentInChildren<SpriteRenderer>().enabled = true;
        muitenhuongdan.transform.position = kinhlup.transform.position;
        yield return new WaitForSeconds(0.1f);
        mieng.GetComponent<BoxCollider2D>().enabled = true;
        muitenhuongdan.SetActive(true);
        kinhlup.GetComponent<BoxCollider2D>().enabled = true;
        // Clears kinhsoilv8.check and checkChange, the same reset ChangeColor's closing branch
        // makes. The panel is deactivated after its 0.5 s shrink has finished.
        kinhsoilv8.check = false;
        yield return new WaitForSeconds(0.1f);
        checkChange = false;
        gheprang.SetActive(false);
    }
    public IEnumerator GhepRangDone()
    {
        SoundManager.Sound.actionSound.KhenLamDung();
        // Only raises checkChange; Update then drives the fade and the panel close through
        // ChangeColor.
        checkChange = true;
        yield return new WaitForSeconds(1f);
    }
    IEnumerator ChangeColor()
    {
        // kinhsoilv8.count is set to 1 on every call.
        kinhsoilv8.count = 1;
        time = time + Time.deltaTime;
        for (int i = 0; i < manhghepphai.Length; i++)
        {
            manhghepphai[i].SetActive(false);
        }
        if (time < 2.0f)
        {
            // Alpha moves by deltaTime/2 per frame, so over 2 s ranglanh gains 1.0 alpha and each
            // piece loses 1.0. At 60 fps that is about 0.0083 per frame over 120 frames. At
            // exactly 2.0 neither branch runs.
            ranglanh.GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, Time.deltaTime / 2);
            for (int i = 0; i < manhgheptrai.Length; i++)
            {
                manhgheptrai[i].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime / 2);
            }
        }
        else if (time > 2.0f)
        {
            // Past 2 s, each frame's call runs this closing sequence until checkChange turns
            // false, about 0.7 s after the call that clears it.
            next.SetActive(true);
            setting.SetActive(true);
            iTween.ScaleTo(gheprang.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
            background.SetActive(false);
            kinhlup.GetComponent<BoxCollider2D>().enabled = false;
            iTween.MoveTo(kinhlup.gameObject, iTween.Hash("position", movePos[0].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
            yield return new WaitForSeconds(0.5f);
            muitenhuongdan.transform.position = kinhlup.transform.position;
            yield return new WaitForSeconds(0.1f);
            mieng.GetComponent<BoxCollider2D>().enabled = true;
            muitenhuongdan.SetActive(true);
            kinhlup.GetComponent<BoxCollider2D>().enabled = true;
            kinhsoilv8.check = false;
            yield return new WaitForSeconds(0.1f);
            checkChange = false;
            gheprang.SetActive(false);
        }
    }
    public IEnumerator DietKhuan()
    {
        // Opens the virus panel the way GhepRang opens its own: UI hidden, background on and a 1 s
        // zoom. The viruses animate and accept input only after the zoom.
        next.SetActive(false);
        setting.SetActive(false);
        mieng.GetComponent<BoxCollider2D>().enabled = false;
        background.SetActive(true);
        Destroy(Instantiate(effect, dietkhuan.transform.position, Quaternion.identity), 3f);
        dietkhuan.SetActive(true);
        SoundManager.Sound.actionSound.ZoomOut();
        iTween.ScaleTo(dietkhuan.gameObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < virus.Length; i++)
        {
            virus[i].GetComponent<Animator>().enabled = true;
            virus[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    public IEnumerator DietKhuanDone()
    {
        checkVirus = true;

        SoundManager.Sound.actionSound.KhenLamDung();
        next.SetActive(true);
        setting.SetActive(true);
        background.SetActive(false);
        // kinhlup is deactivated outright, ending the tool sequence.
        kinhlup.SetActive(false);
        iTween.ScaleTo(dietkhuan.gameObject, Vector3.zero, 1f);
        yield return new WaitForSeconds(1f);
        // Unlocks level 9 only when level 8 is stored as unlocked (value 8); otherwise the prefs
        // stay as they were.
        if (PlayerPrefs.GetInt("level8") == 8)
        {
            PlayerPrefs.SetInt("level9", 9);
        }
        Instantiate(effect, mieng.transform.position, Quaternion.identity);
        // The timeline from entry is a 1 s panel shrink, then the unlock, effect and animator
        // state 4. Two seconds later the UI hides and CheckList runs, and 4 s after that
        // FinishDone starts, 7 s in all.
        congchua.GetComponent<Animator>().SetInteger("state", 4);
        yield return new WaitForSeconds(2f);
        setting.SetActive(false);
        next.SetActive(false);
        background.SetActive(true);
        StartCoroutine(CheckList.StickList.Stick());
        yield return new WaitForSeconds(4f);
        StartCoroutine(FinishLevel.Finish.FinishDone());
    }
}
