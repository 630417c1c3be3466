using Xunit;

public class WeaponTests : SceneTest
{
    [Fact]
    public void StartAddsTheInitialSecondaryAndShowsIt()
    {
        Frames(1);
        Assert.Same(scene.weapons, WeaponManager.SharedInstance);
        Assert.Equal(new[] { scene.pistol }, scene.weapons.secondaryWeapons);
        Assert.True(scene.weaponObjects[(int)SecondaryWeaponType.Pistol].activeSelf);
        Assert.Equal("PistolIcon", scene.ui.secondaryIcon.sprite.name);
        Assert.True(scene.ui.secondaryGlow.activeSelf);
    }

    [Fact]
    public void StartSetsUpOnlyTheInitialCategory()
    {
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
}
