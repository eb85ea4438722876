// Stand-in for the EZ GUI asset's panels and controls: UIPanel, UIBistateInteractivePanel, UIPanelManager,
// UIActionBtn, UIButton, UIStateToggleBtn, UIScrollList and UIListItemContainer. They keep their state and
// log what a player would see; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public bool IsBroughtIn { get; private set; }

	public void BringIn() {
		IsBroughtIn = true;
		Debug.Log("Panel brought in: " + name);
	}

	public void Dismiss() {
		IsBroughtIn = false;
		Debug.Log("Panel dismissed: " + name);
	}
}

public class UIBistateInteractivePanel : UIPanel {
}

public class UIPanelManager : MonoBehaviour {
	UIPanel current;

	// Brings in the child panel of that name and dismisses the current one.
	public void BringIn(string panelName) {
		foreach (Transform child in transform.children) {
			UIPanel panel = child.GetComponent<UIPanel>();
			if (panel != null && child.name == panelName) {
				Dismiss();
				panel.BringIn();
				current = panel;
				return;
			}
		}
		Debug.Log("UIPanelManager " + name + ": no panel named " + panelName);
	}

	public void Dismiss() {
		if (current != null) {
			current.Dismiss();
		}
		current = null;
	}
}

public class UIActionBtn : MonoBehaviour {
	public bool controlIsEnabled = true;
}

public class UIButton : MonoBehaviour {
}

public class UIStateToggleBtn : MonoBehaviour {
	public int StateNum { get; private set; }

	public void SetToggleState(int state) {
		StateNum = state;
	}
}

public class UIScrollList : MonoBehaviour {
	// The i-th UIListItemContainer among the list's children.
	public UIListItemContainer GetItem(int index) {
		return transform.children[index].GetComponent<UIListItemContainer>();
	}
}

public class UIListItemContainer : MonoBehaviour {
	// The child SpriteText of that name.
	public SpriteText GetTextElement(string elementName) {
		Transform child = transform.children.Find(t => t.name == elementName);
		return child == null ? null : child.GetComponent<SpriteText>();
	}
}
