/*
 * Builds the scene in the constructor. It creates the player and the ape, attaches the components
 * the FSM uses, and fills the FSM and explosion setting objects with waypoints, colliders and
 * effect objects. It then hands these to the EnemyFSM through private fields by name, and last
 * wires the UI canvas and the weapon manager with its selector. The readonly fields keep
 * references to the very objects in use, so Program reads and drives the live scene through them.
 * Point, Limb and Prefab make bare objects for the settings.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The one scene of the example and the tests, built in code and set as a scene file would set it:
/// a player, an ape patrolling three waypoints with an attack state that damages, and the weapons
/// with their selector and UI.
/// </summary>
public class Scene
{
    public readonly GameObject player = new GameObject("Player") { tag = "Player", layer = 8 };
    public readonly GameObject enemy = new GameObject("Ape") { tag = "Enemy", layer = 9 };
    public readonly playercontroller playerController;
    public readonly EnemyFSM fsm;
    public readonly EnemyFSM.FSMSetting settings = new EnemyFSM.FSMSetting
    {
        switchPointDistance = 0.5f, stopDistance = 1.5f, exitAttack = 3, carStopDistance = 2, carExitAttack = 4,
        humanStopDistance = 1.5f, humanExitAttack = 3, idleSpeed = 0, patrolSpeed = 1.5f, IsChangeRadius = true, intelligenceRadius = 5, totalHealth = 100,
    };
    /// <summary>
    /// The mask 1 &lt;&lt; 8 = 256 selects only layer 8, the player's. OverlapSphere tests mask
    /// &amp; (1 &lt;&lt; layer), which is 0 for the ape's layer 9.
    /// </summary>
    public readonly EnemyFSM.ExplosionSetting explosion = new EnemyFSM.ExplosionSetting { jumpAttackRange = 4, jumpExplosionPower = 10, jumpAttackLayer = 1 << 8 };
    public readonly AttackSMB attack = new AttackSMB
    {
        isGiveDamage = true, damageAmt = 10, attackStartTime = 0.3f, attackEndTime = 0.6f,
        SFX = new[] { new AudioClip { name = "PunchSound" }, new AudioClip { name = "GruntSound" } },
    };
    public readonly WeaponManager weapons;
    public readonly UIController ui;
    /// <summary>
    /// Indices 0 to 3 line up with Rifle 0, Shotgun 1, Pistol 2 and Revolver 3, the order
    /// weaponselector's list is documented to follow.
    /// </summary>
    public readonly GameObject[] weaponObjects = { new GameObject("Rifle"), new GameObject("Shotgun"), new GameObject("Pistol"), new GameObject("Revolver") };
    public readonly PrimaryWeapon rifle = new PrimaryWeapon { Name = "Rifle", HasWeapon = true, WeaponType = PrimaryWeaponType.Rifle, Icon = new Sprite { name = "RifleIcon" }, HasBullet = true, Bullet = 30, TotalBullet = 90 };
    public readonly PrimaryWeapon shotgun = new PrimaryWeapon { Name = "Shotgun", HasWeapon = true, WeaponType = PrimaryWeaponType.Shotgun, Icon = new Sprite { name = "ShotgunIcon" }, HasBullet = true, Bullet = 8, TotalBullet = 24 };
    public readonly SecondaryWeapon pistol = new SecondaryWeapon { Name = "Pistol", HasWeapon = true, WeaponType = SecondaryWeaponType.Pistol, Icon = new Sprite { name = "PistolIcon" }, HasBullet = true, Bullet = 12, TotalBullet = 48 };
    /// <summary>
    /// Unlike the other three weapons, HasBullet stays false and Bullet stays 0.
    /// </summary>
    public readonly SecondaryWeapon revolver = new SecondaryWeapon { Name = "Revolver", HasWeapon = true, WeaponType = SecondaryWeaponType.Revolver, Icon = new Sprite { name = "RevolverIcon" } };

    public Scene(EnemyType enemyType = EnemyType.SimpleApe, State state = State.PATROL)
    {
        // (4, 0, 12) is about 4.47 from Waypoint 3 at (6, 0, 8) and about 12.65 from the origin,
        // where the ape's transform starts.
        player.transform.position = new Vector3(4, 0, 12);
        // This sphere is not a trigger, so it senses nothing itself, but the ape's trigger and
        // Physics.OverlapSphere can find it.
        player.AddComponent<SphereCollider>();
        playerController = player.AddComponent<playercontroller>();

        enemy.AddComponent<Animator>();
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<AudioSource>();
        // This is the scene's only trigger. Sense reports colliders whose position comes within
        // its radius (0.5 unless changed) as OnTriggerEnter on the ape.
        settings.sphereCollider = enemy.AddComponent<SphereCollider>();
        settings.sphereCollider.isTrigger = true;
        settings.wayPoints = new[] { Point("Waypoint 1", 0, 0), Point("Waypoint 2", 6, 0), Point("Waypoint 3", 6, 8) };
        settings.batWeapon = new GameObject("Bat");
        // Limb colliders sit at the origin, so the ape's trigger also enters them while the ape is
        // still there. Their layer 0 keeps them out of the jump-attack mask.
        settings.rightHand = Limb("RightHand");
        settings.leftHand = Limb("LeftHand");
        settings.rightFoot = Limb("RightFoot");
        settings.leftFoot = Limb("LeftFoot");
        settings.batCollider = Limb("BatCollider");
        // Effect objects are inactive, so the frame loop, physics and FindObjectOfType skip them.
        // Instantiate gives clones that start active.
        settings.punchEffect = Prefab("PunchHitEffect");
        explosion.floorCrackEffect = Prefab("FloorCrack");
        explosion.jumpEffect = Prefab("JumpDust");
        explosion.punchEffect = Prefab("PunchBlast");
        explosion.flexingPunchTrans = Point("FlexingPunchPoint", 0, 1);
        // AddComponent already runs the FSM's Awake and OnEnable here, before the state and
        // setting fields below are assigned. Start waits for the first Engine.RunFrame, by which
        // time those fields are in place.
        fsm = enemy.AddComponent<EnemyFSM>();
        fsm.state = state;
        // Fields are found by name. A renamed field makes GetField return null, and SetValue then
        // throws a NullReferenceException.
        Engine.SetField(fsm, "enemyType", enemyType);
        Engine.SetField(fsm, "fsmSettings", settings);
        Engine.SetField(fsm, "explosionSettings", explosion);

        GameObject canvas = new GameObject("Canvas");
        // Awake runs inside AddComponent and sets UIController.Instance before any UI field is
        // assigned.
        ui = canvas.AddComponent<UIController>();
        ui.primaryIcon = canvas.AddComponent<Image>();
        ui.primaryBullet = canvas.AddComponent<Text>();
        ui.primaryGlow = new GameObject("PrimaryGlow");
        ui.secondaryIcon = canvas.AddComponent<Image>();
        ui.secondaryBullet = canvas.AddComponent<Text>();
        ui.secondaryGlow = new GameObject("SecondaryGlow");
        // The manager's Awake runs before its selector and initial weapon are assigned. Its Start
        // runs only on the first frame.
        weapons = new GameObject("Weapons").AddComponent<WeaponManager>();
        weapons.weaponSelector = weapons.gameObject.AddComponent<weaponselector>();
        weapons.weaponSelector.weapons = weaponObjects;
        weapons.initialWeapon = WeaponCategory.Secondary;
        weapons.initalSecondaryWeapon = pistol;
    }

    static Transform Point(string name, float x, float z)
    {
        GameObject point = new GameObject(name);
        point.transform.position = new Vector3(x, 0, z);
        return point.transform;
    }

    static Collider Limb(string name)
    {
        return new GameObject(name).AddComponent<SphereCollider>();
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }
}
