// Small working replacement for the Daikon Forge GUI controls: visibility that follows the
// parent controls, enabled state, size, texts and sprites, and a click that bubbles up.
// No drawing.
using UnityEngine;

public class dfMouseEventArgs { }

public class dfControl : MonoBehaviour {
	bool visible = true;
	public bool IsEnabled = true;
	public float Width;
	public float Height;

	/// <summary>
	/// True only while every parent control is visible too.
	/// </summary>
	public bool IsVisible {
		get {
			for (Transform t = transform.parent; t != null; t = t.parent) {
				dfControl parent = t.GetComponent<dfControl>();
				if (parent != null) {
					return visible && parent.IsVisible;
				}
			}
			return visible;
		}
		set { visible = value; }
	}

	public void Enable() {
		IsEnabled = true;
	}

	/// <summary>
	/// Only a visible, enabled control takes the click; OnClick is called on the scripts of its
	/// object and of each ancestor object.
	/// </summary>
	public bool Click() {
		if (!IsVisible || !IsEnabled) {
			return false;
		}
		dfMouseEventArgs args = new dfMouseEventArgs();
		for (Transform t = transform; t != null; t = t.parent) {
			Engine.Send(t.gameObject, "OnClick", this, args);
		}
		return true;
	}
}

public class dfPanel : dfControl { }

public class dfButton : dfControl {
	public string BackgroundSprite;
}

public class dfLabel : dfControl {
	public string Text;
}

public class dfRichTextLabel : dfControl {
	public string Text;
}

public class dfTextureSprite : dfControl { }
