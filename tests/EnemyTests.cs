/*
 * Loads a scene with a chosen enemy type and starting state, advances the engine frame by frame,
 * and checks each behaviour through the FSM's state, its NavMeshAgent and its Animator parameters
 * and layer weights. The player is moved with Place, so it either walks into the detection sphere
 * or is handed over directly by SendMessage. Timed behaviours are checked on the last 0.1 s frame
 * where something still holds and on the frame after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : SceneTest
{
    Animator Anim { get { return scene.enemy.GetComponent<Animator>(); } }
    NavMeshAgent Agent { get { return scene.enemy.GetComponent<NavMeshAgent>(); } }

    static void Place(GameObject obj, float x, float z)
    {
        obj.transform.position = new Vector3(x, 0, z);
    }

    // The player becomes the target through OnPlayerChanged; the detection sphere is turned off.
    void SetTarget(float x, float z)
    {
        scene.settings.sphereCollider.enabled = false;
        Place(scene.player, x, z);
        scene.enemy.SendMessage("OnPlayerChanged", scene.player.transform);
    }

    static GameObject Spawned(string name)
    {
        // Single throws unless exactly one object has the name, so each lookup also checks that
        // the effect was spawned once.
        return Engine.objects.Single(o => o.name == name);
    }

    [Theory]
    [InlineData(EnemyType.BatApe, true)]
    [InlineData(EnemyType.BatMonster, true)]
    [InlineData(EnemyType.SimpleApe, false)]
    public void StartShowsTheBatOnlyForBatTypesAndRunsTheFsm(EnemyType enemyType, bool batShown)
    {
        // One frame after loading runs the start-up, and an IDLE start leaves the agent stopped.
        scene = Load(enemyType, State.IDLE);
        Frames(1);
        Assert.Equal(batShown, scene.settings.batWeapon.activeSelf);
        Assert.Equal(5, scene.settings.sphereCollider.radius);
        Assert.InRange(scene.settings.randAttack, 1, 2);
        Assert.True(scene.fsm.alive);
        Assert.True(Agent.isStopped);
    }

    [Fact]
    public void IdleStopsTheAgent()
    {
        Frames(1);
        scene.fsm.OnSetupState(State.IDLE);
        Frames(1);
        Assert.True(Agent.isStopped);
        Assert.Equal(0, Agent.speed);
        Assert.Equal(0, Anim.GetFloat("BehaviorType"));
    }

    [Fact]
    public void PatrolWalksTheWaypointsInTurnAndWraps()
    {
        // The player stays far outside the radius-5 sphere, so a chase does not interrupt the
        // patrol.
        Place(scene.player, 50, 50);
        // Layers 1 to 3 start at weight 1 so that the later check that patrol sets them back to 0
        // can fail.
        for (int layer = 1; layer <= 3; layer++)
        {
            Anim.SetLayerWeight(layer, 1);
        }
        Frames(1);
        List<Vector3> destinations = new List<Vector3>();
        // Records each change of destination, up to four, within at most 300 frames. Equals
        // compares the vectors exactly, so a repeated target is recorded once.
        for (int i = 0; i < 300 && destinations.Count < 4; i++)
        {
            Frames(1);
            if (destinations.Count == 0 || !destinations.Last().Equals(Agent.destination))
            {
                destinations.Add(Agent.destination);
            }
        }
        Vector3[] points = scene.settings.wayPoints.Select(p => p.position).ToArray();
        // Patrol heads for waypoint 1 first, then 2, wraps to 0 and comes back to 1.
        Assert.Equal(new[] { points[1], points[2], points[0], points[1] }, destinations);
        Assert.Equal(1.5f, Agent.speed);
        Assert.Equal(1, Anim.GetFloat("BehaviorType"));
        Assert.All(new[] { 1, 2, 3 }, layer => Assert.Equal(0, Anim.GetLayerWeight(layer)));
    }

    [Fact]
    public void PlayerEnteringTheSphereBecomesTheTargetUnlessDead()
    {
        Frames(1);
        // Four units along z puts the player inside the sphere, which makes it the target and
        // starts the chase.
        Place(scene.player, 0, 4);
        Frames(1);
        Assert.Same(scene.player, scene.fsm.target);
        Assert.Equal(State.CHASE, scene.fsm.state);

        scene = Load();
        Frames(1);
        // A hit of 100 takes all of the health and kills the enemy, so the later entry into the
        // sphere is ignored.
        scene.fsm.GetHit(100);
        Frames(1);
        Place(scene.player, 0, 4);
        Frames(1);
        Assert.Null(scene.fsm.target);
        Assert.Equal(State.Die, scene.fsm.state);
    }

    [Fact]
    public void ChasesAttacksWithinStopDistanceAndFallsBackByDistance()
    {
        // At three units away the enemy chases at speed 2. Once within its stop distance it
        // switches to attack, stops the agent and turns toward the player.
        Place(scene.player, 3, 0);
        Frames(2);
        Assert.Equal(State.CHASE, scene.fsm.state);
        Assert.Equal(2, Agent.speed);
        Frames(10);
        Assert.Equal(State.ATTACK, scene.fsm.state);
        Assert.True(Agent.isStopped);
        Assert.NotEqual(Quaternion.identity, scene.enemy.transform.rotation);
        Assert.Equal(scene.settings.randAttack, Anim.GetInteger("HumanAttackType"));
        Assert.Equal(1, Anim.GetLayerWeight(3));
        Assert.True(Anim.applyRootMotion);

        // Within exitAttack it keeps attacking; beyond it chases again with the attack cleared.
        Place(scene.player, scene.enemy.transform.position.x + 2.5f, 0);
        Frames(2);
        Assert.Equal(State.ATTACK, scene.fsm.state);
        Place(scene.player, scene.enemy.transform.position.x + 4, 0);
        Frames(1);
        Assert.Equal(State.CHASE, scene.fsm.state);
        Assert.Equal(0, Anim.GetInteger("HumanAttackType"));
        Assert.False(Anim.applyRootMotion);
        // At 30 units the player is out of reach and the FSM falls back to patrol.
        Place(scene.player, 30, 0);
        Frames(1);
        Assert.Equal(State.PATROL, scene.fsm.state);
    }

    [Fact]
    public void BatTypesSwingTheBatAndRobotsOnlySayTheyAreInProcess()
    {
        scene = Load(EnemyType.BatMonster, State.ATTACK);
        // For the bat type, attack uses the melee flag and layer 1 and leaves HumanAttackType at
        // 0.
        SetTarget(1, 0);
        Frames(1);
        Assert.True(Anim.GetBool("IsMelee"));
        Assert.Equal(1, Anim.GetLayerWeight(1));
        Assert.Equal(0, Anim.GetInteger("HumanAttackType"));

        scene = Load(EnemyType.Robot, State.ATTACK);
        SetTarget(1, 0);
        // A Robot in attack only prints a message and sets no melee flag.
        Assert.Contains("in processs...", Console(() => Frames(1)));
        Assert.False(Anim.GetBool("IsMelee"));
    }

    [Theory]
    [InlineData(State.CarChase, State.CarAttack, "VehicleAttackType", 3.5f)]
    [InlineData(State.HumanChase, State.HumanAttack, "HumanAttackType", 3f)]
    public void CarAndHumanChasesAttackAndFallBackToTheirOwnChase(State chase, State attack, string parameter, float speed)
    {
        // A Monster starting in a car or human chase moves at that chase's own speed and attacks
        // through its own animator parameter. At 12 units it returns to the chase it came from
        // rather than to CHASE.
        scene = Load(EnemyType.Monster, chase);
        SetTarget(5, 0);
        Frames(1);
        Assert.Equal(speed, Agent.speed);
        Frames(20);
        Assert.Equal(attack, scene.fsm.state);
        Assert.Equal(scene.settings.randAttack, Anim.GetInteger(parameter));
        Assert.Equal(1, Anim.GetLayerWeight(3));
        Place(scene.player, 12, 0);
        Frames(1);
        Assert.Equal(chase, scene.fsm.state);
        Assert.Equal(0, Anim.GetInteger(parameter));
    }

    [Fact]
    public void JumpAttackStopsThenIdlesAfterASecond()
    {
        scene = Load(EnemyType.Monster, State.JUMPATTACK);
        // Ten frames make 1.0 s: the jump attack still holds with BehaviorType 5, and the eleventh
        // frame, at 1.1 s, switches to IDLE.
        Frames(10);
        Assert.True(Agent.isStopped);
        Assert.Equal(5, Anim.GetFloat("BehaviorType"));
        Assert.Equal(State.JUMPATTACK, scene.fsm.state);
        Frames(1);
        Assert.Equal(State.IDLE, scene.fsm.state);
    }

    [Fact]
    public void HitsLowerHealthUntilDeathEndsTheFsmAndDestroysTheBody()
    {
        Frames(1);
        Anim.SetBool("IsMelee", true);
        Anim.SetBool("IsPunch", true);
        // A hit of 30 out of 100 leaves 70. The hit also turns off the bat collider and the melee
        // and punch flags, shows the punch effect and sets IsHit, all without changing state.
        scene.fsm.GetHit(30);
        Assert.Equal(70, scene.settings.totalHealth);
        Assert.False(scene.settings.batCollider.enabled);
        Assert.True(scene.settings.punchEffect.activeSelf);
        Assert.False(Anim.GetBool("IsMelee"));
        Assert.False(Anim.GetBool("IsPunch"));
        Assert.True(Anim.GetBool("IsHit"));
        Assert.Equal(State.PATROL, scene.fsm.state);

        // The remaining 70 brings health to 0 and the state to Die at once.
        scene.fsm.GetHit(70);
        Assert.Equal(State.Die, scene.fsm.state);
        Frames(1);
        Assert.False(scene.fsm.alive);
        Assert.True(scene.enemy.GetComponent<Rigidbody>().isKinematic);
        scene.fsm.OnSetupState(State.PATROL);
        // The body lasts 50 frames (5.0 s) after the killing hit. The next two asserts rely on
        // Unity converting a destroyed object to false.
        Frames(49);
        Assert.True(Agent.isStopped);
        Assert.True(scene.enemy);
        Frames(1);
        Assert.False(scene.enemy);
    }

    [Fact]
    public void FinisherCountsTheKillOnceAndEndsTheEnemy()
    {
        Frames(1);
        // With death set, the next frame and OnForceAttack together must print the kill count only
        // once.
        scene.fsm.death = true;
        string shown = Console(() =>
        {
            Frames(1);
            scene.fsm.OnForceAttack();
        });
        Assert.Single(shown.Split('\n'), line => line.Contains("Kill count updated..."));
        Assert.False(scene.fsm.death);
        Assert.False(scene.fsm.alive);
        Assert.Equal(State.None, scene.fsm.state);
        Assert.InRange(Anim.GetInteger("ForceAttackType"), 1, 4);
        Assert.Equal(1, Anim.GetLayerWeight(2));
        Assert.True(Anim.applyRootMotion);
        Rigidbody body = scene.enemy.GetComponent<Rigidbody>();
        // Rotation is frozen on the 25th frame after the finisher (2.5 s), and the enemy is
        // destroyed by the 50th (5.0 s).
        Frames(24);
        Assert.NotEqual(RigidbodyConstraints.FreezeRotation, body.constraints);
        Frames(1);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, body.constraints);
        Frames(25);
        Assert.False(scene.enemy);

        // Starting in ForceAttack also reports the kill on the first frame.
        scene = Load(EnemyType.SimpleApe, State.ForceAttack);
        Assert.Contains("Kill count updated...", Console(() => Frames(1)));
    }

    [Fact]
    public void LimbEventsTurnTheirCollidersOnAndOff()
    {
        foreach (Collider limb in new[] { scene.settings.rightHand, scene.settings.leftHand, scene.settings.rightFoot, scene.settings.leftFoot })
        {
            // The message names are built from each limb object's name, so a limb object's name
            // must match its Enable and Disable handlers.
            scene.enemy.SendMessage("On" + limb.gameObject.name + "Disable");
            Assert.False(limb.enabled);
            scene.enemy.SendMessage("On" + limb.gameObject.name + "Enable");
            Assert.True(limb.enabled);
        }
    }

    [Fact]
    public void JumpAttackImpactThrowsBodiesInRangeAndClearsUp()
    {
        scene = Load(EnemyType.Monster, State.IDLE);
        Frames(1);
        scene.enemy.SendMessage("OnJumpAttackStart");
        Assert.False(Agent.enabled);
        scene.enemy.SendMessage("OnJumpAttackEnd");
        Assert.True(Agent.enabled);

        Place(scene.player, 2, 0);
        // The player gets a kinematic, gravity-free body and an agent so that the impact's changes
        // to them can be seen. Crate, on the default layer, and Ghost, on layer 8 with a trigger
        // collider, are expected to be left alone.
        Rigidbody body = scene.player.AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.useGravity = false;
        NavMeshAgent playerAgent = scene.player.AddComponent<NavMeshAgent>();
        Rigidbody offLayer = new GameObject("Crate").AddComponent<Rigidbody>();
        offLayer.gameObject.AddComponent<SphereCollider>();
        Rigidbody trigger = new GameObject("Ghost") { layer = 8 }.AddComponent<Rigidbody>();
        trigger.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        offLayer.isKinematic = trigger.isKinematic = true;

        scene.enemy.SendMessage("OnEnemyJumpAttack");
        Assert.False(body.isKinematic);
        Assert.True(body.useGravity);
        // The player at x 2 is thrown along +x at 10 and spun at -10 about x.
        Assert.Equal(new Vector3(10, 0, 0), body.velocity);
        Assert.Equal(new Vector3(-10, 0, 0), body.angularVelocity);
        Assert.False(playerAgent.enabled);
        Assert.True(offLayer.isKinematic && trigger.isKinematic);
        GameObject crack = Spawned("FloorCrack(Clone)"), dust = Spawned("JumpDust(Clone)");
        Assert.Equal(new Vector3(0, 0.04f, 0), crack.transform.position);
        // The dust is gone by 2.0 s, the thrown player by 5.0 s and the crack by 8.0 s, while the
        // Crate outside the layer is never destroyed.
        Frames(20);
        Assert.False(dust);
        Assert.True(crack && scene.player);
        Frames(30);
        Assert.False(scene.player);
        Assert.True(offLayer && crack);
        Frames(30);
        Assert.False(crack);
    }

    [Fact]
    public void FlexingPunchShowsItsEffectForTwoSeconds()
    {
        scene.enemy.SendMessage("OnFlexingPunchAttack");
        GameObject blast = Spawned("PunchBlast(Clone)");
        Assert.Equal(scene.explosion.flexingPunchTrans.position, blast.transform.position);
        // The blast is still there at 1.9 s and is destroyed at 2.0 s.
        Frames(19);
        Assert.True(blast);
        Frames(1);
        Assert.False(blast);
    }

    [Fact]
    public void RuntimeSetupChangesWaypointsTypeAndState()
    {
        Frames(1);
        // Far 1 stays at the origin and Far 2 is 20 units back along z. Patrol heads for index 1
        // first, so the agent's destination becomes Far 2.
        Transform[] points = { new GameObject("Far 1").transform, new GameObject("Far 2").transform };
        points[1].position = new Vector3(0, 0, -20);
        scene.fsm.OnWayPointsSetup(points);
        Frames(1);
        Assert.Equal(points[1].position, Agent.destination);

        SetTarget(1, 0);
        // The type and state changed at run time take effect on the next frame, where the BatApe
        // attack sets the melee flag.
        scene.fsm.OnSetupEnenmyType(EnemyType.BatApe);
        scene.fsm.OnSetupState(State.ATTACK);
        Frames(1);
        Assert.True(Anim.GetBool("IsMelee"));
    }

    [Fact]
    public void PlayerChangedBecomesTheTarget()
    {
        GameObject next = new GameObject("Player 2");
        scene.enemy.SendMessage("OnPlayerChanged", next.transform);
        // The target is the GameObject that owns the sent transform.
        Assert.Same(next, scene.fsm.target);
    }

    [Fact]
    public void AfterThePlayerDiesItIdlesThenPatrols()
    {
        Frames(1);
        // Starting the coroutine sets IDLE at once. The agent stays stopped through 2.9 s, and
        // patrol resumes at 3.0 s.
        scene.fsm.StartCoroutine("AfterPlayerDieWait");
        Assert.Equal(State.IDLE, scene.fsm.state);
        Frames(29);
        Assert.True(Agent.isStopped);
        Frames(1);
        Assert.Equal(State.PATROL, scene.fsm.state);
    }
}
