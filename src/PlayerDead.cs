using UnityEngine;

public class PlayerDead : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Once HP is gone, the HUD shows its game over screen (Mode 1).
        if (GetComponent<DamageManager>().HP <= 0) {
            GameUI ui = (GameUI)FindObjectOfType(typeof(GameUI));
            ui.Mode = GameUI.ZONE_PAUSE;
        }
	}
}
