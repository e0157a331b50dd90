/*
 * Runs up to three looping horizontal strips of UI images (quanao, giay, no) inside one panel,
 * each active while its check flag is set and updated in Update. Each frame, an active strip
 * measures every image's world x offset from center and moves any image that has drifted too far
 * by a full strip length, so the strip wraps. Only images near center keep their colliders
 * enabled. Unless dragging is set, the panel then eases toward the nearest image. All strips share
 * panel and minImgNum, and NextScroll and BackScroll tween the same panel by 1.5 world units.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollManager : MonoBehaviour
{
    private static ScrollManager scroll = null;
    public static ScrollManager Scroll
    {
        get
        {
			// Looked up again on every access until a ScrollManager exists, then cached.
			if(scroll == null)
			{
				scroll = FindObjectOfType<ScrollManager>();
			}
			return scroll;
        }
    }

    public RectTransform panel;

    public Image[] quanao;

    public Image[] giay;

    public Image[] no;

    public GameObject nextScroll;

    public GameObject backScroll;

    /// <summary>
    /// Only its world x is used, as the reference point for every image.
    /// </summary>
    public RectTransform center;

    public bool checkQuanAo;

    public bool checkGiay;

    public bool checkNo;

    public bool checkNext;

    /// <summary>
    /// Absolute offsets from center per image, refilled each active frame; sized in Start to match
    /// the image arrays.
    /// </summary>
    private float[] distanceQuanAo;

    private float[] distanceNo;

    private float[] distanceGiay;

    /// <summary>
    /// Signed center x minus image x; a positive value means the image lies left of center.
    /// </summary>
    private float[] distRepositionGiay;

    private float[] distRepositionQuanAo;

    private float[] distRepositionNo;

    /// <summary>
    /// While true, the strips skip LerpToIMG, so the panel stays wherever the drag leaves it.
    /// </summary>
    public bool dragging = false;
 
    /// <summary>
    /// Spacing between neighbouring images, taken in Start from the first two entries and truncated
    /// to an int.
    /// </summary>
    public int imgDistanceQuanAo;

    public int imgDistanceGiay;

    public int imgDistanceNo;

    /// <summary>
    /// Index of the image nearest center, shared by all three strips.
    /// </summary>
    private int minImgNum;

    private void Start()
    {
        distanceQuanAo = new float[quanao.Length];
        distRepositionQuanAo = new float[quanao.Length];

        distanceNo = new float[no.Length];
        distRepositionNo = new float[no.Length];

        distanceGiay = new float[giay.Length];
        distRepositionGiay = new float[giay.Length];

        // Each array needs at least two images, or index 1 throws. Example: anchored x values of 0
        // and 250 give a spacing of 250.
        imgDistanceQuanAo = (int)Mathf.Abs(quanao[1].GetComponent<RectTransform>().anchoredPosition.x - quanao[0].GetComponent<RectTransform>().anchoredPosition.x);
        imgDistanceGiay = (int)Mathf.Abs(giay[1].GetComponent<RectTransform>().anchoredPosition.x - giay[0].GetComponent<RectTransform>().anchoredPosition.x);
        imgDistanceNo = (int)Mathf.Abs(no[1].GetComponent<RectTransform>().anchoredPosition.x - no[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    private void Update()
    {
        if(checkQuanAo)
        {
            ScrollQuanAo(); 
        }
        if (checkGiay)
        {
            ScrollGiay();
        }
        if (checkNo)
        {
            ScrollNo();
        }

    }

    private void ScrollQuanAo()
    {
        for (int i = 0; i < quanao.Length; i++)
        {
            distRepositionQuanAo[i] = center.GetComponent<RectTransform>().position.x - quanao[i].GetComponent<RectTransform>().position.x;
            distanceQuanAo[i] = Mathf.Abs(distRepositionQuanAo[i]);

            // The threshold is in world units but the shift uses anchored units. With 5 images at
            // spacing 250, an image more than 5 world units left of center jumps right by 1250, to
            // the far end of the strip.
            if (distRepositionQuanAo[i] > 5)
            {
                float curX = quanao[i].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = quanao[i].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX + (quanao.Length * imgDistanceQuanAo), curY);

                quanao[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
            if (distRepositionQuanAo[i] < -5)
            {
                float curX = quanao[i].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = quanao[i].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX - (quanao.Length * imgDistanceQuanAo), curY);

                quanao[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
        }

        for (int i = 0; i < quanao.Length; i++)
        {
            // The minimum is recomputed on each pass; on a tie, the last matching index wins.
            if (Mathf.Min(distanceQuanAo) == distanceQuanAo[i])
            {
                minImgNum = i;
            }
            // Only an image within 2 units of center is clickable; at exactly 2, neither branch
            // runs and the collider keeps its previous state.
            if(distanceQuanAo[i] < 2)
            {
                quanao[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            else if(distanceQuanAo[i] > 2)
            {
                quanao[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        if(!dragging)
        {
            // The target is the negated anchored x of the nearest image, so an image at 500 drives
            // the panel toward -500.
            LerpToIMG(-quanao[minImgNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
    }

    public void NextScroll()
    {
        // The tween is relative to the current world position, so repeated calls add up. The
        // two-argument Vector3 sets z to 0. While a strip is active and not dragging, LerpToIMG
        // keeps pulling the panel back.
        iTween.MoveTo(panel.gameObject, new Vector3(panel.transform.position.x + 1.5f, panel.transform.position.y), 0.3f);
    }

    public void BackScroll()
    {
        iTween.MoveTo(panel.gameObject, new Vector3(panel.transform.position.x - 1.5f, panel.transform.position.y), 0.3f);
    }

    private void ScrollGiay()
    {
        for (int i = 0; i < giay.Length; i++)
        {
            distRepositionGiay[i] = center.GetComponent<RectTransform>().position.x - giay[i].GetComponent<RectTransform>().position.x;
            distanceGiay[i] = Mathf.Abs(distRepositionGiay[i]);

            // Same wrap as the quanao strip, but with a 6-unit threshold.
            if (distRepositionGiay[i] > 6)
            {
                float curX = giay[i].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = giay[i].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX + (giay.Length * imgDistanceGiay), curY);

                giay[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
            if (distRepositionGiay[i] < -6)
            {
                float curX = giay[i].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = giay[i].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX - (giay.Length * imgDistanceGiay), curY);

                giay[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
        }

        for (int i = 0; i < giay.Length; i++)
        {
            if (Mathf.Min(distanceGiay) == distanceGiay[i])
            {
                minImgNum = i;
            }
            if (distanceGiay[i] < 2)
            {
                giay[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            else if (distanceGiay[i] > 2)
            {
                giay[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        if (!dragging)
        {
            LerpToIMG(-giay[minImgNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
    }

    private void ScrollNo()
    {
        for (int i = 0; i < no.Length; i++)
        {
            distRepositionNo[i] = center.GetComponent<RectTransform>().position.x - no[i].GetComponent<RectTransform>().position.x;
            distanceNo[i] = Mathf.Abs(distRepositionNo[i]);

            // Same wrap as the quanao strip, with the 5-unit threshold.
            if (distRepositionNo[i] > 5)
            {
                float curX = no[i].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = no[i].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX + (no.Length * imgDistanceNo), curY);

                no[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
            if (distRepositionNo[i] < -5)
            {
                float curX = no[i].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = no[i].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPos = new Vector2(curX - (no.Length * imgDistanceNo), curY);

                no[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
        }

        for (int i = 0; i < no.Length; i++)
        {
            if (Mathf.Min(distanceNo) == distanceNo[i])
            {
                minImgNum = i;
            }
            if (distanceNo[i] < 2)
            {
                no[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            else if (distanceNo[i] > 2)
            {
                no[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }


        if (!dragging)
        {
            LerpToIMG(-no[minImgNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
    }

    private void LerpToIMG(float position)
    {
        // Using deltaTime * 20 as t closes part of the gap each frame. At 60 fps t is about 0.33,
        // so a 300 gap shrinks to about 200. Lerp clamps t above 1, which snaps straight to the
        // target.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 20f);
        Vector2 newPos = new Vector2(newX, panel.anchoredPosition.y);
        panel.anchoredPosition = newPos;
    }

    public void StartDrag()
    {
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }

}
