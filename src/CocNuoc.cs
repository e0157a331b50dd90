/*
 * Drives a draggable object through two stages that share the flags check and checksucmieng.
 * Dropping it on a "voinuoc" trigger sets check and runs RotNuoc. The MoVan component's click then
 * runs MoVan here, which sets checksucmieng. Dragging the object onto a "mieng" trigger then
 * clears that flag and runs SucMieng, the finishing sequence. Between drags, MoveBack returns it
 * to posMove[6] in the first stage or posMove[16] in the second. Its BoxCollider2D is off during
 * each scripted move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CocNuoc : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject effect;
    public GameObject rotnuoc;
    public GameObject donuoc;
    public GameObject danhrang;
    public Level3Manager level3Manager;
    /// <summary>
    /// check turns true on the first "voinuoc" contact and is never cleared. checksucmieng is true
    /// only from the end of MoVan until the "mieng" contact. Together they give three phases:
    /// (false, false) is the first drag, (true, true) is the second drag, and (true, false) is
    /// scripted or finished.
    /// </summary>
    bool check, checksucmieng;
    public GameObject huongdanlauban;
    public GameObject congchuaSpine;
    public GameObject nhonuoc;
    public GameObject vannuoc;
    public GameObject mieng;
    bool checkMovan;
    
    private void OnMouseDrag()
    {
        // Between the two stages, and after the second, the scripted moves own the cup even while
        // the pointer is still held.
        if (check && !checksucmieng) return;
        // A z of 20 is the camera distance given to ScreenToWorldPoint, so the pointer is mapped
        // to that depth.
        Vector3 newPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(newPos);

        this.transform.position = objPos;
    }
    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);

        // In the first stage the right hint jumps to posMove[16], the spot RotNuoc later moves the
        // object to. In the second stage the left hint points at posMove[15] instead.
        if (!check)
        {
            level3Manager.tayhuongdanphai.transform.position = level3Manager.posMove[16].position;
        }
        if (checksucmieng)
        {
            level3Manager.tayhuongdanphai.SetActive(false);
            level3Manager.tayhuongdantrai.SetActive(true);
            level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[15].position;
        }
    }

    private void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    /// <summary>
    /// In the scripted phase neither branch runs, so the collider stays off. Only MoVan switches it
    /// back on.
    /// </summary>
    IEnumerator MoveBack()
    {
        SoundManager.Sound.actionSound.ItemMove();
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        if (!check)
        {
            iTween.MoveTo(gameObject, iTween.Hash(
                "position", level3Manager.posMove[6].position,
                "time", 1,
                "easetype", (iTween.EaseType.linear)));
            yield return new WaitForSeconds(1);
            gameObject.GetComponent<BoxCollider2D>().enabled = true;
            level3Manager.tayhuongdanphai.transform.position = level3Manager.posMove[6].position;
        }
        if (checksucmieng)
        {
            level3Manager.tayhuongdantrai.SetActive(false);
            iTween.MoveTo(gameObject, iTween.Hash(
                "position", level3Manager.posMove[16].position,
                "time", 1,
                "easetype", (iTween.EaseType.linear)));
            yield return new WaitForSeconds(1);
            gameObject.GetComponent<BoxCollider2D>().enabled = true;

            level3Manager.tayhuongdanphai.SetActive(true);
            level3Manager.tayhuongdanphai.transform.position = level3Manager.posMove[16].position;
        }          
    }

    /// <summary>
    /// Each guard clears its condition before starting the coroutine, so a repeat contact in the
    /// same stage cannot start RotNuoc or SucMieng twice.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "voinuoc" && !check)
        {
            check =true;
            StartCoroutine(RotNuoc());
        }
        if (other.tag == "mieng" && checksucmieng)
        {
            checksucmieng = false;
            StartCoroutine(SucMieng());
        }
    }
    /// <summary>
    /// This coroutine is started by the MoVan component. After the 3 s animation it re-enables this
    /// object's collider and sets checksucmieng, which reopens dragging and arms the "mieng"
    /// trigger. vannuoc's collider, which RotNuoc enabled, is switched off first.
    /// </summary>
    public IEnumerator MoVan()
    {
        SoundManager.Sound.actionSound.VanVoiNuoc();
        vannuoc.GetComponent<BoxCollider2D>().enabled = false;
        level3Manager.tayhuongdantrai.SetActive(false);
        vannuoc.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(3);
        rotnuoc.SetActive(false);
        vannuoc.GetComponent<Animator>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        level3Manager.tayhuongdanphai.SetActive(true);
        checksucmieng = true;
    }
    /// <summary>
    /// The object moves to posMove[16], then rotnuoc is shown with two sound cues 1 s apart. 3 s
    /// after arrival, the left hint points at posMove[18] and vannuoc's collider is enabled.
    /// </summary>
    IEnumerator RotNuoc()
    {
        level3Manager.tayhuongdanphai.SetActive(false);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", level3Manager.posMove[16].position,
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(1);
        rotnuoc.SetActive(true);
        SoundManager.Sound.actionSound.RotNuoc();
        yield return new WaitForSeconds(1);
        SoundManager.Sound.actionSound.RotNuoc();
        yield return new WaitForSeconds(2);

        level3Manager.tayhuongdantrai.SetActive(true);
        level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[18].position;

        vannuoc.GetComponent<BoxCollider2D>().enabled = true;
    }
    IEnumerator SucMieng()
    {
        level3Manager.tayhuongdanphai.SetActive(false);
        level3Manager.tayhuongdantrai.SetActive(false);

        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        // The object moves to posMove[17], and its Animator runs while donuoc shows for 3 s. It
        // then returns to posMove[6], and its rotation is set back to zero once the Animator is
        // off.
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", level3Manager.posMove[17].position,
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(1);
        gameObject.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);
        donuoc.SetActive(true);
        yield return new WaitForSeconds(3);
        donuoc.SetActive(false);
        gameObject.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", level3Manager.posMove[6].position,
            "time", 1,
            "easetype", (iTween.EaseType.linear)));
        this.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);

        // congchua is swapped for congchuaSpine for 5 s: two cues 2 s apart, then 3 s more. The
        // original then comes back with its Animator on.
        level3Manager.congchua.SetActive(false);
        congchuaSpine.SetActive(true);
        SoundManager.Sound.actionSound.SucMieng();
        yield return new WaitForSeconds(2f);
        SoundManager.Sound.actionSound.SucMieng();
        yield return new WaitForSeconds(3f);
        SoundManager.Sound.actionSound.SuccessAction();
        level3Manager.congchua.SetActive(true);
        level3Manager.congchua.GetComponent<Animator>().enabled = true;
        congchuaSpine.SetActive(false);
        nhonuoc.SetActive(true);
        mieng.SetActive(false);
        danhrang.SetActive(false);
        // The effect kept in destroy is removed 4 s later, after waits of 2 + 0.5 + 0.5 + 1 s.
        GameObject destroy = Instantiate(effect, level3Manager.posMove[15].position, Quaternion.identity);
        iTween.ScaleTo(nhonuoc, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
        nhonuoc.GetComponent<BoxCollider2D>().enabled = true;
        
        yield return new WaitForSeconds(2);

        iTween.MoveTo(level3Manager.objMove[9].gameObject, iTween.Hash(
           "position", level3Manager.posMove[5].position,
           "time", 1,
           "easetype", (iTween.EaseType.easeOutBounce)));

        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.ItemMove();
        yield return new WaitForSeconds(0.5f);
        // objMove[9] becomes clickable 1 s after its bounce into posMove[5] starts, once the 1 s
        // move is over.
        level3Manager.objMove[9].GetComponent<BoxCollider2D>().enabled = true;

        huongdanlauban.transform.position = level3Manager.posMove[5].position;
        yield return new WaitForSeconds(1);
        Destroy(destroy);
        // With its Animator off, the guide follows the "launuoc" path twice. Each 3 s run is
        // followed by 1 s of rest, and the guide is reset to posMove[5] before the second run.
        huongdanlauban.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(huongdanlauban.gameObject, iTween.Hash(
            "path", iTweenPath.GetPath("launuoc"),
            "time", 3,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(4f);
        huongdanlauban.transform.position = level3Manager.posMove[5].position;
        iTween.MoveTo(huongdanlauban.gameObject, iTween.Hash(
            "path", iTweenPath.GetPath("launuoc"),
            "time", 3,
            "easetype", (iTween.EaseType.linear)));
        yield return new WaitForSeconds(4f);

        // The guide is hidden, and the left hint takes over at posMove[5] with its own Animator
        // running.
        huongdanlauban.SetActive(false);
        level3Manager.tayhuongdantrai.transform.position = level3Manager.posMove[5].position;
        level3Manager.tayhuongdantrai.GetComponent<Animator>().enabled = true;
    }    
}
