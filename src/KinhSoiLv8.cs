using UnityEngine;

/// <summary>
/// Magnifier sensor; held over "mieng" for more than 2 s, it starts the stage chosen by count.
/// </summary>
public class KinhSoiLv8 : MonoBehaviour
{
    
    public GameObject effect;
    float time1;
    float time2;
    public int count;
    public bool check;
    Level8Manager level8Manager;
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.tag== "mieng")
        {
            if(count==0)
            {
                level8Manager.muitenhuongdan.SetActive(false);
                // time1 and time2 are never reset, so contact time adds up across separate hovers.
                time1 += Time.deltaTime;
                if (time1 > 2)
                {
                    // check stops the magnifier drag; GhepRang turns the mouth's collider off before
                    // its first wait, which ends the contact, so it starts once per hover.
                    check = true;
                    StartCoroutine(level8Manager.GhepRang());
                }
            }    
            // This is a second if, not else-if, so a count changed to 1 in the same frame is also
            // checked.
            if(count==1)
            {
                level8Manager.muitenhuongdan.SetActive(false);
                time2 += Time.deltaTime;
                if (time2 > 2)
                {

                    check = true;
                    StartCoroutine(level8Manager.DietKhuan());
                }    
            }    
        }    
    }   
}
