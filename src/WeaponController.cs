using UnityEngine;

public class WeaponController : MonoBehaviour {

    public WeaponLauncher[] WeaponLists;
    //index of the weapon in use in WeaponLists
    public int CurrentWeapon;
}
