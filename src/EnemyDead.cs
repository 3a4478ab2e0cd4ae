using UnityEngine;

//required by PlayerManager; nothing calls it
public class EnemyDead : MonoBehaviour {
}
