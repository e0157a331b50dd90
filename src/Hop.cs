/*
 * Makes this sprite draggable toward the drop area held in balo.datdo[4], using slot 4 of balo's
 * chondo, datdo and pos arrays. Press locks the other chondo colliders and lifts the draw order.
 * An unplaced release slides the item back to balo.pos[4] over one second. A trigger tagged
 * "xeptui" places it, increments balo.countXepDo and starts XepDo. When that shared count reaches
 * 5, XepDo plays the level-end sequence: it saves progress, starts animations, shows and hides UI,
 * then calls StickList.Stick and Finish.FinishDone.
 */
using System.Collections;
using static CheckList;
using static FinishLevel;
using UnityEngine;

public class Hop : MonoBehaviour
{
    public GameObject clickEffec;
    public GameObject effect;
    public GameObject effect1;
    public Balo balo;
    public GameObject baloPos;
    /// <summary>
    /// Becomes true on the "xeptui" hit and is never reset, so drag and return stop working for
    /// this object from then on.
    /// </summary>
    private bool check;
    private Level1Manager level1Manager;

    private void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
    }

    private void OnMouseDrag()
    {
        if (!check)
        {
            // ScreenToWorldPoint uses the z of 20 as the distance from the camera, which sets the
            // depth at which the cursor position is taken.
            var mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20.0f);

            var objPosition = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPosition;
        }
    }

    void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        SpriteRenderer tem = gameObject.GetComponent<SpriteRenderer>();
        // Plus 10 while held, minus 10 in MoveBack.
        tem.sortingOrder = tem.sortingOrder + 10;
        balo.level1Manager.tayhuongdan.SetActive(false);
        Destroy(Instantiate(clickEffec, gameObject.transform.position, Quaternion.identity), 0.5f);
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            if (i != 4)
            {
                balo.chondo[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        // Opens the slot 4 drop collider for this drag. MoveBack and XepDo shut it again.
        balo.datdo[4].GetComponent<BoxCollider2D>().enabled = true;
    }

    void OnMouseUp()
    {
        // A placed item has check set before release, so it is not sent back.
        if (!check)
        {
            SoundManager.Sound.actionSound.ItemMove();
            StartCoroutine(MoveBack());
        }
    }

    IEnumerator MoveBack()
    {
        // Both colliders close first, so the item cannot be grabbed again or reach the drop area
        // while sliding home.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[4].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", balo.pos[4].position,
            "time", 1,
            "easetype", iTween.EaseType.linear
        ));
        yield return new WaitForSeconds(1f);
        SpriteRenderer tem = gameObject.GetComponent<SpriteRenderer>();
        tem.sortingOrder = tem.sortingOrder - 10;
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            balo.chondo[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xeptui")
        {
            check = true;
            // Shared with CuonGiay through balo.
            balo.countXepDo++;
            StartCoroutine(XepDo());
        }
    }

    IEnumerator XepDo()
    {
        SoundManager.Sound.actionSound.SuccessAction();
        Destroy(Instantiate(effect, gameObject.transform.position, Quaternion.identity), 0.5f);
        // The dragged sprite and its collider vanish, and the datdo[4] sprite takes its place.
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[4].GetComponent<BoxCollider2D>().enabled = false;
        balo.datdo[4].GetComponent<SpriteRenderer>().enabled = true;
        for (int i = 0; i < balo.chondo.Length; i++)
        {
            if (i != 4)
            {
                balo.chondo[i].GetComponent<BoxCollider2D>().enabled = true;
            }
        }

        // Runs only for the placement that makes the count equal 5, such as going from 4 to 5.
        if (balo.countXepDo == 5)
        {
            yield return new WaitForSeconds(1);

            effect1.SetActive(true);

            if (PlayerPrefs.GetInt("level1") == 1)
            {
                PlayerPrefs.SetInt("level2", 2);

            }

            balo.level1Manager.objMove[6].GetComponent<Animator>().SetInteger("state", 1);
            level1Manager.background.SetActive(false);
            level1Manager.setting.SetActive(true);
            level1Manager.next.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            balo.level1Manager.objMove[4].GetComponent<Animator>().enabled = true;
            balo.level1Manager.objMove[4].GetComponent<BoxCollider2D>().enabled = true;
            balo.tienrang.GetComponent<Animator>().SetInteger("state", 3);
            SoundManager.Sound.actionSound.KhenLamDung();
            balo.level1Manager.checkDone = true;
            baloPos.SetActive(true);
            Instantiate(effect, baloPos.transform.position, Quaternion.identity);
            // After 1 s, 0.3 s and 4 s the UI is restored. Another 4 s pass before FinishDone
            // starts, about 9.3 s after the drop.
            yield return new WaitForSeconds(4f);
            balo.level1Manager.setting.SetActive(false);
            balo.level1Manager.next.SetActive(false);
            balo.level1Manager.background.SetActive(true);
            StartCoroutine(StickList.Stick());
            yield return new WaitForSeconds(4f);
            StartCoroutine(Finish.FinishDone());
        }
    }
}
