using UnityEngine;

/// <summary>
/// Item panel of level 7. Each frame it eases the row so the slot nearest the center sits on it,
/// except while the row is dragged or a picked item is away on the box.
/// </summary>
public class ScrollLv7 : MonoBehaviour
{
	private static ScrollLv7 scroll = null;
	public static ScrollLv7 Scroll
	{
		get
		{
			// Looked up again on every access until a ScrollLv7 exists, then cached.
			if (scroll == null)
			{
				scroll = FindObjectOfType<ScrollLv7>();
			}
			return scroll;
		}
	}

	/// <summary>
	/// Content of the scroll view; the five slots move with it.
	/// </summary>
	public RectTransform panel;

	/// <summary>
	/// The five slots, the same objects as Level7Manager.panelPos.
	/// </summary>
	public RectTransform[] panelPos;

	public RectTransform center;

	/// <summary>
	/// Set by StartDrag/EndDrag, wired to the scroll view's drag events in the scene. The items
	/// ignore a release while it is true.
	/// </summary>
	public bool dragging = false;

	/// <summary>
	/// Raised by the items while one flies to the box and back; the row is left where it is.
	/// </summary>
	public bool checkThay;

	private float[] distance;

	private int minImgNum;

	private void Start()
	{
		distance = new float[panelPos.Length];
	}

	private void Update()
	{
		if (!checkThay && !dragging)
		{
			for (int i = 0; i < panelPos.Length; i++)
			{
				distance[i] = Mathf.Abs(center.position.x - panelPos[i].position.x);
			}
			// On a tie the later slot wins, as in ScrollManager.
			for (int i = 0; i < panelPos.Length; i++)
			{
				if (Mathf.Min(distance) == distance[i])
				{
					minImgNum = i;
				}
			}
			LerpToIMG(-panelPos[minImgNum].anchoredPosition.x);
		}
	}

	private void LerpToIMG(float position)
	{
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
