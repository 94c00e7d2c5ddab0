// Stand-in for the Android native plug-in's Google+ button. It keeps whether it is shown; its
// object "AN_PlusButton" takes the start's "send AN_PlusButton OnClick", which raises
// ButtonClicked while the button is shown.
using UnityEngine;

public enum AN_PlusBtnSize { SIZE_STANDARD }

public enum AN_PlusBtnAnnotation { ANNOTATION_BUBBLE }

public class AN_PlusButton
{
	public event System.Action ButtonClicked = delegate { };

	internal bool m_Shown;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		new GameObject("AN_PlusButton").AddComponent<AN_PlusButtonView>().m_Button = this;
		Debug.Log("[plus] button for " + url);
	}

	public void Show() { m_Shown = true; Debug.Log("[plus] shown"); }
	public void Hide() { m_Shown = false; Debug.Log("[plus] hidden"); }

	internal void Click() { if (m_Shown) ButtonClicked(); }
}

public class AN_PlusButtonView : MonoBehaviour
{
	internal AN_PlusButton m_Button;

	void OnClick() { m_Button.Click(); }
}
