using System.Collections.Generic;
using UnityEngine;

public class FlightView : MonoBehaviour {

    //cameras handed in, in order
    public List<GameObject> Cameras = new List<GameObject>();

    public void AddCamera(GameObject cam) {
        Cameras.Add(cam);
    }
}
