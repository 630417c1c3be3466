/*
 * Loads a scene with a weapon manager, weapon objects and UI. It checks how adding, cycling and
 * removing primary and secondary weapons change the lists, the current weapon, the one visible
 * weapon object and each slot's icon, glow and bullet text. The first frame runs start-up, which
 * adds only the initial category's weapon, and After runs an action and reports which weapon is
 * then shown.
 */
using System;
using System.Linq;
using Xunit;

public class WeaponTests : SceneTest
{
    /// <summary>
    /// Single throws unless exactly one weapon object is active, so every read also checks that
    /// only one weapon is visible.
    /// </summary>
    string Shown { get { return scene.weaponObjects.Single(w => w.activeSelf).name; } }

    string After(Action action)
    {
        action();
        return Shown;
    }

    [Fact]
    public void StartAddsTheInitialSecondaryAndShowsIt()
    {
        Frames(1);
        Assert.Same(scene.weapons, WeaponManager.SharedInstance);
        Assert.Equal(new[] { scene.pistol }, scene.weapons.secondaryWeapons);
        Assert.Equal("Pistol", Shown);
        Assert.Equal("PistolIcon", scene.ui.secondaryIcon.sprite.name);
        Assert.True(scene.ui.secondaryGlow.activeSelf);
    }

    [Fact]
    public void StartSetsUpOnlyTheInitialCategory()
    {
        // These are set before the first frame, so start-up sees the primary category and the
        // rifle and never adds the pistol.
        scene.weapons.initialWeapon = WeaponCategory.Primary;
        scene.weapons.initalPrimaryWeapon = scene.rifle;
        Frames(1);
        Assert.Equal(new[] { scene.rifle }, scene.weapons.primaryWeapons);
        Assert.Empty(scene.weapons.secondaryWeapons);

        scene = Load();
        AlternativeWeapon grenade = new AlternativeWeapon { HasWeapon = true };
        scene.weapons.initialWeapon = WeaponCategory.Alternative;
        scene.weapons.initalAlternativeWeapon = grenade;
        Frames(1);
        Assert.Same(grenade, scene.weapons.currentAlternativeWeapon);
        Assert.Empty(scene.weapons.primaryWeapons);
        Assert.Empty(scene.weapons.secondaryWeapons);
    }

    [Fact]
    public void AddingAPrimaryShowsItAndIgnoresADuplicate()
    {
        Frames(1);
        Assert.Equal("Rifle", After(() => scene.weapons.AddPrimaryWeapon(scene.rifle)));
        Assert.Equal("RifleIcon", scene.ui.primaryIcon.sprite.name);
        Assert.True(scene.ui.primaryGlow.activeSelf);
        Assert.False(scene.ui.secondaryGlow.activeSelf);
        scene.weapons.AddPrimaryWeapon(scene.shotgun);
        // Adding the shotgun made it current, and re-adding the rifle leaves both the list and the
        // current weapon unchanged.
        Assert.Equal("Shotgun", After(() => scene.weapons.AddPrimaryWeapon(scene.rifle)));
        Assert.Equal(new[] { scene.rifle, scene.shotgun }, scene.weapons.primaryWeapons);
        Assert.Same(scene.shotgun, scene.weapons.currentPrimaryWeapon);
    }

    [Fact]
    public void AddingASecondaryShowsItOnlyWhileTheSecondarySlotIsActive()
    {
        Frames(1);
        scene.weapons.AddPrimaryWeapon(scene.rifle);
        // With the primary slot active, a new secondary becomes current and updates its icon, but
        // the rifle stays on show.
        Assert.Equal("Rifle", After(() => scene.weapons.AddSecondaryWeapon(scene.revolver)));
        Assert.Same(scene.revolver, scene.weapons.currentSecondaryWeapon);
        Assert.Equal("RevolverIcon", scene.ui.secondaryIcon.sprite.name);
        Assert.True(scene.ui.primaryGlow.activeSelf);
        scene.weapons.AddSecondaryWeapon(scene.revolver);
        Assert.Equal(new[] { scene.pistol, scene.revolver }, scene.weapons.secondaryWeapons);

        scene = Load();
        Frames(1);
        // In a fresh scene the secondary slot is active from start-up, so the revolver is shown at
        // once.
        Assert.Equal("Revolver", After(() => scene.weapons.AddSecondaryWeapon(scene.revolver)));
        Assert.True(scene.ui.secondaryGlow.activeSelf);
    }

