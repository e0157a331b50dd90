/*
 * Runs a dress-up scene in which five trays of five items each are laid out, opened one at a time,
 * and their items worn by the character. Tray clicks fan a tray's items into slots and park the
 * other groups. Item clicks move the chosen item onto the character, show one matching worn sprite
 * and copy the choice to ThayDoCongChuaManager.Thaydo. The coroutines share the check flags and
 * countKhay, and turn colliders off during animations to keep clicks out. Once all five categories
 * are chosen, or level5 is 5, NextLevel5 runs two popups, then UongThuoc2 and UongThuoc3 play the
 * bottle steps and end the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level4Manager : MonoBehaviour {

    /// <summary>
    /// Index 0 is the tray shown over the background in Intro, and 1 is laid out beside it. Indices
    /// 2 to 6 are the clickable trays: 2 for vayMove, 3 for giayMove, 4 for tuiMove, 5 for
    /// vuongmienMove and 6 for trangsucMove. Index 7 slides to posMove[0] on the first tray click.
    /// So at least eight entries are needed.
    /// </summary>
    public GameObject[] khayMove;
    /// <summary>
    /// Each Move array holds the items its tray fans out. The loops that park, hide or show them
    /// run a fixed five times, so every Move array needs at least five entries.
    /// </summary>
    public GameObject[] vayMove;
    /// <summary>
    /// Each Thay array holds the worn versions of the items in its Move array, matched by index.
    /// Its Thay coroutine leaves only the entry at the chosen index active, so each array needs an
    /// entry for every index its count can take.
    /// </summary>
    public GameObject[] vayThay;
    public GameObject[] giayMove;
    public GameObject[] giayThay;
    public GameObject[] tuiMove;
    public GameObject[] tuiThay;
    public GameObject[] vuongmienMove;
    public GameObject[] vuongmienThay;
    public GameObject[] trangsucMove;
    public GameObject[] trangsucThay;
    /// <summary>
    /// Start switches on one entry, chosen by the PlayerPrefs key quanao. The other entries keep
    /// whatever state the scene gives them.
    /// </summary>
    public GameObject[] quanaotienrang;
    /// <summary>
    /// Slot positions by index: 0 for khayMove[7]; 1 to 7 for the intro layout; 8 to 12 for the
    /// trays' rest positions; 13 and 14 for khayMove[7] and khayMove[1] before the bottle; 15 to 19
    /// for the open tray's fanned-out items; and 20 to 24 where the items of closed trays are
    /// parked. At least 25 entries are needed.
    /// </summary>
    public Transform[] posMove;

    /// <summary>
    /// Hint hands. The left one points at an unchosen tray or at binhthuoc2. The right one is moved
    /// onto binhthuoc1 when the bottle appears, but it is not activated in this class.
    /// </summary>
    public GameObject tayhuongdanphai;
    public GameObject tayhuongdantrai;
    public GameObject congchua;
    public GameObject tienrang;
    public GameObject next;
    public GameObject background;
    public GameObject setting;

    /// <summary>
    /// Every Thay coroutine activates takePic. ImageInvi, SavePic and ExitPic manage savePic,
    /// exitPic and the frame khunghinh around a screenshot.
    /// </summary>
    public GameObject takePic;
    public GameObject savePic;
    public GameObject exitPic;
    public GameObject khunghinh;
    /// <summary>
    /// clickEffect is instantiated at each click, and effect at each newly worn item, where it
    /// lives five seconds. The other effect objects are scene objects that are only switched on and
    /// off.
    /// </summary>
    public GameObject clickEffect;
    public GameObject effectHoa;
    public GameObject effect;
    public GameObject effectAo;
    public GameObject effectTui;
    public GameObject effectDau;
    public GameObject effectBinh;

    /// <summary>
    /// Objects for the bottle steps: binhthuoc appears after the popups, binhthuoc1 is swapped for
    /// binhthuoc3, which flies to the position of binhthuoc2, and nuocphep loses alpha in five
    /// drops while nuoc is shown.
    /// </summary>
    public GameObject binhthuoc;
    public GameObject binhthuoc1;
    public GameObject binhthuoc2;
    public GameObject binhthuoc3;
    public GameObject nuocphep;
    public GameObject nuoc;
    public GameObject display;

    /// <summary>
    /// The two popups shown in turn by UongThuoc1 or UongThuoc. Each has a BoxCollider2D that is
    /// enabled only while it is on screen, and an animated child, tiennoi or congchuanoi, whose
    /// Animator runs only during that time.
    /// </summary>
    public GameObject popupTien;
    public GameObject tiennoi;
    public GameObject popupCongChua;
    public GameObject congchuanoi;
    public GameObject soundOn;
    public GameObject soundOff;
    /// <summary>
    /// Copied from the PlayerPrefs key level5 in Start and read again in NextLevel5. The value 5
    /// lets the next button work at once and lets NextLevel5 skip the five-category check.
    /// </summary>
    int level5;

    /// <summary>
    /// The tray (2 to 6) whose items are currently fanned out, or 0 before the first tray opens. A
    /// tray coroutine parks the other groups only when this value differs from its own tray number.
    /// </summary>
    int countKhay = 0;
    /// <summary>
    /// Index of the chosen item in each category. These are not assigned in this class. Each Thay
    /// coroutine uses its count as the index into its Move and Thay arrays and adds 15 to find the
    /// item's slot in posMove, so the count must be a valid index for both arrays.
    /// </summary>
    public int countVay;
    public int countGiay;
    public int countTrangSuc;
    public int countVuongMien;
    public int countTui;
    /// <summary>
    /// Set by SkipClick so that Intro stops before laying out the trays a second time.
    /// </summary>
    bool checkSkip = false;
    /// <summary>
    /// Set once a bag is worn. From then on, each Thay coroutine uses princess animator state 3
    /// instead of 4 and turns the worn bag and effectTui back on at its end. UongThuoc3 hides the
    /// bag.
    /// </summary>
    bool checkThayTui = false;
    /// <summary>
    /// Set when the popup chain reaches its end. NextLevel5 tests it so that a finished chain is
    /// not started again.
    /// </summary>
    bool checkNext = false;
    /// <summary>
    /// Makes the slide of khayMove[7] to posMove[0] happen only on the first tray click.
    /// </summary>
    bool checkKhayClick = false;
    /// <summary>
    /// True once any tray has fanned out its items, so later tray clicks park the other groups
    /// first.
    /// </summary>
    bool checkMoveRight = false;
    /// <summary>
    /// Set the first time an item of that category is worn, and never cleared here. NextLevel5
    /// needs all five before it starts the popups, and it points the hint hand at any tray whose
    /// flag is still false.
    /// </summary>
    bool checkVay = false;
    bool checkTui = false;
    bool checkGiay = false;
    bool checkVuongMien = false;
    bool checkTrangSuc = false;
    /// <summary>
    /// Set by ClickPopupPrincess and ClickPopupTien. The automatic chains test them after each
    /// wait, so a click stops the automatic path and the click coroutine carries on in its place.
    /// Neither flag is cleared in this class.
    /// </summary>
    public bool checkpopupPrincess = false;
    public bool checkpopupTien = false;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("LoadLoad", 2);

        // Shows exactly one of the two sound icons, matching SoundManager's off flag.
        if (SoundManager.Sound.checkSoundOff)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else
        {
            if (!SoundManager.Sound.checkSoundOff)
            {
                soundOff.SetActive(false);
                soundOn.SetActive(true);
            }
        }
        FinishLevel.Finish.countThaoTac = 8;
        level5 = PlayerPrefs.GetInt("level5");
        // PlayerPrefs.GetInt returns 0 when the key is absent, so entry 0 is shown by default. An
        // index past the end of the array throws, and then the rest of Start, including the intro,
        // does not run.
        quanaotienrang[PlayerPrefs.GetInt("quanao")].SetActive(true);
        // With level5 at 5 the next button is clickable from the start. Otherwise its collider
        // keeps the state the scene gave it.
        if (level5 == 5)
        {
            next.GetComponent<BoxCollider2D>().enabled = true;
        }
        PlayerPrefs.SetInt("nowplay", 4);
        // Intro and Cuoi run side by side, and Cuoi never ends.
        StartCoroutine(Intro());
        StartCoroutine(Cuoi());
    }
    /// <summary>
    /// Plays ChoLau every ten seconds for as long as this object's coroutines run. Unity stops it
    /// only when the GameObject is deactivated or destroyed.
    /// </summary>
    IEnumerator Cuoi()
    {
        while (true)
        {
            yield return new WaitForSeconds(10f);
            SoundManager.Sound.actionSound.ChoLau();
        }
    }

    /// <summary>
    /// Shows khayMove[0] over the background with the intro voice, then lays out the trays.
    /// checkSkip is tested after each wait, so a skip during the voice stops this path and
    /// SkipClick does the layout instead.
    /// </summary>
    IEnumerator Intro()
    {
        background.SetActive(true);
        // The one-second wait below matches this one-second tween, so the voice starts once the
        // tray has landed at posMove[2].
        iTween.MoveTo(khayMove[0].gameObject, iTween.Hash("position", posMove[2].position, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(1);
        if (!checkSkip)
        {
            // Plays introSound[6] on the shared action source. The six-second wait gives it time
            // to play, and SkipClick pauses the same source.
            SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[6];
            SoundManager.Sound.actionSound.actionSource.Play();
            yield return new WaitForSeconds(6f);
        }
        if (!checkSkip)
        {
            background.SetActive(false);
            // Same layout sequence as in SkipClick. The two must stay in step, since either one
            // may be the path that runs.
            iTween.MoveTo(khayMove[0].gameObject, iTween.Hash("position", new Vector3(0, -7f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(khayMove[1].gameObject, iTween.Hash("position", posMove[1].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            SoundManager.Sound.actionSound.ItemMove();
            // Each step starts its tweens and then waits 0.3 seconds, so each 0.5-second tween
            // overlaps the next step. Trays 3 and 5 move together, then trays 2 and 6.
            iTween.MoveTo(khayMove[4].gameObject, iTween.Hash("position", posMove[5].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.3f);
            SoundManager.Sound.actionSound.ItemMove();
            iTween.MoveTo(khayMove[3].gameObject, iTween.Hash("position", posMove[4].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            iTween.MoveTo(khayMove[5].gameObject, iTween.Hash("position", posMove[6].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.3f);
            SoundManager.Sound.actionSound.ItemMove();
            iTween.MoveTo(khayMove[2].gameObject, iTween.Hash("position", posMove[3].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            iTween.MoveTo(khayMove[6].gameObject, iTween.Hash("position", posMove[7].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            // Trays 2 to 6 get their Animator and collider only at this point. Trays 0 and 1 never
            // become clickable.
            for (int i = 2; i <= 6; i++)
            {
                khayMove[i].GetComponent<Animator>().enabled = true;
                khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }
    
    public void Skip()
    {
        StartCoroutine(SkipClick());
    }
    /// <summary>
    /// Ends the intro at once and runs the same tray layout that Intro would have run.
    /// </summary>
    IEnumerator SkipClick()
    {
        SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.introSound[0];
        // Pausing the shared action source cuts off the intro voice.
        SoundManager.Sound.actionSound.actionSource.Pause();
        SoundManager.Sound.actionSound.Click();
        background.SetActive(false);
        // Set before the first yield, so the next time Intro checks the flag, it stops.
        checkSkip = true;
        // From here the steps and timings match the layout in Intro exactly.
        iTween.MoveTo(khayMove[0].gameObject, iTween.Hash("position", new Vector3(0, -7f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(khayMove[1].gameObject, iTween.Hash("position", posMove[1].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(khayMove[4].gameObject, iTween.Hash("position", posMove[5].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(khayMove[3].gameObject, iTween.Hash("position", posMove[4].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.MoveTo(khayMove[5].gameObject, iTween.Hash("position", posMove[6].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.ItemMove();
        iTween.MoveTo(khayMove[2].gameObject, iTween.Hash("position", posMove[3].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.MoveTo(khayMove[6].gameObject, iTween.Hash("position", posMove[7].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<Animator>().enabled = true;
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Moves the level on. With level5 at 5 it goes straight to the popups. Otherwise it either
    /// points the hint hand at a category not yet chosen or, once all five are chosen, starts the
    /// popups. The short wait follows the click sound.
    /// </summary>
    public IEnumerator NextLevel5()
    {
        SoundManager.Sound.actionSound.Click();
        // Read again because UongThuoc3 can write level5 to PlayerPrefs after Start has run.
        level5 = PlayerPrefs.GetInt("level5");
        yield return new WaitForSeconds(0.1f);
        
            if (level5 == 5)
            {
              
                    // With level5 at 5 the five category flags are not consulted at all.
                    if (!checkNext)
                    {
                        StartCoroutine(UongThuoc1());
                    }
                }
            else
            {
                
                    // Each unchosen category moves the same hand, so it ends on the last unchosen
                    // one in the order vay, tui, giay, vuongmien, trangsuc. Example: with only
                    // giay and trangsuc missing, the hand first goes to khayMove[3] and ends on
                    // khayMove[6].
                    if (!checkVay)
                    {
                        tayhuongdantrai.SetActive(true);
                        tayhuongdantrai.transform.position = khayMove[2].transform.position;
                    }
                    if (!checkTui)
                    {
                        tayhuongdantrai.SetActive(true);
                        tayhuongdantrai.transform.position = khayMove[4].transform.position;
                    }
                    if (!checkGiay)
                    {
                        tayhuongdantrai.SetActive(true);
                        tayhuongdantrai.transform.position = khayMove[3].transform.position;
                    }
                    if (!checkVuongMien)
                    {
                        tayhuongdantrai.SetActive(true);
                        tayhuongdantrai.transform.position = khayMove[5].transform.position;
                    }
                    if (!checkTrangSuc)
                    {
                        tayhuongdantrai.SetActive(true);
                        tayhuongdantrai.transform.position = khayMove[6].transform.position;
                    }
                    // The popup chain starts only with all five flags set, and checkNext keeps it
                    // from starting again once it has finished.
                    if (checkVay && checkTui && checkGiay && checkVuongMien && checkTrangSuc)
                    {
                        if (!checkNext)
                        {
                            StartCoroutine(UongThuoc1());
                        }
                    }
                
            
        }
    }
    /// <summary>
    /// Opens the vay tray, khayMove[2]. All tray colliders go off for the whole animation so that
    /// no second tray can open partway through. Only this tray keeps its Animator; the other trays
    /// have theirs stopped and their rotation reset to zero.
    /// </summary>
    public IEnumerator KhayVay()
    {
        SoundManager.Sound.actionSound.Click();
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            khayMove[i].GetComponent<Animator>().enabled = true;

            if (i != 2)
            {
                khayMove[i].GetComponent<Animator>().enabled = false;
                khayMove[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
        tayhuongdantrai.SetActive(false);
        // The click effect removes itself after two seconds.
        Destroy(Instantiate(clickEffect, khayMove[2].transform.position, Quaternion.identity), 2f);
        if (!checkKhayClick)
        {

            iTween.MoveTo(khayMove[7].gameObject, iTween.Hash("position", posMove[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            checkKhayClick = true;
        }
        // When another tray's items are out, every group except vay is sent to its parking slots
        // posMove[20] to posMove[24] in 0.1 seconds, and all item colliders go off. Clicking the
        // tray that is already open skips this and just fans its items out again.
        if (checkMoveRight && countKhay != 2)
        {
            SoundManager.Sound.actionSound.ItemMove();
            for (int j = 0; j < 5; j++)
            {
                vayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                giayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                tuiMove[j].GetComponent<BoxCollider2D>().enabled = false;
                vuongmienMove[j].GetComponent<BoxCollider2D>().enabled = false;
                trangsucMove[j].GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(giayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(tuiMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vuongmienMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(trangsucMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            }
        }
        yield return new WaitForSeconds(0.3f);
        // Items fan out one at a time, 0.2 seconds apart, with item i going to posMove[15 + i].
        // Each becomes clickable only after its own step. For example, item 3 gets its collider
        // about 0.8 seconds after the loop starts. countKhay and checkMoveRight are assigned on
        // every pass, but only the first assignment changes them.
        for (int i = 0; i < vayMove.Length; i++)
        {
            countKhay = 2;
            checkMoveRight = true;
            iTween.MoveTo(vayMove[i].gameObject, iTween.Hash("position", posMove[i + 15].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.2f);
            SoundManager.Sound.actionSound.ItemMove();
            vayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.3f);
        // Trays become clickable again only after the fan-out plus 0.3 seconds.
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    /// <summary>
    /// Puts vay item countVay on the character. Tray colliders go off first so that no tray opens
    /// during the change. The choice is copied to ThayDoCongChuaManager.Thaydo together with the
    /// local flag that NextLevel5 checks.
    /// </summary>
    public IEnumerator ThayVay()
    {
        SoundManager.Sound.actionSound.ItemMove();
        takePic.SetActive(true);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        ThayDoCongChuaManager.Thaydo.checkVay = true;
        ThayDoCongChuaManager.Thaydo.countVay = countVay;
        checkVay = true;
        // Click effect at the item's slot. It is destroyed by hand after the 0.3-second flight
        // rather than by a timer.
        GameObject click = Instantiate(clickEffect, posMove[countVay + 15].transform.position, Quaternion.identity);
        // The item flies to the worn sprite's position and grows to four times its size over the
        // same 0.3 seconds. The other Thay coroutines grow their items to twice the size.
        iTween.MoveTo(vayMove[countVay].gameObject, iTween.Hash("position", vayThay[countVay].transform.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(vayMove[countVay].gameObject, iTween.Hash("scale", new Vector3(4f, 4f, 4f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        // The other vay items lose their colliders during the flight. The chosen item keeps its
        // collider until it is hidden below.
        for (int i = 0; i < vayMove.Length; i++)
        {
            if (i != countVay)
            {
                vayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.KhenDep();
        Destroy(click);
        // A copy of effect appears at the worn sprite and is destroyed after five seconds.
        Destroy(Instantiate(effect, vayThay[countVay].transform.position, Quaternion.identity), 5f);
        // Leaves exactly one worn vay active, whatever was worn before. Example with countVay 2:
        // vayThay[2] is switched on on every pass, and vayThay[0], [1], [3] and [4] are switched
        // off.
        for (int i = 0; i < vayThay.Length; i++)
        {
            vayThay[countVay].SetActive(true);
            if (i != countVay)
            {
                vayThay[i].SetActive(false);
            }
        }
        effectAo.SetActive(true);
        // The princess takes state 4 before any bag is worn and state 3 afterwards, while tienrang
        // takes state 2. Both go back to 0 about 1.3 seconds later, after the 0.1, 0.2 and 1
        // second waits.
        if (!checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 4);
        }
        tienrang.GetComponent<Animator>().SetInteger("state", 2);
        if (checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 3);
        }
        // The flying copy is hidden and made unclickable. After 0.1 seconds it is put back in its
        // slot at normal scale, so it reappears in the tray as if it had never left.
        vayMove[countVay].GetComponent<SpriteRenderer>().enabled = false;
        vayMove[countVay].GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        vayMove[countVay].transform.position = posMove[countVay + 15].position;
        iTween.ScaleTo(vayMove[countVay].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        // Tray and vay item colliders come back together, and the chosen item's sprite and
        // collider are turned on last.
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < vayMove.Length; i++)
        {
            vayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        vayMove[countVay].GetComponent<SpriteRenderer>().enabled = true;
        vayMove[countVay].GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1f);
        congchua.GetComponent<Animator>().SetInteger("state", 0);
        tienrang.GetComponent<Animator>().SetInteger("state", 0);
        // Once a bag has been worn, the bag and effectTui are shown again after every change.
        if (checkThayTui)
        {
            effectTui.SetActive(true);
            tuiThay[countTui].SetActive(true);
        }
    }

    /// <summary>
    /// Same steps as KhayVay, but for the giay tray khayMove[3] with countKhay 3. Here the click
    /// effect and hint hand are handled before the tray loop.
    /// </summary>
    public IEnumerator KhayGiay()
    {

        SoundManager.Sound.actionSound.Click();
        tayhuongdantrai.SetActive(false);
        Destroy(Instantiate(clickEffect, khayMove[3].transform.position, Quaternion.identity), 2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            khayMove[i].GetComponent<Animator>().enabled = true;
            if (i != 3)
            {
                khayMove[i].GetComponent<Animator>().enabled = false;
                khayMove[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
        if (!checkKhayClick)
        {
            iTween.MoveTo(khayMove[7].gameObject, iTween.Hash("position", posMove[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            checkKhayClick = true;
        }
        // Parks the tui, vuongmien, trangsuc and vay items, leaving the giay items to fan out.
        if (checkMoveRight && countKhay != 3)
        {
            SoundManager.Sound.actionSound.ItemMove();
            for (int j = 0; j < 5; j++)
            {
                vayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                giayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                tuiMove[j].GetComponent<BoxCollider2D>().enabled = false;
                vuongmienMove[j].GetComponent<BoxCollider2D>().enabled = false;
                trangsucMove[j].GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(tuiMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vuongmienMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(trangsucMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            }
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < giayMove.Length; i++)
        {
            countKhay = 3;
            checkMoveRight = true;
            iTween.MoveTo(giayMove[i].gameObject, iTween.Hash("position", posMove[i + 15].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.2f);
            SoundManager.Sound.actionSound.ItemMove();
            giayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    /// <summary>
    /// Same steps as ThayVay, but for giay item countGiay, which grows to twice its size.
    /// </summary>
    public IEnumerator ThayGiay()
    {
        SoundManager.Sound.actionSound.ItemMove();
        takePic.SetActive(true);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        ThayDoCongChuaManager.Thaydo.checkGiay = true;
        ThayDoCongChuaManager.Thaydo.countGiay = countGiay;
        checkGiay = true;
        GameObject click = Instantiate(clickEffect, posMove[countGiay + 15].transform.position, Quaternion.identity);
        iTween.MoveTo(giayMove[countGiay].gameObject, iTween.Hash("position", giayThay[countGiay].transform.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(giayMove[countGiay].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        for (int i = 0; i < giayMove.Length; i++)
        {
            if (i != countGiay)
            {
                giayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.KhenDep();
        Destroy(click);
        Destroy(Instantiate(effect, giayThay[countGiay].transform.position, Quaternion.identity), 5f);
        // Only giayThay[countGiay] stays active among the worn giay sprites.
        for (int i = 0; i < giayThay.Length; i++)
        {
            giayThay[countGiay].SetActive(true);
            if (i != countGiay)
            {
                giayThay[i].SetActive(false);
            }
        }
        effectAo.SetActive(true);
        if (!checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 4);
        }
        tienrang.GetComponent<Animator>().SetInteger("state", 2);
        if (checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 3);
        }
        giayMove[countGiay].GetComponent<SpriteRenderer>().enabled = false;
        giayMove[countGiay].GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        giayMove[countGiay].transform.position = posMove[countGiay + 15].position;
        iTween.ScaleTo(giayMove[countGiay].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < giayMove.Length; i++)
        {
            giayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        giayMove[countGiay].GetComponent<SpriteRenderer>().enabled = true;
        giayMove[countGiay].GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1f);
        congchua.GetComponent<Animator>().SetInteger("state", 0);
        tienrang.GetComponent<Animator>().SetInteger("state", 0);
        if (checkThayTui)
        {
            effectTui.SetActive(true);
            tuiThay[countTui].SetActive(true);
        }
    }

    /// <summary>
    /// Same steps as KhayVay, but for khayMove[4] with countKhay 4. The tui group is the one left
    /// unparked.
    /// </summary>
    public IEnumerator KhayTui()
    {

        SoundManager.Sound.actionSound.Click();
        tayhuongdantrai.SetActive(false);
        Destroy(Instantiate(clickEffect, khayMove[4].transform.position, Quaternion.identity), 2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            khayMove[i].GetComponent<Animator>().enabled = true;
            if (i != 4)
            {
                khayMove[i].GetComponent<Animator>().enabled = false;
                khayMove[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
        if (!checkKhayClick)
        {
            iTween.MoveTo(khayMove[7].gameObject, iTween.Hash("position", posMove[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            checkKhayClick = true;
        }
        if (checkMoveRight && countKhay != 4)
        {
            SoundManager.Sound.actionSound.ItemMove();
            for (int j = 0; j < 5; j++)
            {
                vayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                giayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                tuiMove[j].GetComponent<BoxCollider2D>().enabled = false;
                vuongmienMove[j].GetComponent<BoxCollider2D>().enabled = false;
                trangsucMove[j].GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(giayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vuongmienMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(trangsucMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            }
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < tuiMove.Length; i++)
        {
            countKhay = 4;
            checkMoveRight = true;
            iTween.MoveTo(tuiMove[i].gameObject, iTween.Hash("position", posMove[i + 15].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.2f);
            SoundManager.Sound.actionSound.ItemMove();
            tuiMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Wears tui item countTui and sets checkThayTui. Because checkThayTui is set before the
    /// animator branch, this coroutine always gives the princess state 3.
    /// </summary>
    public IEnumerator ThayTui()
    {
        SoundManager.Sound.actionSound.ItemMove();
        takePic.SetActive(true);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        ThayDoCongChuaManager.Thaydo.checkTui = true;
        ThayDoCongChuaManager.Thaydo.countTui = countTui;
        checkTui = true;
        checkThayTui = true;
        GameObject click = Instantiate(clickEffect, posMove[countTui + 15].transform.position, Quaternion.identity);
        iTween.MoveTo(tuiMove[countTui].gameObject, iTween.Hash("position", tuiThay[countTui].transform.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(tuiMove[countTui].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        for (int i = 0; i < tuiMove.Length; i++)
        {
            if (i != countTui)
            {
                tuiMove[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.KhenDep();
        Destroy(click);
        Destroy(Instantiate(effect, tuiThay[countTui].transform.position, Quaternion.identity), 5f);
        // effectTui turns on as soon as the bag appears, and again at the end along with
        // tuiThay[countTui].
        effectTui.SetActive(true);
        for (int i = 0; i < tuiThay.Length; i++)
        {
            tuiThay[countTui].SetActive(true);
            if (i != countTui)
            {
                tuiThay[i].SetActive(false);
            }
        }
        tienrang.GetComponent<Animator>().SetInteger("state", 2);
        if (!checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 4);
        }
        if (checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 3);
        }
        tuiMove[countTui].GetComponent<SpriteRenderer>().enabled = false;
        tuiMove[countTui].GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        tuiMove[countTui].transform.position = posMove[countTui + 15].position;
        iTween.ScaleTo(tuiMove[countTui].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < tuiMove.Length; i++)
        {
            tuiMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        tuiMove[countTui].GetComponent<SpriteRenderer>().enabled = true;
        tuiMove[countTui].GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1f);
        congchua.GetComponent<Animator>().SetInteger("state", 0);
        tienrang.GetComponent<Animator>().SetInteger("state", 0);
        if (checkThayTui)
        {
            effectTui.SetActive(true);
            tuiThay[countTui].SetActive(true);
        }
    }

    /// <summary>
    /// Same steps as KhayVay, but for khayMove[5] with countKhay 5, leaving the vuongmien group
    /// unparked.
    /// </summary>
    public IEnumerator KhayVuongMien()
    {

        SoundManager.Sound.actionSound.Click();
        tayhuongdantrai.SetActive(false);
        Destroy(Instantiate(clickEffect, khayMove[5].transform.position, Quaternion.identity), 2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            khayMove[i].GetComponent<Animator>().enabled = true;
            if (i != 5)
            {
                khayMove[i].GetComponent<Animator>().enabled = false;
                khayMove[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
        if (!checkKhayClick)
        {
            iTween.MoveTo(khayMove[7].gameObject, iTween.Hash("position", posMove[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            checkKhayClick = true;
        }
        if (checkMoveRight && countKhay != 5)
        {
            SoundManager.Sound.actionSound.ItemMove();
            for (int j = 0; j < 5; j++)
            {
                vayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                giayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                tuiMove[j].GetComponent<BoxCollider2D>().enabled = false;
                vuongmienMove[j].GetComponent<BoxCollider2D>().enabled = false;
                trangsucMove[j].GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(giayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(tuiMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(trangsucMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            }
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < vuongmienMove.Length; i++)
        {
            countKhay = 5;
            checkMoveRight = true;
            iTween.MoveTo(vuongmienMove[i].gameObject, iTween.Hash("position", posMove[i + 15].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.2f);
            SoundManager.Sound.actionSound.ItemMove();
            vuongmienMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    /// <summary>
    /// Same steps as ThayVay, but for vuongmien item countVuongMien at twice the size. It lights
    /// effectDau instead of effectAo.
    /// </summary>
    public IEnumerator ThayVuongMien()
    {
        SoundManager.Sound.actionSound.ItemMove();
        takePic.SetActive(true);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        ThayDoCongChuaManager.Thaydo.checkVuongMien = true;
        ThayDoCongChuaManager.Thaydo.countVuongMien = countVuongMien;
        checkVuongMien = true;
        GameObject click = Instantiate(clickEffect, posMove[countVuongMien + 15].transform.position, Quaternion.identity);
        iTween.MoveTo(vuongmienMove[countVuongMien].gameObject, iTween.Hash("position", vuongmienThay[countVuongMien].transform.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(vuongmienMove[countVuongMien].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        for (int i = 0; i < vuongmienMove.Length; i++)
        {
            if (i != countVuongMien)
            {
                vuongmienMove[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.KhenDep();
        Destroy(click);
        Destroy(Instantiate(effect, vuongmienThay[countVuongMien].transform.position, Quaternion.identity), 5f);
        for (int i = 0; i < vuongmienThay.Length; i++)
        {
            vuongmienThay[countVuongMien].SetActive(true);
            if (i != countVuongMien)
            {
                vuongmienThay[i].SetActive(false);
            }
        }
        effectDau.SetActive(true);
        if (!checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 4);
        }
        tienrang.GetComponent<Animator>().SetInteger("state", 2);
        if (checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 3);
        }
        vuongmienMove[countVuongMien].GetComponent<SpriteRenderer>().enabled = false;
        vuongmienMove[countVuongMien].GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        vuongmienMove[countVuongMien].transform.position = posMove[countVuongMien + 15].position;
        iTween.ScaleTo(vuongmienMove[countVuongMien].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < vuongmienMove.Length; i++)
        {
            vuongmienMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        vuongmienMove[countVuongMien].GetComponent<SpriteRenderer>().enabled = true;
        vuongmienMove[countVuongMien].GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1f);
        congchua.GetComponent<Animator>().SetInteger("state", 0);
        tienrang.GetComponent<Animator>().SetInteger("state", 0);
        if (checkThayTui)
        {
            effectTui.SetActive(true);
            tuiThay[countTui].SetActive(true);
        }
    }

    /// <summary>
    /// Same steps as KhayVay, but for khayMove[6] with countKhay 6, leaving the trangsuc group
    /// unparked.
    /// </summary>
    public IEnumerator KhayTrangSuc()
    {

        SoundManager.Sound.actionSound.Click();

        tayhuongdantrai.SetActive(false);
        Destroy(Instantiate(clickEffect, khayMove[6].transform.position, Quaternion.identity), 2f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
            khayMove[i].GetComponent<Animator>().enabled = true;
            if (i != 6)
            {
                khayMove[i].GetComponent<Animator>().enabled = false;
                khayMove[i].transform.rotation = Quaternion.Euler(Vector3.zero);
            }
        }
        if (!checkKhayClick)
        {

            iTween.MoveTo(khayMove[7].gameObject, iTween.Hash("position", posMove[0].position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);
            checkKhayClick = true;
        }
        if (checkMoveRight && countKhay != 6)
        {
            SoundManager.Sound.actionSound.ItemMove();
            for (int j = 0; j < 5; j++)
            {
                vayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                giayMove[j].GetComponent<BoxCollider2D>().enabled = false;
                tuiMove[j].GetComponent<BoxCollider2D>().enabled = false;
                vuongmienMove[j].GetComponent<BoxCollider2D>().enabled = false;
                trangsucMove[j].GetComponent<BoxCollider2D>().enabled = false;
                iTween.MoveTo(giayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vuongmienMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(tuiMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
                iTween.MoveTo(vayMove[j].gameObject, iTween.Hash("position", posMove[j + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            }
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < trangsucMove.Length; i++)
        {
            countKhay = 6;
            checkMoveRight = true;
            iTween.MoveTo(trangsucMove[i].gameObject, iTween.Hash("position", posMove[i + 15].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.2f);
            SoundManager.Sound.actionSound.ItemMove();
            trangsucMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 2; i <= 6; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }

    }
    /// <summary>
    /// Same steps as ThayVay, but for trangsuc item countTrangSuc at twice the size. Its tray loops
    /// use i &lt; 7, which covers the same trays 2 to 6 as the others.
    /// </summary>
    public IEnumerator ThayTrangSuc()
    {
        SoundManager.Sound.actionSound.ItemMove();
        takePic.SetActive(true);
        for (int i = 2; i < 7; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        ThayDoCongChuaManager.Thaydo.checkTrangSuc = true;
        ThayDoCongChuaManager.Thaydo.countTrangSuc = countTrangSuc;
        checkTrangSuc = true;
        GameObject click = Instantiate(clickEffect, posMove[countTrangSuc + 15].transform.position, Quaternion.identity);
        iTween.MoveTo(trangsucMove[countTrangSuc].gameObject, iTween.Hash("position", trangsucThay[countTrangSuc].transform.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(trangsucMove[countTrangSuc].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        for (int i = 0; i < trangsucMove.Length; i++)
        {
            if (i != countTrangSuc)
            {
                trangsucMove[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        yield return new WaitForSeconds(0.3f);
        SoundManager.Sound.actionSound.KhenDep();
        Destroy(click);
        Destroy(Instantiate(effect, trangsucThay[countTrangSuc].transform.position, Quaternion.identity), 5f);
        for (int i = 0; i < trangsucThay.Length; i++)
        {
            trangsucThay[countTrangSuc].SetActive(true);
            if (i != countTrangSuc)
            {
                trangsucThay[i].SetActive(false);
            }
        }
        effectAo.SetActive(true);
        if (!checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 4);
        }
        tienrang.GetComponent<Animator>().SetInteger("state", 2);
        if (checkThayTui)
        {
            congchua.GetComponent<Animator>().SetInteger("state", 3);
        }
        trangsucMove[countTrangSuc].GetComponent<SpriteRenderer>().enabled = false;
        trangsucMove[countTrangSuc].GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        trangsucMove[countTrangSuc].transform.position = posMove[countTrangSuc + 15].position;
        iTween.ScaleTo(trangsucMove[countTrangSuc].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.2f);
        for (int i = 2; i < 7; i++)
        {
            khayMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        for (int i = 0; i < trangsucMove.Length; i++)
        {
            trangsucMove[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        trangsucMove[countTrangSuc].GetComponent<SpriteRenderer>().enabled = true;
        trangsucMove[countTrangSuc].GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(1f);
        congchua.GetComponent<Animator>().SetInteger("state", 0);
        tienrang.GetComponent<Animator>().SetInteger("state", 0);
        if (checkThayTui)
        {
            effectTui.SetActive(true);
            tuiThay[countTui].SetActive(true);
        }
    }
    /// <summary>
    /// A second popup chain that is not started from this class. It does nothing unless all five
    /// categories are chosen. It waits ten seconds, then shows each popup at twice the size with
    /// ten-second waits instead of voice clips. Unlike UongThuoc1, it turns display back on when it
    /// ends.
    /// </summary>
    public IEnumerator UongThuoc()
    {
        if (checkVay && checkTui && checkGiay && checkVuongMien && checkTrangSuc)
        {
            if (level5 == 5)
            {
                // With level5 at 5, the photo button is shown here as well.
                takePic.SetActive(true);
            }
            yield return new WaitForSeconds(10f);
            // Each later step runs only if no click has ended the chain, since checkNext,
            // checkpopupPrincess and checkpopupTien are read after the long waits.
            if (!checkNext)
            {
                display.SetActive(false);
                background.SetActive(true);
                popupCongChua.SetActive(true);
                SoundManager.Sound.actionSound.ZoomOut();
                iTween.ScaleTo(popupCongChua.gameObject, new Vector3(2f, 2f, 2f), 1);
                yield return new WaitForSeconds(1f);
                congchuanoi.GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(1f);
                popupCongChua.GetComponent<BoxCollider2D>().enabled = true;
                yield return new WaitForSeconds(10f);
                if (!checkpopupPrincess)
                {
                    popupCongChua.GetComponent<BoxCollider2D>().enabled = false;
                    congchuanoi.GetComponent<Animator>().enabled = false;
                    iTween.ScaleTo(popupCongChua.gameObject, Vector3.zero, 0.5f);
                    SoundManager.Sound.actionSound.ZoomIn();
                    yield return new WaitForSeconds(1f);
                    popupTien.SetActive(true);
                    iTween.ScaleTo(popupTien.gameObject, new Vector3(2f, 2f, 2f), 1);
                    SoundManager.Sound.actionSound.ZoomOut();
                    yield return new WaitForSeconds(1f);
                    tiennoi.GetComponent<Animator>().enabled = true;
                    yield return new WaitForSeconds(1f);
                    popupTien.GetComponent<BoxCollider2D>().enabled = true;
                    yield return new WaitForSeconds(10f);
                    if (!checkpopupTien)
                    {
                        background.SetActive(false);
                        display.SetActive(true);
                        popupTien.GetComponent<BoxCollider2D>().enabled = false;
                        tiennoi.GetComponent<Animator>().enabled = false;
                        iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 0.5f);
                        SoundManager.Sound.actionSound.ZoomIn();
                        next.GetComponent<BoxCollider2D>().enabled = false;
                        checkNext = true;
                        binhthuoc.SetActive(true);
                        tayhuongdanphai.transform.position = binhthuoc1.transform.position;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Popup chain started by NextLevel5. The princess popup plays popupSound[0] for seven seconds,
    /// then the tien popup plays popupSound[1] for three. If neither is clicked, the chain closes
    /// both and brings out the bottle. Each popup grows to 1.5 times its size over one second.
    /// display is hidden here and this chain does not show it again.
    /// </summary>
    public IEnumerator UongThuoc1()
    {
        display.SetActive(false);
        background.SetActive(true);
        popupCongChua.SetActive(true);
        SoundManager.Sound.actionSound.ZoomOut();
        iTween.ScaleTo(popupCongChua.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1);
        yield return new WaitForSeconds(1f);
        congchuanoi.GetComponent<Animator>().enabled = true;
        popupCongChua.GetComponent<BoxCollider2D>().enabled = true;
        // Tested both before and after the voice. A click during the wait sets the flag, and
        // ClickPopupPrincess then continues the chain, so this coroutine must stop.
        if (!checkpopupPrincess)
        {
            SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[0];
            SoundManager.Sound.actionSound.actionSource.Play();
            yield return new WaitForSeconds(7f);
            if (!checkpopupPrincess)
            {
                popupCongChua.GetComponent<BoxCollider2D>().enabled = false;
                congchuanoi.GetComponent<Animator>().enabled = false;
                iTween.ScaleTo(popupCongChua.gameObject, Vector3.zero, 0.5f);
                SoundManager.Sound.actionSound.ZoomIn();
                yield return new WaitForSeconds(1f);
                popupTien.SetActive(true);
                iTween.ScaleTo(popupTien.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1);
                SoundManager.Sound.actionSound.ZoomOut();
                yield return new WaitForSeconds(1f);
                tiennoi.GetComponent<Animator>().enabled = true;
                popupTien.GetComponent<BoxCollider2D>().enabled = true;
                if (!checkpopupTien)
                {
                    SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[1];
                    SoundManager.Sound.actionSound.actionSource.Play();
                    yield return new WaitForSeconds(3f);
                    if (!checkpopupTien)
                    {
                        background.SetActive(false);
                        popupTien.GetComponent<BoxCollider2D>().enabled = false;
                        tiennoi.GetComponent<Animator>().enabled = false;
                        iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 0.5f);
                        SoundManager.Sound.actionSound.ZoomIn();
                        // End of the chain, shared with ClickPopupPrincess and ClickPopupTien. The
                        // next button stops responding, checkNext blocks a restart, and the bottle
                        // appears with the right hand placed on binhthuoc1.
                        next.GetComponent<BoxCollider2D>().enabled = false;
                        checkNext = true;
                        binhthuoc.SetActive(true);
                        tayhuongdanphai.transform.position = binhthuoc1.transform.position;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs when the princess popup is clicked. It closes that popup at once and continues with the
    /// tien popup just as UongThuoc1 would. The flag set here makes the waiting UongThuoc1 stop.
    /// </summary>
    public IEnumerator ClickPopupPrincess()
    {
        SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[3];
        // Pausing the shared source cuts off the princess voice.
        SoundManager.Sound.actionSound.actionSource.Pause();
        SoundManager.Sound.actionSound.Click();
        checkpopupPrincess = true;
        popupCongChua.GetComponent<BoxCollider2D>().enabled = false;
        congchuanoi.GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(popupCongChua.gameObject, Vector3.zero, 0.5f);
        SoundManager.Sound.actionSound.ZoomIn();
        yield return new WaitForSeconds(1f);
        popupTien.SetActive(true);
        iTween.ScaleTo(popupTien.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1);
        SoundManager.Sound.actionSound.ZoomOut();
        yield return new WaitForSeconds(1f);
        tiennoi.GetComponent<Animator>().enabled = true;
        popupTien.GetComponent<BoxCollider2D>().enabled = true;
        if (!checkpopupTien)
        {
            SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[1];
            SoundManager.Sound.actionSound.actionSource.Play();
            yield return new WaitForSeconds(3f);
            // If the tien popup was clicked during the three seconds, ClickPopupTien has already
            // ended the chain, so this ending is skipped.
            if (!checkpopupTien)
            {
                background.SetActive(false);
                popupTien.GetComponent<BoxCollider2D>().enabled = false;
                tiennoi.GetComponent<Animator>().enabled = false;
                iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 0.5f);
                SoundManager.Sound.actionSound.ZoomIn();
                next.GetComponent<BoxCollider2D>().enabled = false;
                checkNext = true;
                binhthuoc.SetActive(true);
                tayhuongdanphai.transform.position = binhthuoc1.transform.position;
            }
        }
    }
    /// <summary>
    /// Closes the tien popup at once and ends the chain after one second. The flag it sets stops
    /// whichever chain is waiting on the tien voice from ending it a second time.
    /// </summary>
    public IEnumerator ClickPopupTien()
    {
        SoundManager.Sound.actionSound.actionSource.clip = SoundManager.Sound.actionSound.popupSound[0];
        SoundManager.Sound.actionSound.actionSource.Pause();
        SoundManager.Sound.actionSound.Click();
        checkpopupTien = true;
        background.SetActive(false);
        popupTien.GetComponent<BoxCollider2D>().enabled = false;
        tiennoi.GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(popupTien.gameObject, Vector3.zero, 0.5f);
        SoundManager.Sound.actionSound.ZoomIn();
        yield return new WaitForSeconds(1f);
        next.GetComponent<BoxCollider2D>().enabled = false;
        checkNext = true;
        binhthuoc.SetActive(true);
        tayhuongdanphai.transform.position = binhthuoc1.transform.position;
    }
    /// <summary>
    /// First bottle step, which clears the stage in 0.1 seconds. Trays go to posMove[8] to
    /// posMove[12], khayMove[1] and khayMove[7] go to posMove[14] and posMove[13], and all items go
    /// to their parking slots.
    /// </summary>
    public IEnumerator UongThuoc2()
    {
        iTween.MoveTo(khayMove[1].gameObject, iTween.Hash("position", posMove[14].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(khayMove[7].gameObject, iTween.Hash("position", posMove[13].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        for (int i = 0; i < 5; i++)
        {
            iTween.MoveTo(khayMove[i + 2].gameObject, iTween.Hash("position", posMove[i + 8].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.MoveTo(trangsucMove[i].gameObject, iTween.Hash("position", posMove[i + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.MoveTo(giayMove[i].gameObject, iTween.Hash("position", posMove[i + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.MoveTo(vuongmienMove[i].gameObject, iTween.Hash("position", posMove[i + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.MoveTo(tuiMove[i].gameObject, iTween.Hash("position", posMove[i + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.MoveTo(vayMove[i].gameObject, iTween.Hash("position", posMove[i + 20].position, "time", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
        }
        tayhuongdanphai.SetActive(false);
        // The bottle stops taking clicks, and binhthuoc1 is swapped for binhthuoc3, which flies to
        // the place of binhthuoc2 while shrinking to 0.8 over one second.
        binhthuoc.GetComponent<BoxCollider2D>().enabled = false;
        binhthuoc1.SetActive(false);
        binhthuoc3.SetActive(true);
        SoundManager.Sound.actionSound.ZoomOut();
        iTween.MoveTo(binhthuoc3.gameObject, iTween.Hash("position", binhthuoc2.transform.position, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(binhthuoc3.gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0.8f), "time", 1, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(1f);
        SoundManager.Sound.actionSound.SuccessAction();
        // After the flight, binhthuoc2 replaces binhthuoc3, and the left hand is moved to point at
        // it.
        tayhuongdantrai.SetActive(true);
        tayhuongdantrai.transform.position = binhthuoc2.transform.position;
        binhthuoc2.SetActive(true);
        binhthuoc3.SetActive(false);
    }
    /// <summary>
    /// Second bottle step. The character takes state 3, then its Animator is frozen while the water
    /// pours.
    /// </summary>
    public IEnumerator UongThuoc3()
    {
        tayhuongdantrai.SetActive(false);
        binhthuoc2.GetComponent<BoxCollider2D>().enabled = false;
        congchua.GetComponent<Animator>().SetInteger("state", 3);
        yield return new WaitForSeconds(1);
        congchua.GetComponent<Animator>().enabled = false;
        nuoc.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // Five drops, half a second apart, each take 0.2 from the alpha of nuocphep. Starting from
        // an alpha of 1, this goes 0.8, 0.6, 0.4, 0.2, then about 0.
        SoundManager.Sound.actionSound.GiotNuoc();
        nuocphep.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.2f);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.GiotNuoc();
        nuocphep.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.2f);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.GiotNuoc();
        nuocphep.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.2f);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.GiotNuoc();
        nuocphep.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.2f);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.GiotNuoc();
        nuocphep.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 0.2f);
        nuoc.SetActive(false);
        yield return new WaitForSeconds(1f);
        effectHoa.SetActive(true);
        SoundManager.Sound.actionSound.KhenLamDung();
        binhthuoc2.GetComponent <SpriteRenderer>().enabled = false;
        // A worn bag and its effect are removed here.
        if (checkThayTui)
        {
            tuiThay[countTui].SetActive(false);
            effectTui.SetActive(false);
        }
        effectBinh.SetActive(false);
        // With the Animator back on, the character goes to state 4 and tienrang to state 3 for the
        // two seconds of the flower effect.
        congchua.GetComponent<Animator>().enabled = true;
        congchua.GetComponent<Animator>().SetInteger("state", 4);
        tienrang.GetComponent<Animator>().SetInteger("state", 3);
        yield return new WaitForSeconds(2f);
        effectHoa.SetActive(false);
        // Hides the buttons, the trays and the items before the closing steps.
        next.SetActive(false);
        setting.SetActive(false);
        for (int i = 0; i < khayMove.Length; i++)
        {
            khayMove[i].SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            vayMove[i].SetActive(false);
            giayMove[i].SetActive(false);
            tuiMove[i].SetActive(false);
            vuongmienMove[i].SetActive(false);
            trangsucMove[i].SetActive(false);
        }
        // When PlayerPrefs holds 4 under level4, level5 becomes 5. Start and NextLevel5 read that
        // value on a later play to skip the outfit check.
        if (PlayerPrefs.GetInt("level4") == 4)
        {
            PlayerPrefs.SetInt("level5", 5);
        }
        background.SetActive(true);
        // Starts CheckList.StickList.Stick, then FinishLevel.Finish.FinishDone four seconds later.
        StartCoroutine(CheckList.StickList.Stick());
        yield return new WaitForSeconds(4);
        StartCoroutine(FinishLevel.Finish.FinishDone());
    }
    /// <summary>
    /// Takes a photo without the trays. It hides the trays and items, waits 0.1 seconds so that at
    /// least one frame is drawn without them, and captures the screen. It then grows the frame
    /// khunghinh to 1.3 over one second before save and exit become clickable.
    /// </summary>
    public IEnumerator ImageInvi()
    {
        for (int i = 0; i < khayMove.Length; i++)
        {
            khayMove[i].SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            vayMove[i].SetActive(false);
            giayMove[i].SetActive(false);
            tuiMove[i].SetActive(false);
            vuongmienMove[i].SetActive(false);
            trangsucMove[i].SetActive(false);
        }
        yield return new WaitForSeconds(0.1f);
        TakePicture.Take.CaptureScreen();
        SoundManager.Sound.actionSound.TakePhoto();
        yield return new WaitForSeconds(0.1f);
        background.SetActive(true);
        khunghinh.SetActive(true);
        iTween.ScaleTo(khunghinh.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 1);
        yield return new WaitForSeconds(1f);
        // The save and exit buttons become clickable only after the frame has finished growing.
        savePic.GetComponent<BoxCollider2D>().enabled = true;
        exitPic.GetComponent<BoxCollider2D>().enabled = true;
    }
    /// <summary>
    /// Undoes what ImageInvi hid and also turns setting and next back on. It shrinks the frame,
    /// makes takePic visible and clickable again, then calls TakePicture.Take.save. The save and
    /// exit colliders go off first so that neither button can run again while the frame shrinks.
    /// </summary>
    public void SavePic()
    {
        SoundManager.Sound.actionSound.SuccessAction();
        for (int i = 0; i < khayMove.Length; i++)
        {
            khayMove[i].SetActive(true);
        }
        for (int i = 0; i < 5; i++)
        {
            vayMove[i].SetActive(true);
            giayMove[i].SetActive(true);
            tuiMove[i].SetActive(true);
            vuongmienMove[i].SetActive(true);
            trangsucMove[i].SetActive(true);
        }
        setting.SetActive(true);
        next.SetActive(true);
        savePic.GetComponent<BoxCollider2D>().enabled = false;
        exitPic.GetComponent<BoxCollider2D>().enabled = false;
        iTween.ScaleTo(khunghinh.gameObject, Vector3.zero, 1);
        takePic.GetComponent<SpriteRenderer>().enabled = true;
        takePic.GetComponent<BoxCollider2D>().enabled = true;
        background.SetActive(false);
        TakePicture.Take.save();
    }
    /// <summary>
    /// Same restore as SavePic, but with a click sound and no save call.
    /// </summary>
    public void ExitPic()
    {
        SoundManager.Sound.actionSound.Click();
        for (int i = 0; i < khayMove.Length; i++)
        {
            khayMove[i].SetActive(true);
        }
        for (int i = 0; i < 5; i++)
        {
            vayMove[i].SetActive(true);
            giayMove[i].SetActive(true);
            tuiMove[i].SetActive(true);
            vuongmienMove[i].SetActive(true);
            trangsucMove[i].SetActive(true);
        }
        setting.SetActive(true);
        next.SetActive(true);
        savePic.GetComponent<BoxCollider2D>().enabled = false;
        exitPic.GetComponent<BoxCollider2D>().enabled = false;
        iTween.ScaleTo(khunghinh.gameObject, Vector3.zero, 1);
        takePic.GetComponent<SpriteRenderer>().enabled = true;
        takePic.GetComponent<BoxCollider2D>().enabled = true;
        background.SetActive(false);
    }
}
