/*
 * Counts the entries of this object into triggers tagged vetban1, vetban2 or vetban3. Each entry
 * runs one of three near-identical coroutines that use quetam.vetban and buarang index 0, 1 or 2
 * and differ slightly in when ItemMove plays. Each run animates chinhakhoa and then reads the
 * count. Below three, this object's and quetam's colliders are re-enabled for another try. On the
 * third entry, the finish rearranges congchua and objMove[11] and enables objMove[12]. Most
 * objects and positions are reached through quetam.level3Manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XiaRang : MonoBehaviour
{
    public GameObject ClickEffect;
    public GameObject effect;
    public GameObject chinhakhoa;
    public ChiNhaKhoa quetam;
    public Transform vetban;
    public Transform[] buarang;
    /// <summary>
    /// Incremented before the coroutine starts and read only at its end, about 4.5 seconds later;
    /// every matching entry counts, whatever its tag.
    /// </summary>
    int count;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="vetban1")
        {
            count++;
            // quetam.check is set to true here and cleared only by the count-below-3 branch at the
            // end of the coroutine.
            quetam.check = true;
            for(int i=0; i<quetam.muiten.Length; i++)
            {
                quetam.muiten[i].SetActive(false);
            }
            StartCoroutine(CayBan());
        }
        // These ifs are not chained with else, but a collider carries a single tag, so at most one
        // branch runs per entry.
        if(other.tag=="vetban2")
        {
            count++;
            quetam.check = true;
            for(int i=0; i<quetam.muiten.Length; i++)
            {
                quetam.muiten[i].SetActive(false);
            }
            StartCoroutine(CayBan2());
        }
        if(other.tag=="vetban3")
        {
            count++;
            quetam.check = true;
            for(int i=0; i<quetam.muiten.Length; i++)
            {
                quetam.muiten[i].SetActive(false);
            }
            StartCoroutine(CayBan3());
        }
    }
    IEnumerator CayBan()
    {
        // Disabling this object's collider first means no further trigger entries arrive during
        // the 4.5-second run, until the retry branch re-enables it.
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        chinhakhoa.GetComponent<Animator>().enabled = true;
        // chinhakhoa plays state 1 for 3 seconds with its collider off, so it takes no mouse
        // events while the animation runs.
        chinhakhoa.GetComponent<Animator>().SetInteger("state",1);
        chinhakhoa.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(3);
        SoundManager.Sound.actionSound.SuccessAction();
        // Freezing chinhakhoa's animator holds its current pose while congchua's animator is
        // switched on.
        chinhakhoa.GetComponent<Animator>().enabled = false;
        quetam.level3Manager.congchua.GetComponent<Animator>().enabled = true;
        // quetam.vetban[0] is sent to this script's vetban position over 1 second with an elastic
        // ease; CayBan2 and CayBan3 use indices 1 and 2.
        iTween.MoveTo(quetam.vetban[0].gameObject, iTween.Hash("position",vetban.position,"time",1,"easetype",iTween.EaseType.easeInOutElastic));
        // The click effect is kept in a local so it can be destroyed by hand after the 0.5-second
        // wait.
        GameObject destroy = Instantiate(ClickEffect, buarang[0].position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Destroy(destroy);
        // chinhakhoa returns to posMove[8] over 0.5 seconds and resumes in state 0; the following
        // 1-second wait covers the move.
        iTween.MoveTo(chinhakhoa.gameObject, iTween.Hash("position",quetam.level3Manager.posMove[8].position,"time",0.5f,"easetype",iTween.EaseType.linear));
        chinhakhoa.GetComponent<Animator>().enabled = true;
        chinhakhoa.GetComponent<Animator>().SetInteger("state",0);
        yield return new WaitForSeconds(1);
        // Below 3 entries, both this object's and quetam's colliders come back and quetam.check is
        // cleared, so another spot can be tried.
        if(count <3)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            quetam.GetComponent<BoxCollider2D>().enabled = true;
            quetam.check = false;
        }
        // On exactly the third entry the finish runs instead; if count passed 3, neither branch
        // would run and both colliders would stay off.
        if(count==3)
        {
            SoundManager.Sound.actionSound.KhenLamDung();
            GameObject destroy1 = Instantiate(effect, quetam.level3Manager.posMove[15].position, Quaternion.identity);
            // Fixed world targets: chinhakhoa goes to (4, 2.7, 0) in 0.5 seconds, and congchua
            // goes to (-0.2, -3.7, 0) at scale 0.5295019 in 1 second while objMove[11] moves to
            // posMove[19].
            iTween.MoveTo(chinhakhoa.gameObject, iTween.Hash("position",new Vector3(4f,2.7f,0),"time",0.5f,"easetype",iTween.EaseType.linear));
            iTween.MoveTo(quetam.level3Manager.congchua.gameObject, iTween.Hash("position",new Vector3(-0.20f,-3.70f,0),"time",1,"easetype",iTween.EaseType.linear));
            iTween.ScaleTo(quetam.level3Manager.congchua.gameObject, iTween.Hash("scale",new Vector3(0.5295019f,0.5295019f,0.5295019f),"time",1,"easetype",iTween.EaseType.linear));
            iTween.MoveTo(quetam.level3Manager.objMove[11].gameObject, iTween.Hash("position",quetam.level3Manager.posMove[19].position,"time",1,"easetype",iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            // After those 1-second tweens, objMove[12] bounces to posMove[6]; ItemMove plays
            // halfway through, and after the full second its animator and collider are enabled.
            iTween.MoveTo(quetam.level3Manager.objMove[12].gameObject, iTween.Hash("position",quetam.level3Manager.posMove[6].position,"time",1,"easetype",iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.5f);
            SoundManager.Sound.actionSound.ItemMove();
            yield return new WaitForSeconds(0.5f);
            quetam.level3Manager.objMove[12].GetComponent<Animator>().enabled = true;
            quetam.level3Manager.objMove[12].GetComponent<BoxCollider2D>().enabled = true;
            // The effect spawned at posMove[15] lives through the whole 2-second finish and is
            // removed last.
            Destroy(destroy1);
        }

    }
    /// <summary>
    /// Same sequence as CayBan with index 1, except that ItemMove plays right after the 0.5-second
    /// wait, before the click effect is destroyed.
    /// </summary>
    IEnumerator CayBan2()
    {
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        chinhakhoa.GetComponent<Animator>().enabled = true;
        chinhakhoa.GetComponent<Animator>().SetInteger("state",1);
        chinhakhoa.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(3);
        SoundManager.Sound.actionSound.SuccessAction();
        chinhakhoa.GetComponent<Animator>().enabled = false;
        quetam.level3Manager.congchua.GetComponent<Animator>().enabled = true;
        // Uses quetam.vetban[1] and buarang[1], matching the vetban2 tag that started this
        // coroutine.
        iTween.MoveTo(quetam.vetban[1].gameObject, iTween.Hash("position",vetban.position,"time",1,"easetype",iTween.EaseType.easeInOutElastic));
        GameObject destroy = Instantiate(ClickEffect, buarang[1].position, Quaternion.identity);        
        yield return new WaitForSeconds(0.5f);
         SoundManager.Sound.actionSound.ItemMove();
        Destroy(destroy);
        iTween.MoveTo(chinhakhoa.gameObject, iTween.Hash("position",quetam.level3Manager.posMove[8].position,"time",0.5f,"easetype",iTween.EaseType.linear));
        chinhakhoa.GetComponent<Animator>().enabled = true;
        chinhakhoa.GetComponent<Animator>().SetInteger("state",0);
        yield return new WaitForSeconds(1);
        // The count checks are the same in all three coroutines, so whichever one sees the third
        // entry runs the finish.
        if(count <3)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            quetam.GetComponent<BoxCollider2D>().enabled = true;
            quetam.check = false;
        }
        if(count==3)
        {
            SoundManager.Sound.actionSound.KhenLamDung();
            GameObject destroy1 = Instantiate(effect, quetam.level3Manager.posMove[15].position, Quaternion.identity);
            iTween.MoveTo(chinhakhoa.gameObject, iTween.Hash("position",new Vector3(4f,2.7f,0),"time",0.5f,"easetype",iTween.EaseType.linear));
            iTween.MoveTo(quetam.level3Manager.congchua.gameObject, iTween.Hash("position",new Vector3(-0.20f,-3.70f,0),"time",1,"easetype",iTween.EaseType.linear));
            iTween.ScaleTo(quetam.level3Manager.congchua.gameObject, iTween.Hash("scale",new Vector3(0.5295019f,0.5295019f,0.5295019f),"time",1,"easetype",iTween.EaseType.linear));
            iTween.MoveTo(quetam.level3Manager.objMove[11].gameObject, iTween.Hash("position",quetam.level3Manager.posMove[19].position,"time",1,"easetype",iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            iTween.MoveTo(quetam.level3Manager.objMove[12].gameObject, iTween.Hash("position",quetam.level3Manager.posMove[6].position,"time",1,"easetype",iTween.EaseType.easeOutBounce));
            
            yield return new WaitForSeconds(0.5f);
            SoundManager.Sound.actionSound.ItemMove();
            yield return new WaitForSeconds(0.5f);
            quetam.level3Manager.objMove[12].GetComponent<Animator>().enabled = true;
            quetam.level3Manager.objMove[12].GetComponent<BoxCollider2D>().enabled = true;
            Destroy(destroy1);
        }
        
    }
    /// <summary>
    /// Same sequence as CayBan2 with index 2, started by the vetban3 tag.
    /// </summary>
    IEnumerator CayBan3()
    {
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        chinhakhoa.GetComponent<Animator>().enabled = true;
        chinhakhoa.GetComponent<Animator>().SetInteger("state",1);
        chinhakhoa.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(3);
        SoundManager.Sound.actionSound.SuccessAction();
        chinhakhoa.GetComponent<Animator>().enabled = false;
        quetam.level3Manager.congchua.GetComponent<Animator>().enabled = true;
        // quetam.vetban[2] moves to the same vetban target as the other two, so all three end at
        // one position.
        iTween.MoveTo(quetam.vetban[2].gameObject, iTween.Hash("position",vetban.position,"time",1,"easetype",iTween.EaseType.easeInOutElastic));
        GameObject destroy = Instantiate(ClickEffect, buarang[2].position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Sound.actionSound.ItemMove();
        Destroy(destroy);
        iTween.MoveTo(chinhakhoa.gameObject, iTween.Hash("position",quetam.level3Manager.posMove[8].position,"time",0.5f,"easetype",iTween.EaseType.linear));
        chinhakhoa.GetComponent<Animator>().enabled = true;
        chinhakhoa.GetComponent<Animator>().SetInteger("state",0);
        yield return new WaitForSeconds(1);
        if(count <3)
        {
            this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            quetam.GetComponent<BoxCollider2D>().enabled = true;
            quetam.check = false;
        }
        if(count==3)
        {
            SoundManager.Sound.actionSound.KhenLamDung();
            GameObject destroy1 = Instantiate(effect, quetam.level3Manager.posMove[15].position, Quaternion.identity);
            iTween.MoveTo(chinhakhoa.gameObject, iTween.Hash("position",new Vector3(4f,2.7f,0),"time",0.5f,"easetype",iTween.EaseType.linear));
            iTween.MoveTo(quetam.level3Manager.congchua.gameObject, iTween.Hash("position",new Vector3(-0.20f,-3.70f,0),"time",1,"easetype",iTween.EaseType.linear));
            iTween.ScaleTo(quetam.level3Manager.congchua.gameObject, iTween.Hash("scale",new Vector3(0.5295019f,0.5295019f,0.5295019f),"time",1,"easetype",iTween.EaseType.linear));
            iTween.MoveTo(quetam.level3Manager.objMove[11].gameObject, iTween.Hash("position",quetam.level3Manager.posMove[19].position,"time",1,"easetype",iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            iTween.MoveTo(quetam.level3Manager.objMove[12].gameObject, iTween.Hash("position",quetam.level3Manager.posMove[6].position,"time",1,"easetype",iTween.EaseType.easeOutBounce));

            yield return new WaitForSeconds(0.5f);
            SoundManager.Sound.actionSound.ItemMove();
            yield return new WaitForSeconds(0.5f);
            quetam.level3Manager.objMove[12].GetComponent<Animator>().enabled = true;
            quetam.level3Manager.objMove[12].GetComponent<BoxCollider2D>().enabled = true;
            Destroy(destroy1);
        }

    }
}