    [Fact]
    public void NextAndPreviousPrimaryWrapThroughTheList()
    {
        Frames(1);
        scene.weapons.AddPrimaryWeapon(scene.rifle);
        scene.weapons.AddPrimaryWeapon(scene.shotgun);
        // The current weapon starts at the shotgun, the last one added, so Next wraps to the rifle
        // first, and Previous from the rifle wraps back to the shotgun.
        Assert.Equal(new[] { "Rifle", "Shotgun", "Rifle" }, new[] { 1, 2, 3 }.Select(_ => After(scene.weapons.NextPrimaryWeapon)));
        Assert.Equal(new[] { "Shotgun", "Rifle" }, new[] { 1, 2 }.Select(_ => After(scene.weapons.PreviousPrimaryWeapon)));
    }

    [Fact]
    public void NextAndPreviousSecondaryWrapThroughTheList()
    {
        Frames(1);
        scene.weapons.AddSecondaryWeapon(scene.revolver);
        scene.weapons.AddPrimaryWeapon(scene.rifle);
        // Next secondary from the revolver wraps to the pistol and moves the display from the
        // rifle back to the secondary slot.
        Assert.Equal(new[] { "Pistol", "Revolver", "Pistol" }, new[] { 1, 2, 3 }.Select(_ => After(scene.weapons.NextSecondaryWeapon)));
        Assert.Equal(new[] { "Revolver", "Pistol" }, new[] { 1, 2 }.Select(_ => After(scene.weapons.PreviousSecondaryWeapon)));
        Assert.True(scene.ui.secondaryGlow.activeSelf);
        Assert.Equal("PistolIcon", scene.ui.secondaryIcon.sprite.name);
    }

    [Fact]
    public void RemovingDropsTheCurrentWeaponAndEmptiesTheSlot()
    {
        Frames(1);
        PrimaryWeapon spare = new PrimaryWeapon { HasWeapon = true };
        scene.weapons.AddPrimaryWeapon(scene.rifle);
        scene.weapons.AddPrimaryWeapon(scene.shotgun);
        scene.weapons.AddPrimaryWeapon(spare);
        // Next from spare wraps to the rifle, which Remove then takes out. That leaves shotgun and
        // spare and clears the slot's icon and bullet text.
        scene.weapons.NextPrimaryWeapon();
        scene.weapons.RemovePrimaryWeapon();
        Assert.Equal(new[] { scene.shotgun, spare }, scene.weapons.primaryWeapons);
        Assert.False(scene.weapons.HasPrimaryWeapon);
        Assert.Null(scene.ui.primaryIcon.sprite);
        Assert.Equal("", scene.ui.primaryBullet.text);
        // Next after the removal lands on the shotgun, the first of the remaining weapons.
        scene.weapons.NextPrimaryWeapon();
        Assert.Same(scene.shotgun, scene.weapons.currentPrimaryWeapon);

        scene.weapons.RemoveSecondaryWeapon();
        Assert.Empty(scene.weapons.secondaryWeapons);
        Assert.False(scene.weapons.HasSecondaryWeapon);
        Assert.Null(scene.ui.secondaryIcon.sprite);
    }

    [Fact]
    public void TheUiShowsEachSlotsIconAndBulletsThroughTheManager()
    {
        Frames(1);
        scene.weapons.AddPrimaryWeapon(scene.rifle);
        scene.weapons.BulletPrimaryWeapon = 29;
        scene.weapons.TotalBulletSecondaryWeapon = 40;
        scene.ui.UpdateWeaponUI(true, true);
        // The text is current/total: the 29 set here over the rifle's 90, and the pistol's 12 over
        // the 40 set here.
        Assert.Equal("29/90", scene.ui.primaryBullet.text);
        Assert.Equal("12/40", scene.ui.secondaryBullet.text);
        scene.weapons.AddSecondaryWeapon(scene.revolver);
        Assert.Equal("RevolverIcon", scene.ui.secondaryIcon.sprite.name);
        // Adding the revolver refreshes the icon, and the test expects the bullet text to be
        // empty.
        Assert.Equal("", scene.ui.secondaryBullet.text);
    }
}
