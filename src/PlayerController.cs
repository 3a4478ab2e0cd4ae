using UnityEngine;

public class PlayerController : MonoBehaviour {

    //the player takes input only while Active; GameUI sets it
    public bool Active;
}
