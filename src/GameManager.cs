using UnityEngine;

public class GameManager : MonoBehaviour {

    //score and kill count that the HUD shows
    public int Score;
    public int Killed;
}
