public enum State
{
    IDLE, PATROL, CHASE, CarChase, HumanChase, ATTACK, CarAttack, HumanAttack, JUMPATTACK, ForceAttack, Die, None
}

public enum EnemyType
{
    SimpleApe, BatApe, SpecialApe, Monster, BatMonster, Robot
}

public enum WeaponCategory
{
    Primary, Secondary, Alternative
}

/// <summary>
/// Primary and secondary values both index the one weaponselector list, so they must not collide.
/// </summary>
public enum PrimaryWeaponType
{
    Rifle, Shotgun
}

public enum SecondaryWeaponType
{
    Pistol = 2, Revolver
}

public enum AlternativeWeaponType
{
    Grenade
}
