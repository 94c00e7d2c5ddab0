// Stand-in for the NGUI user-interface kit's widgets. Nothing is rendered: each widget keeps its
// state (sprite, text, colour, size, fill, grey) in serialized fields that Instantiate copies, and
// the start's "show" prints it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public int absolute;
	}

	[SerializeField] Color mColor = new Color(1f, 1f, 1f);
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }

	/// <summary>The art is missing, so the size stays as it is.</summary>
	public void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] float mFillAmount = 1f;
	[SerializeField] bool mGrey;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = value; } }
	internal bool isGrey { get { return mGrey; } }

	/// <summary>This game's switch for drawing the sprite in grey.</summary>
	public void GrayScale(bool grey) { mGrey = grey; }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 20;

	public string text { get { return mText; } set { mText = value; } }
	public int fontSize { get { return mFontSize; } }
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIScrollView : MonoBehaviour
{
	[SerializeField] Vector3 mStart;

	void Awake() { mStart = transform.localPosition; }

	/// <summary>Puts the content back where it started.</summary>
	public void ResetPosition() { transform.localPosition = mStart; }
}

public class UICamera : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public static class Localization
{
	public static string language;
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) { return min == max ? min : Random.Range(min, max + 1); }
}
