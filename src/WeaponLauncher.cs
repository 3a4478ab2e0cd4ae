using UnityEngine;

public class WeaponLauncher : MonoBehaviour {

    public int Ammo;
    //part of the reload still to go, 0 when none runs
    public float ReloadingProcess;
    public bool InfinityAmmo;
}
