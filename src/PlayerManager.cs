/*
 * Caches the Indicator and PlayerController components on Awake, then in Start hands each non-null
 * cockpit camera from the Indicator to the scene's FlightView.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(Indicator))]
[RequireComponent(typeof(RadarSystem))]
[RequireComponent(typeof(EnemyDead))]
[RequireComponent(typeof(PlayerDead))]
public class PlayerManager : MonoBehaviour {

    [HideInInspector]
    public PlayerController PlayerControl;
    [HideInInspector]
    public Indicator Indicate;

    /// <summary>
    /// Done in Awake so the references exist before any Start runs.
    /// </summary>
    void Awake() {
        Indicate = GetComponent<Indicator>();
        PlayerControl = GetComponent<PlayerController>();
    }

	// Use this for initialization
    void Start() {
        FlightView view = (FlightView)FindObjectOfType(typeof(FlightView));
        if (Indicate.CockpitCamera.Length > 0) {
            for (int i = 0; i < Indicate.CockpitCamera.Length; i++) {
                if (Indicate.CockpitCamera[i] != null) {
                    // Null slots in the camera array are skipped rather than registered.
                    view.AddCamera(Indicate.CockpitCamera[i].gameObject);
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
