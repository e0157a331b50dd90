/*
 * Handles mouse press and release on this object. Press writes 7 into Level8Manager.countManh and
 * calls ManhRangDrag. Release sends the object back through MoveBackRang unless check shows it
 * overlapping a "thung1" trigger. In that case it snaps to manhghepphai[7], zeroes its rotation,
 * drops its collider and adds one to the shared countGhep.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fragment index 7 of this level's puzzle.
/// </summary>
public class Manh7Lv8 : MonoBehaviour
{
    public bool check;
    Level8Manager level8Manager;
    
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }
    private void OnMouseDown()
    {
        SoundManager.Sound.actionSound.Click();
        level8Manager.countManh = 7;
        level8Manager.ManhRangDrag();
       
    }
    
    private void OnMouseUp()
    {
        if (check == false)
        {
            StartCoroutine(level8Manager.MoveBackRang());
        }
        else if (check == true)
        {
            SoundManager.Sound.actionSound.SuccessAction();
            level8Manager.manhgheptrai[level8Manager.countManh].GetComponent<SpriteRenderer>().sortingOrder -= 1;
            for (int i=0;i<level8Manager.manhgheptrai.Length;i++)
            {
                // The test uses the signed x offset from manhgheptraiPos[i]: an offset of 0.2 or
                // of -2.0 enables that collider, while one of 1.0 leaves it as it is.
                if(level8Manager.manhgheptrai[i].transform.position.x-level8Manager.manhgheptraiPos[i].transform.position.x < 0.5f)
                {
                    level8Manager.manhgheptrai[i].GetComponent<BoxCollider2D>().enabled = true;
                }    
               
            }
            // With its own collider off, this object stops receiving mouse and trigger callbacks.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            level8Manager.manhghepphai[level8Manager.countManh].GetComponent<BoxCollider2D>().enabled =false;
            level8Manager.countGhep += 1;
            gameObject.transform.position = level8Manager.manhghepphai[level8Manager.countManh].transform.position;
            gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
            Destroy(Instantiate(level8Manager.effect, gameObject.transform.position, Quaternion.identity), 3);
            // Exact match: the placement that takes countGhep from 8 to 9 starts GhepRangDone.
            if (level8Manager.countGhep==9)
            {
                StartCoroutine(level8Manager.GhepRangDone());
            }    
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag =="thung1")
        {
            check = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "thung1")
        {
            check = false;
        }
    }    
}
