/*
 * Waits each frame for loading state 2, then applies the player's chosen workshop, toolbox and
 * vulcanization types, sets state 3 and deactivates its own GameObject.
 */
using UnityEngine;

public class Loading: MonoBehaviour {
	// Update is called once per frame
	void Update() {
		if(Gui.mLoadingState == 2) {
            Player.SetWorkshopType(Player.mWorkshopSet);
            Player.SetToolboxType(Player.mToolboxSet);
            Player.SetVulcanizationType(Player.mVulcanizationSet);
            Gui.mLoadingState = 3;
            gameObject.SetActive(false);
        }
	}
}
