using UnityEngine;

/// <summary>
/// Small drawing helpers shared by the screens.
/// </summary>
public class UG
{
	/// <summary>
	/// Takes 0-255 channel values and gives an opaque engine colour.
	/// </summary>
	public static Color COLOR(float r, float g, float b)
	{
		return new Color(r/255f, g/255f, b/255f, 1f);
	}

	/// <summary>
	/// Draws a number on digit sprites, nums[0] being the ones digit. Each shown digit's sprite is
	/// prefix + digit, for example "big_num_7"; digits past the number's length are hidden, and 0
	/// shows as one "0".
	/// </summary>
	public static void DrawNum(UISprite[] nums, int value, string prefix)
	{
		string digits = value.ToString();

		for(int i=0; i<nums.Length; i++) {
			if(i < digits.Length) {
				nums[i].gameObject.SetActive(true);
				nums[i].spriteName = prefix + digits[digits.Length-1-i];
			}
			else {
				nums[i].gameObject.SetActive(false);
			}
		}
	}
}
