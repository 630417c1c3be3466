using System.Collections.Generic;
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can reach this component through the class; if several
    /// instances exist, the last one whose Awake runs is kept.
    /// </summary>
    public static WeaponManager SharedInstance;
    [Header("\t Weapons Setup")]

    public PrimaryWeapon currentPrimaryWeapon;
    public SecondaryWeapon currentSecondaryWeapon;
    public AlternativeWeapon currentAlternativeWeapon;

    public List<PrimaryWeapon> primaryWeapons;
    public List<SecondaryWeapon> secondaryWeapons;

    public weaponselector weaponSelector;

    /// <summary>
    /// Read once in Start by SetupWeapon to choose which of the three inital fields below gets
    /// equipped.
    /// </summary>
    [HideInInspector] public WeaponCategory initialWeapon;
    [HideInInspector] public PrimaryWeapon initalPrimaryWeapon;
    [HideInInspector] public SecondaryWeapon initalSecondaryWeapon;
    [HideInInspector] public AlternativeWeapon initalAlternativeWeapon;

    /// <summary>
    /// Changed only by OnSelectPrimaryWeapon and OnSelectSecondaryWeapon, and checked by
    /// AddSecondaryWeapon to decide whether a newly added secondary weapon is also selected.
    /// </summary>
    private WeaponCategory currentCategory = WeaponCategory.Secondary;

    /// <summary>
    /// A value of -1 means no list position is chosen yet: NextPrimaryWeapon then moves to 0, while
    /// PreviousPrimaryWeapon (since -1 is not above 0) jumps to the last entry, e.g. 2 when the
    /// list holds 3 weapons.
    /// </summary>
    private int currentPrimaryIndex = -1;
    private int currentSecondaryIndex = -1;

    #region WeaponSystem
    // Add Primary Weapon
    public void AddPrimaryWeapon(PrimaryWeapon _primaryWeapon)
    {
        // PrimaryWeapon does not override Equals here, so Contains compares references and a
        // second object with the same data still counts as new.
        if (primaryWeapons.Contains(_primaryWeapon))
        {
            return;
        }


        primaryWeapons.Add(_primaryWeapon);
        // The added weapon becomes current at once, and OnSetupPrimaryWeapon also selects it, so
        // adding a primary weapon always switches to it.
        currentPrimaryWeapon = _primaryWeapon;
        OnSetupPrimaryWeapon(currentPrimaryWeapon);
    }

    // Remove Primary Weapon
    public void RemovePrimaryWeapon()
    {
        // If the current weapon is null or not in the list, List.Remove returns false and the list
        // is unchanged, but the current weapon and index are still cleared and the UI refreshed.
        primaryWeapons.Remove(currentPrimaryWeapon);
        currentPrimaryWeapon = null;
        currentPrimaryIndex = -1;
        UIController.Instance.UpdateWeaponUI(true, false);
    }

    // Add Secondary Weapon
    public void AddSecondaryWeapon(SecondaryWeapon _secondaryWeapon)
    {
        if (secondaryWeapons.Contains(_secondaryWeapon))
        {
            return;
        }

        secondaryWeapons.Add(_secondaryWeapon);
        currentSecondaryWeapon = _secondaryWeapon;
        OnSetupSecondaryWeapon(currentSecondaryWeapon);

        // Unlike primary weapons, a new secondary weapon is only selected while the secondary
        // category is active; otherwise it is just stored as current.
        if (currentCategory == WeaponCategory.Secondary)
        {
            OnSelectSecondaryWeapon();
        }
    }

    // Remove SecondaryWeapon
    public void RemoveSecondaryWeapon()
    {
        secondaryWeapons.Remove(currentSecondaryWeapon);
        currentSecondaryWeapon = null;
        currentSecondaryIndex = -1;
        UIController.Instance.UpdateWeaponUI(false, true);
    }

    public void NextPrimaryWeapon()
    {
        if (primaryWeapons.Count <= 0)
        {
            return;
        }

        // The index wraps around the list: with 3 weapons, index 2 goes back to 0.
        if (currentPrimaryIndex < primaryWeapons.Count - 1)
        {
            currentPrimaryIndex++;
        }
        else
        {
            currentPrimaryIndex = 0;
        }

        OnSetupPrimaryWeapon(primaryWeapons[currentPrimaryIndex]);
    }

    public void PreviousPrimaryWeapon()
    {
        if (primaryWeapons.Count <= 0)
        {
            return;
        }

        // Going back from 0 or from -1 wraps to the last entry.
        if (currentPrimaryIndex > 0)
        {
            currentPrimaryIndex--;
        }
        else
        {
            currentPrimaryIndex = primaryWeapons.Count - 1;
        }

        OnSetupPrimaryWeapon(primaryWeapons[currentPrimaryIndex]);
    }

    public void NextSecondaryWeapon()
    {
        if (secondaryWeapons.Count <= 0)
        {
            return;
        }

        if (currentSecondaryIndex < secondaryWeapons.Count - 1)
        {
            currentSecondaryIndex++;
        }
        else
        {
            currentSecondaryIndex = 0;
        }

        // OnSetupSecondaryWeapon only stores the weapon and refreshes the UI, so the selection
        // call after it is needed to actually switch to it.
        OnSetupSecondaryWeapon(secondaryWeapons[currentSecondaryIndex]);
        OnSelectSecondaryWeapon();
    }

    public void PreviousSecondaryWeapon()
    {
        if (secondaryWeapons.Count <= 0)
        {
            return;
        }

        if (currentSecondaryIndex > 0)
        {
            currentSecondaryIndex--;
        }
        else
        {
            currentSecondaryIndex = secondaryWeapons.Count - 1;
        }

        OnSetupSecondaryWeapon(secondaryWeapons[currentSecondaryIndex]);
        OnSelectSecondaryWeapon();
    }
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        // Awake runs before any Start, so SharedInstance is set before SetupWeapon adds the first
        // weapon.
        SharedInstance = this;
    }

    void Start()
    {
        SetupWeapon();
    }
    #endregion

    void SetupWeapon()
    {
        switch (initialWeapon)
        {
            case WeaponCategory.Primary:
                AddPrimaryWeapon(initalPrimaryWeapon);
                break;
            case WeaponCategory.Secondary:
                AddSecondaryWeapon(initalSecondaryWeapon);
                break;
            case WeaponCategory.Alternative:
                // The alternative weapon is not kept in any list and triggers no UI update or
                // selection; it is only stored as current.
                OnSetupAlternativeWeapon(initalAlternativeWeapon);
                break;
        }
    }

    #region Properties
    public bool HasPrimaryWeapon
    {
        // Requires both a current weapon object and its HasWeapon flag, so a slot holding an entry
        // with HasWeapon false still reports false.
        get { return currentPrimaryWeapon != null && currentPrimaryWeapon.HasWeapon; }
    }

    public bool HasSecondaryWeapon
    {
        get { return currentSecondaryWeapon != null && currentSecondaryWeapon.HasWeapon; }
    }

    public bool HasAlternativeWeapon
    {
        get { return currentAlternativeWeapon != null && currentAlternativeWeapon.HasWeapon; }
    }

    public bool HasPrimaryWepaonBullet
    {
        // These accessors read the current weapon without a null check, so callers need
        // HasPrimaryWeapon or HasSecondaryWeapon to be true first.
        get { return currentPrimaryWeapon.HasBullet; }
    }

    public bool HasSecondaryWeaponBullet
    {
        get { return currentSecondaryWeapon.HasBullet; }
    }

    public Sprite IconPrimaryWeapon
    {
        get { return currentPrimaryWeapon.Icon; }
    }

    public Sprite IconSecondaryWeapon
    {
        get { return currentSecondaryWeapon.Icon; }
    }

    public int BulletPrimaryWeapon
    {
        get { return currentPrimaryWeapon.Bullet; }
        // The setter writes into the weapon object itself, and that same object is the one held in
        // the list, so the change is also seen there.
        set { currentPrimaryWeapon.Bullet = value; }
    }

    public int TotalBulletPrimaryWeapon
    {
        get { return currentPrimaryWeapon.TotalBullet; }
        set { currentPrimaryWeapon.TotalBullet = value; }
    }

    public int BulletSecondaryWeapon
    {
        get { return currentSecondaryWeapon.Bullet; }
        set { currentSecondaryWeapon.Bullet = value; }
    }

    public int TotalBulletSecondaryWeapon
    {
        get { return currentSecondaryWeapon.TotalBullet; }
        set { currentSecondaryWeapon.TotalBullet = value; }
    }
    #endregion

    #region  Public Function
    public void OnSetupPrimaryWeapon(PrimaryWeapon primaryWeapon)
    {
        currentPrimaryWeapon = primaryWeapon;
        // The UI is refreshed for the primary slot before selection, and selection then moves the
        // glow to the primary slot.
        UIController.Instance.UpdateWeaponUI(true, false);
        OnSelectPrimaryWeapon();
    }

    public void OnSetupSecondaryWeapon(SecondaryWeapon _secondaryWeapon)
    {
        currentSecondaryWeapon = _secondaryWeapon;
        UIController.Instance.UpdateWeaponUI(false, true);
    }

    public void OnSetupAlternativeWeapon(AlternativeWeapon alternativeWeapon)
    {
        currentAlternativeWeapon = alternativeWeapon;
    }

    public void OnSelectPrimaryWeapon()
    {
        // The weapon type enum is cast to int to pick the weapon in the selector; the coroutine is
        // started on this component, so it stops if this object is disabled or destroyed.
        StartCoroutine(weaponSelector.selectWeapon((int)currentPrimaryWeapon.WeaponType));
        currentCategory = WeaponCategory.Primary;
        UIController.Instance.OnEnableGlow(true, false);
    }

    public void OnSelectSecondaryWeapon()
    {
        StartCoroutine(weaponSelector.selectWeapon((int)currentSecondaryWeapon.WeaponType));
        currentCategory = WeaponCategory.Secondary;
        UIController.Instance.OnEnableGlow(false, true);
    }
    #endregion
}

/// <summary>
/// Serializable lets Unity show these fields in the inspector and save them inside the manager's
/// lists and fields.
/// </summary>
[System.Serializable]
public class PrimaryWeapon
{
    public string Name;
    public bool HasWeapon;
    public PrimaryWeaponType WeaponType;
    public Sprite Icon;

    public bool HasBullet;
    /// <summary>
    /// Bullet and TotalBullet are only read and written through the manager's properties; no limits
    /// between them are enforced here.
    /// </summary>
    public int Bullet;
    public int TotalBullet;
}

[System.Serializable]
public class SecondaryWeapon
{
    public string Name;
    public bool HasWeapon;
    public SecondaryWeaponType WeaponType;
    public Sprite Icon;

    public bool HasBullet;
    public int Bullet;
    public int TotalBullet;
}

[System.Serializable]
public class AlternativeWeapon
{
    public string Name;
    public bool HasWeapon;
    public AlternativeWeaponType WeaponType;
    public Sprite Icon;
}
