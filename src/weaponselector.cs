using System.Collections;
using UnityEngine;

public class weaponselector : MonoBehaviour
{
    /// <summary>
    /// Weapon objects in the order of the weapon type values.
    /// </summary>
    public GameObject[] weapons;

    public IEnumerator selectWeapon(int index)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(i == index);
        }
        yield break;
    }
}
