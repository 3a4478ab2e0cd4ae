using UnityEngine;

public class Indicator : MonoBehaviour {

    //cockpit cameras, handed to the FlightView by PlayerManager; empty slots allowed
    public Camera[] CockpitCamera = new Camera[0];
}
