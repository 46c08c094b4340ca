/*
 * Passes a button press to the shared scene manager's costume sprite switch.
 */
using UnityEngine;

public class ClosetButton : MonoBehaviour {

	public void CostumeSpriteChangeSwitch () {
		CharacterInventorySceneManager.instance.CostumeSpriteChangeSwitch ();
	}
}
