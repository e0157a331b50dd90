/*
 * Counts trigger contacts with three tagged targets, fading each target's sprite one step per
 * contact and retiring it on the eighth; once all three have reached eight, it starts the
 * manager's LauVetBan coroutine. It finds the Level6Manager in Start and reads its vetban,
 * vetbanArrow and effect members, so both arrays need at least three entries.
 */
using UnityEngine;

public class KhanLauLv6 : MonoBehaviour
{
    /// <summary>
    /// Contact counts for the targets tagged vetban1, vetban2 and vetban3, which index vetban and
    /// vetbanArrow at 0, 1 and 2.
    /// </summary>
    int count1 = 0;
    int count2 = 0;
    int count3 = 0;
    Level6Manager level6Manager;
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "vetban1")
        {            
            SoundManager.Sound.actionSound.LauKinh();
            count1++;
            // Each contact subtracts 0.1 from alpha, so a fully opaque sprite is at 0.3 after
            // seven contacts and is hidden on the eighth.
            level6Manager.vetban[0].GetComponent<SpriteRenderer>().color -= new Color(0f, 0f, 0f, 0.1f);
            level6Manager.vetbanArrow[0].SetActive(false);
            if(count1 == 8)
            {
                SoundManager.Sound.actionSound.SuccessAction();
                level6Manager.vetban[0].SetActive(false);
                Destroy(Instantiate(level6Manager.effect, level6Manager.vetban[0].transform.position, Quaternion.identity), 3f);
                // True only when all three counts are 8, so only the target that finishes last
                // starts LauVetBan; the earlier ones see unequal counts.
                if(count1 == count2 && count1 == count3)
                {
                    StartCoroutine(level6Manager.LauVetBan());
                }
            }
        }
        if(other.tag == "vetban2")
        {
            SoundManager.Sound.actionSound.LauKinh();
            count2++;
            level6Manager.vetbanArrow[1].SetActive(false);
            level6Manager.vetban[1].GetComponent<SpriteRenderer>().color -= new Color(0f, 0f, 0f, 0.1f);
            if(count2 == 8)
            {
                SoundManager.Sound.actionSound.SuccessAction();
                Destroy(Instantiate(level6Manager.effect, level6Manager.vetban[1].transform.position, Quaternion.identity), 3f);
                level6Manager.vetban[1].SetActive(false);
                if(count1 == count2 && count1 == count3)
                {
                    StartCoroutine(level6Manager.LauVetBan());
                }
            }
        }
        if(other.tag == "vetban3")
        {
            SoundManager.Sound.actionSound.LauKinh();
            count3++;
            level6Manager.vetbanArrow[2].SetActive(false);
            level6Manager.vetban[2].GetComponent<SpriteRenderer>().color -= new Color(0f, 0f, 0f, 0.1f);
            if(count3 == 8)
            {
                SoundManager.Sound.actionSound.SuccessAction();
                Destroy(Instantiate(level6Manager.effect, level6Manager.vetban[2].transform.position, Quaternion.identity), 3f);
                level6Manager.vetban[2].SetActive(false);
                if(count1 == count2 && count1 == count3)
                {
                    StartCoroutine(level6Manager.LauVetBan());
                }
            }
        }
    }
}
