using UnityEngine;

//required by PlayerManager; nothing calls it
public class RadarSystem : MonoBehaviour {
}
