/*
 * Sizes this RectTransform to 1280 tall with width scaled by screen aspect, stores that width
 * statically, and shifts it left.
 */
using UnityEngine;

public class AdjectScreenSiveToRectTransform : MonoBehaviour
{
	private void Awake()
	{
		// For a 1920x1080 screen: 1280 * 1920 / 1080 ≈ 2275.6.
		ModiScreenWidth = 1280f * Screen.width / Screen.height;
		GetComponent<RectTransform>().sizeDelta = new Vector2(ModiScreenWidth, 1280f);
		GetComponent<RectTransform>().localPosition = new Vector3(-(ModiScreenWidth - 720f) / 2f, GetComponent<RectTransform>().localPosition.y);
	}

	public static float ModiScreenWidth;
}
