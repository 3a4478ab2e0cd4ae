using UnityEngine;

public class DamageManager : MonoBehaviour {

    //hit points, 0 to 100
    public int HP = 100;
}
