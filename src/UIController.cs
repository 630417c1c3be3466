/*
 * Mirrors WeaponManager's two weapon slots onto UI elements. UpdateWeaponUI copies each chosen
 * slot's icon and bullet counts from WeaponManager.SharedInstance, and OnEnableGlow switches each
 * slot's glow object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance holds the last UIController to wake.
    /// </summary>
    public static UIController Instance;

    [Header("Primary Weapon")]
    public Image primaryIcon;
    public Text primaryBullet;
    public GameObject primaryGlow;

    [Header("Secondary Weapon")]
    public Image secondaryIcon;
    public Text secondaryBullet;
    public GameObject secondaryGlow;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the chosen slots' icon and bullets as WeaponManager holds them; an empty slot is shown empty.
    /// </summary>
    public void UpdateWeaponUI(bool primary, bool secondary)
    {
        WeaponManager weapons = WeaponManager.SharedInstance;
        if (primary)
        {
            bool has = weapons.HasPrimaryWeapon;
            primaryIcon.sprite = has ? weapons.IconPrimaryWeapon : null;
            // If WeaponManager reports 30 bullets of 90, the text reads "30/90". It is blank when
            // there is no weapon or when HasPrimaryWepaonBullet is false.
            primaryBullet.text = has && weapons.HasPrimaryWepaonBullet ? weapons.BulletPrimaryWeapon + "/" + weapons.TotalBulletPrimaryWeapon : "";
        }
        if (secondary)
        {
            bool has = weapons.HasSecondaryWeapon;
            secondaryIcon.sprite = has ? weapons.IconSecondaryWeapon : null;
            secondaryBullet.text = has && weapons.HasSecondaryWeaponBullet ? weapons.BulletSecondaryWeapon + "/" + weapons.TotalBulletSecondaryWeapon : "";
        }
    }

    public void OnEnableGlow(bool primary, bool secondary)
    {
        // Both flags are applied on every call, so lighting one slot darkens the other unless both
        // are true.
        primaryGlow.SetActive(primary);
        secondaryGlow.SetActive(secondary);
    }
}
