/*
 * A draggable piece bound for the bin tagged thung3. Pressing it disables every other catdo
 * collider (all but index 6). Releasing it without a drop re-enables them and slides it back to
 * lesson2.posBack[6]. On a drop it moves to the bin's position and adds to countThung3 and the
 * shared countStar. CatDo then shrinks it, grows star[countThung3-1], and after 0.5 s hides it.
 * The drop that makes countStar 9 instead shuts off every catdo collider and plays the closing
 * sequence on level2Manager.
 */
using UnityEngine;
using System.Collections;

public class ChuoiLes2 : MonoBehaviour
{
	public GameObject clickEffec;
	
	public GameObject effect;
	
	public Lesson2 lesson2;
	
	/// <summary>
	/// True once dropped; it stops dragging and turns MoveBack into a no-op.
	/// </summary>
	bool check=false;
	
	void OnMouseDrag()
	{
		if(check==false)
		{
		// Cap nhat vat the duoc drag
		Vector3 mousePosition=new Vector3(Input.mousePosition.x,Input.mousePosition.y,20);
		// The pointer is projected 20 units from the camera to get the world position.
		Vector3 objPosition=Camera.main.ScreenToWorldPoint(mousePosition);
		this.transform.position=objPosition;
		}
	}
	
	void OnMouseDown()
	{
		// Am thanh
		SoundManager.Sound.actionSound.Click();

		lesson2.huondanxepdo.SetActive(false);

		// Hieu ung click
		Destroy(Instantiate(clickEffec,gameObject.transform.position,Quaternion.identity),0.5f);
		
		// Entry 6 is this piece itself and keeps its collider so the drag can continue.
		for(int i=0;i<lesson2.catdo.Length;i++)
		{
			if(i!=6)
			{
				lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled=false;
			}
		}
	}
	
	void OnMouseUp()
	{
		StartCoroutine(MoveBack());
	}
	
	IEnumerator MoveBack()
	{
		if(check==false)
		{
			// Am thanh
			SoundManager.Sound.actionSound.ItemMove();
		for(int i=0;i<lesson2.catdo.Length;i++)
		{
			if(i!=6)
			{
				lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled=true;
			}
		}
		
		iTween.MoveTo(gameObject,iTween.Hash("position",lesson2.posBack[6].position,"time",0.3f,"easetype",iTween.EaseType.linear));
		// The collider is off during the 0.3 s return, so the piece can't be grabbed mid-slide.
		this.gameObject.GetComponent<BoxCollider2D>().enabled=false;
		yield return new WaitForSeconds(0.3f);
		this.gameObject.GetComponent<BoxCollider2D>().enabled=true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="thung3")
		{
			gameObject.GetComponent<Animator>().enabled=false;
			check=true;
			lesson2.countThung3++;
			lesson2.countStar++;
			// The piece glides to the bin's centre over 1 s while CatDo shrinks it to zero in 0.5
			// s.
			iTween.MoveTo(this.gameObject,other.transform.position,1);
			StartCoroutine(CatDo());
		}
	}
	IEnumerator CatDo()
	{
		// Read now: a piece dropped during the waits below adds to countStar too.
		int count = lesson2.countStar;
		SoundManager.Sound.actionSound.SuccessAction();

		gameObject.GetComponent<BoxCollider2D>().enabled=false;
		iTween.ScaleTo(gameObject,Vector3.zero,0.5f);
		// countThung3 is already incremented, so a first drop grows star[0].
		iTween.ScaleTo(lesson2.star[lesson2.countThung3-1].gameObject,new Vector3(1,1,1),0.5f);
		GameObject effect=Instantiate(clickEffec,lesson2.star[lesson2.countThung3-1].transform.position,Quaternion.identity);
		
		yield return new WaitForSeconds(0.2f);
		for(int i=0;i<lesson2.catdo.Length;i++)
		{
			if(i!=6)
			{
				lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled=true;
			}
		}
		yield return new WaitForSeconds(0.3f);
		Destroy(effect);
		// count holds the total after this drop; 9 means this was the last piece.
		if(count<9)
		{
			gameObject.SetActive(false);
		}
		if(count==9)
		{
			yield return new WaitForSeconds(1);
			// Unlike the loop above, this one includes index 6, so no catdo piece can be dragged
			// during the finish.
			for(int i=0;i<lesson2.catdo.Length;i++)
			{
				lesson2.catdo[i].GetComponent<BoxCollider2D>().enabled=false;
			}
			GameObject effect1=Instantiate(this.effect,lesson2.level2Manager.congchua.transform.position,Quaternion.identity);
			GameObject effect2=Instantiate(this.effect,lesson2.level2Manager.tienrang.transform.position,Quaternion.identity);
			Destroy(effect1,5);
			Destroy(effect2,5);
			lesson2.level2Manager.background.SetActive(false);
			lesson2.level2Manager.setting.SetActive(true);
			lesson2.level2Manager.next.SetActive(true);

			SoundManager.Sound.actionSound.ItemMove();
			iTween.ScaleTo(lesson2.popup2.gameObject,Vector3.zero,0.3f);
			lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state",3);
			SoundManager.Sound.actionSound.KhenLamDung();
			yield return new WaitForSeconds(4);
			lesson2.level2Manager.tienrang.GetComponent<Animator>().SetInteger("state",0);

			SoundManager.Sound.actionSound.ItemMove();
			iTween.MoveTo(lesson2.level2Manager.objMove[4].gameObject,iTween.Hash("position",lesson2.level2Manager.posMove[3].position,"time",1,"easetype",iTween.EaseType.easeOutBounce));
			lesson2.level2Manager.tayhuongdanphai.transform.position=lesson2.level2Manager.posMove[3].position;
			// The guide hand and objMove[4]'s collider are turned on only after the 1 s bounce has
			// finished.
			yield return new WaitForSeconds(1);
			lesson2.level2Manager.tayhuongdanphai.SetActive(true);
			lesson2.level2Manager.objMove[4].GetComponent<BoxCollider2D>().enabled=true;
			yield return new WaitForSeconds(0.1f);
			lesson2.popup2.SetActive(false);
		}
	}
	
}
