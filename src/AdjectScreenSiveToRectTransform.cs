using UnityEngine;

public class AdjectScreenSiveToRectTransform : MonoBehaviour
{
	private void Awake()
	{
		// Canvas height is fixed at 1280 and width follows the aspect ratio; for 720x1280 this
		// gives 720, and for 1080x1920 it also gives 720.
		AdjectScreenSiveToRectTransform.ModiScreenWidth = 1280f * (float)Screen.width / (float)Screen.height;
		base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1280f * (float)Screen.width / (float)Screen.height, 1280f);
		base.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-(1280f * (float)Screen.width / (float)Screen.height - 720f) / 2f, base.gameObject.GetComponent<RectTransform>().localPosition.y);
	}

	public static float ModiScreenWidth;
}
