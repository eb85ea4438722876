/*
 * Dismisses the attached popup panel manager when Close is called.
 */
using UnityEngine;

public class ClosePopupScript : MonoBehaviour
{
	public UIPanelManager popupPanel;
	
	
	public void Close()
	{
		popupPanel.Dismiss();
	}
}
