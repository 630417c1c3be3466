/*
 * Drives one enemy through a state machine. A coroutine started in Start runs the handler for the
 * current State once per frame. The handlers move the NavMeshAgent, set Animator parameters and
 * layer weights, and change state by distance to the target. Contact with a Player-tagged trigger
 * sets the target and starts the chase, and GetHit lowers health and switches to Die at zero or
 * below. Animation events call the public methods that toggle limb colliders, spawn effects and
 * push nearby rigidbodies. FSMSetting and ExplosionSetting group the inspector values the handlers
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using UnityEngine;

public class EnemyFSM : MonoBehaviour
{
    #region variables
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private NavMeshAgent agent;

    [Header("---Enemy Type---")]
    [SerializeField]
    private EnemyType enemyType;
    [Header("-Enemy Current State-")]
    public State state;
    /// <summary>
    /// While true, the FSM coroutine keeps restarting itself; Die and OnForceAttack clear it, which
    /// ends the loop.
    /// </summary>
    public bool alive;

    [SerializeField]
    private FSMSetting fsmSettings;

    [SerializeField]
    private ExplosionSetting explosionSettings;

    //Reference...
    private GameController _gameController;
    /// <summary>
    /// Distance beyond which CarOrHumanAttack leaves the attack; chosen on each call from
    /// carExitAttack or humanExitAttack.
    /// </summary>
    private float exitDist;
    /// <summary>
    /// Polled in Update: setting it true from outside runs OnForceAttack once on the next frame and
    /// clears the flag again.
    /// </summary>
    public bool death;

    /// <summary>
    /// Read-only view of fsmSettings.target, which AttackSMB uses to find the player to damage.
    /// </summary>
    public GameObject target
    {
        get { return fsmSettings.target; }
    }
    #endregion

    #region MonoCalls

    //On OnEnable...
    private void OnEnable()
    {
    }

    // on Start ...
    void Start()
    {
        // Random.Range with int bounds excludes the upper bound, so randAttack is 1 or 2;
        // CarOrHumanAttack uses it as the attack animation index.
        fsmSettings.randAttack = Random.Range(1, 3);
        // StartInit runs before the coroutine starts so anim and agent are fetched before any
        // state handler uses them.
        StartInit();
        StartCoroutine("FSM");
    }

    void Update()
    {
        if (death)
        {
            death = false;
            OnForceAttack();
        }
    }

    //On OnDisable ...
    private void OnDisable()
    {
    }


    #endregion

    #region Functions 

    // set target if player changed ...

    private void OnPlayerChanged(Transform playerTrans)
    {
        fsmSettings.target = playerTrans.gameObject;
    }


    /// <summary>
    /// Start Finit State ... 
    /// </summary>
    private bool isFirstJump;

    private void StartInit()
    {
        // Only the two bat-carrying types show the bat weapon; every other type hides it.
        if (enemyType == EnemyType.BatApe || enemyType == EnemyType.BatMonster)
        {
            fsmSettings.batWeapon.SetActive(true);
        }
        else
        {
            fsmSettings.batWeapon.SetActive(false);
        }
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        alive = true;
        if (fsmSettings.IsChangeRadius)
        {
            fsmSettings.sphereCollider.radius = fsmSettings.intelligenceRadius;
        }
        _gameController = FindObjectOfType<GameController>();
    }

    /// <summary>
    /// FSM Funcationality ...
    /// </summary>
    IEnumerator FSM()
    {
        // One pass runs the handler for the current state and waits a frame, then starts a fresh
        // FSM coroutine if still alive. The state is therefore re-evaluated every frame until
        // alive becomes false.
        if (alive)
        {
            switch (state)
            {
                case State.IDLE:
                    Idle();
                    break;
                case State.PATROL:
                    Patrol();
                    break;
                case State.CHASE:
                    Chase();
                    break;
                case State.CarChase:
                    CarChase();
                    break;
                case State.HumanChase:
                    HumanChase();
                    break;
                case State.ATTACK:
                    Attack();
                    break;
                case State.CarAttack:
                    // CarAttack and HumanAttack pass 1 and 2. The ATTACK state's own call passes
                    // 0, which CarOrHumanAttack treats like the human case.
                    OnAttack(1);
                    break;
                case State.HumanAttack:
                    OnAttack(2);
                    break;
                case State.JUMPATTACK:
                    JumpAttack();
                    break;
                case State.ForceAttack:
                    OnForceAttack();
                    break;
                case State.Die:
                    Die();
                    break;
            }
            yield return null;
        }
        StopCoroutine(FSM());
        if (alive)
        {
            StartCoroutine(FSM());
        }
    }

    #endregion

    #region Enemy States(Idle, Patrol, Attack)

    /// <summary>
    /// State - IDLE 
    /// </summary>
    private void Idle()
    {
        agent.speed = fsmSettings.idleSpeed;
        agent.Stop();
        // BehaviorType is set to 0 here and in the bat attacks, 1 in Patrol, 2 in the three chase
        // states and 5 in JumpAttack.
        anim.SetFloat(fsmSettings.BehaviorType, 0);
    }

    /// <summary>
    /// State - Patrol
    /// </summary>
    private void Patrol()
    {
        // Clears any of layers 1 to 3 left at full weight by an attack; only weights exactly equal
        // to 1 are reset.
        if (anim.GetLayerWeight(1) == 1)
        {
            anim.SetLayerWeight(1, 0);
        }
        if (anim.GetLayerWeight(2) == 1)
        {
            anim.SetLayerWeight(2, 0);
        }
        if (anim.GetLayerWeight(3) == 1)
        {
            anim.SetLayerWeight(3, 0);
        }

        agent.Resume();
        agent.speed = fsmSettings.patrolSpeed;
        anim.SetFloat(fsmSettings.BehaviorType, 1);
        // Heads for the current waypoint until within switchPointDistance, then advances the index
        // and wraps to 0 after the last. E.g. with three waypoints the order is 0, 1, 2, 0.
        if (Vector3.Distance(transform.position, fsmSettings.wayPoints[fsmSettings.wayPointInd].position) > fsmSettings.switchPointDistance)
        {
            agent.SetDestination(fsmSettings.wayPoints[fsmSettings.wayPointInd].position);
        }
        else if (Vector3.Distance(transform.position, fsmSettings.wayPoints[fsmSettings.wayPointInd].position) <= fsmSettings.switchPointDistance)
        {
            fsmSettings.wayPointInd++;

            // stop reset index...
            if (fsmSettings.wayPointInd >= fsmSettings.wayPoints.Length)
            {
                fsmSettings.wayPointInd = 0;
            }
        }
    }

    /// <summary>
    /// Chase State 
    /// </summary>
    private void Chase()
    {
        agent.Resume();
        agent.speed = fsmSettings.chaseSpeed;
        anim.SetFloat(fsmSettings.BehaviorType, 2);
        agent.SetDestination(fsmSettings.target.transform.position);
        // Within stopDistance it switches to ATTACK, beyond a fixed 15 units it gives up to
        // PATROL, and in between it keeps chasing. E.g. with stopDistance 2, a distance of 8 stays
        // in CHASE.
        if (CalculateDistance(transform, fsmSettings.target.transform) <= fsmSettings.stopDistance)
        {
            state = State.ATTACK;
        }
        else if (CalculateDistance(transform, fsmSettings.target.transform) > 15)
        {
            state = State.PATROL;
        }
    }

    private void CarChase()
    {
        agent.Resume();
        agent.speed = fsmSettings.carChaseSpeed;
        anim.SetFloat(fsmSettings.BehaviorType, 2);
        agent.SetDestination(fsmSettings.target.transform.position);
        // Same rule as Chase, using carStopDistance and carChaseSpeed and leading to CarAttack.
        if (CalculateDistance(transform, fsmSettings.target.transform) <= fsmSettings.carStopDistance)
        {
            state = State.CarAttack;
        }
        else if (CalculateDistance(transform, fsmSettings.target.transform) > 15)
        {
            state = State.PATROL;
        }
    }

    private void HumanChase()
    {
        agent.Resume();
        agent.speed = fsmSettings.humanChaseSpeed;
        anim.SetFloat(fsmSettings.BehaviorType, 2);
        agent.SetDestination(fsmSettings.target.transform.position);
        // Same rule as Chase, using humanStopDistance and humanChaseSpeed and leading to
        // HumanAttack.
        if (CalculateDistance(transform, fsmSettings.target.transform) <= fsmSettings.humanStopDistance)
        {
            state = State.HumanAttack;
        }
        else if (CalculateDistance(transform, fsmSettings.target.transform) > 15)
        {
            state = State.PATROL;
        }
    }

    /// <summary>
    /// Attack State ...
    /// </summary>
    private void Attack()
    {
        // Each pass stands still, turns toward the target and drives the type's attack. Beyond
        // exitAttack it goes back to CHASE and OnExitAttack clears the type's attack bool.
        agent.speed = fsmSettings.idleSpeed;
        agent.Stop();
        OnSetDirection(fsmSettings.target.transform.position, transform.position);
        OnAttack(0);
        if (CalculateDistance(transform, fsmSettings.target.transform) > fsmSettings.exitAttack)
        {
            state = State.CHASE;
            OnExitAttack();
        }
    }


    private void CarOrHumanAttack(int index)
    {
        agent.speed = fsmSettings.idleSpeed;
        agent.Stop();
        OnSetDirection(fsmSettings.target.transform.position, transform.position);
        // Index 1 selects the vehicle parameter and exit distance; any other index, including the
        // 0 from Attack, selects the human ones.
        string attackType = index == 1 ? fsmSettings.VehicleAttackType : fsmSettings.HumanAttackType;
        // Sets the chosen integer parameter to randAttack (1 or 2), with layer 3 at full weight
        // and root motion on.
        OnVehicleHumanAttack(attackType, fsmSettings.randAttack, 3, 1);
        exitDist = index == 1 ? fsmSettings.carExitAttack : fsmSettings.humanExitAttack;
        if (CalculateDistance(transform, fsmSettings.target.transform) > exitDist)
        {
            // Exits to the chase of its own kind, as attackType and exitDist are chosen.
            state = index == 1 ? State.CarChase : State.HumanChase;
            OnExitAttackCall(attackType);
        }
    }

    private void OnSetDirection(Vector3 targetPosition, Vector3 currentObjPosition)
    {
        Vector3 direction = targetPosition - currentObjPosition;
        // Only the horizontal part of the direction is kept, so the enemy turns about the vertical
        // axis. Slerp by deltaTime times 10 eases the turn over several frames.
        Quaternion lookRotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z));
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 10);
    }

    private void JumpAttack()
    {
        // Repeated FSM passes return here while the one-second wait runs; JumpAttackWait clears
        // the flag and returns the enemy to IDLE.
        if (isFirstJump)
        {
            return;
        }
        isFirstJump = true;
        agent.speed = fsmSettings.idleSpeed;
        agent.Stop();
        anim.SetFloat(fsmSettings.BehaviorType, 5);
        StartCoroutine("JumpAttackWait");
    }

    IEnumerator JumpAttackWait()
    {
        yield return new WaitForSeconds(1);
        state = State.IDLE;
        isFirstJump = false;
        StopCoroutine(JumpAttackWait());
    }

    private void OnVehicleHumanAttack(string name, int index, int layer, float layerWeight)
    {
        anim.applyRootMotion = true;
        anim.SetLayerWeight(layer, layerWeight);
        anim.SetInteger(name, index);
    }


    private void OnAttack(int index)
    {
        // SimpleApe, SpecialApe and Monster use the integer-parameter attack path. BatApe and
        // BatMonster instead switch to the melee bool on layer 1, and Robot only prints.
        switch (enemyType)
        {
            case EnemyType.SimpleApe:
                CarOrHumanAttack(index);
                break;
            case EnemyType.BatApe:
                anim.SetFloat(fsmSettings.BehaviorType, 0);
                anim.SetLayerWeight(1, 1);
                anim.SetBool(fsmSettings.IsMelee, true);
                break;
            case EnemyType.SpecialApe:
                CarOrHumanAttack(index);
                break;
            case EnemyType.Monster:
                CarOrHumanAttack(index);
                break;
            case EnemyType.BatMonster:
                anim.SetFloat(fsmSettings.BehaviorType, 0);
                anim.SetLayerWeight(1, 1);
                anim.SetBool(fsmSettings.IsMelee, true);
                break;
            case EnemyType.Robot:
                print("in processs...");
                break;
            default:
                break;
        }
    }

    private void OnExitAttack()
    {
        // Clears the attack bool for the given type; SpecialApe has no case, so nothing is cleared
        // for it.
        switch (enemyType)
        {
            case EnemyType.SimpleApe:
                anim.SetBool(fsmSettings.IsPunch, false);
                break;
            case EnemyType.BatApe:
                anim.SetBool(fsmSettings.IsMelee, false);
                break;
            case EnemyType.Monster:
                anim.SetBool(fsmSettings.IsMonsterPunch, false);
                break;
            case EnemyType.BatMonster:
                anim.SetBool(fsmSettings.IsMelee, false);
                break;
            case EnemyType.Robot:
                print("In process...");
                break;
            default:
                break;
        }
    }

    private void OnExitAttackCall(string name)
    {
        // Undoes OnVehicleHumanAttack: root motion goes off, the parameter is reset to 0 and
        // layers 1 to 3 drop to weight 0.
        anim.applyRootMotion = false;
        anim.SetInteger(name, 0);
        anim.SetLayerWeight(1, 0);
        anim.SetLayerWeight(2, 0);
        anim.SetLayerWeight(3, 0);
    }

    /// <summary>
    /// Die State... 
    /// </summary>
    private void Die()
    {
        // Clearing alive ends the FSM loop after this pass. The attack integers and layers 1 and 3
        // are reset, the rigidbody becomes kinematic and the object is destroyed after 5 seconds.
        agent.Stop();
        alive = false;
        anim.SetInteger(fsmSettings.HumanAttackType, 0);
        anim.SetInteger(fsmSettings.VehicleAttackType, 0);

        anim.SetLayerWeight(1, 0);
        anim.SetLayerWeight(3, 0);
        GetComponent<Rigidbody>().isKinematic = true;
        Destroy(gameObject, 5);
    }

    #endregion

    #region OnSetupStateAndType

    /// <summary>
    /// --- can change agent script at the runtime events.....
    /// </summary>
    public void OnSetupEnenmyType(EnemyType _enemyType)
    {
        // Lets other code change the type at runtime; OnAttack and OnExitAttack read the new value
        // on their next call.
        enemyType = _enemyType;
    }

    public void OnSetupState(State _enemyState)
    {
        // A state set here takes effect on the next FSM pass.
        state = _enemyState;
    }

    public void OnWayPointsSetup(Transform[] _wayPoints)
    {
        fsmSettings.wayPoints = _wayPoints;
    }
    #endregion

    #region Calculate Distance..
    // first parm is cueent , and second is target positions ...

    private float CalculateDistance(Transform _current, Transform _target)
    {
        return Vector3.Distance(_current.position, _target.position);
    }
    #endregion

    #region OnTrigger/Collision enter..

    void OnTriggerEnter(Collider other)
    {
        // A dead enemy ignores triggers. A Player-tagged collider becomes the target and switches
        // the enemy to CHASE whatever its current state.
        if (alive == false)
        {
            return;
        }
        if (other.CompareTag("Player") && alive)
        {
            fsmSettings.target = other.gameObject;
            state = State.CHASE;
        }
    }

    void OnTriggerStay(Collider other)
    {

    }

    void OnCollisionEnter(Collision other)
    {
    }

    IEnumerator AfterPlayerDieWait()
    {
        // Holds IDLE for 3 seconds, then resumes PATROL.
        state = State.IDLE;
        yield return new WaitForSeconds(3);
        state = State.PATROL;
        StopCoroutine(AfterPlayerDieWait());
    }
    #endregion

    #region Jump Attack Events ....
    #region Events
    public void OnEnemyJumpAttack()
    {
        print("Jump Attack... :) ");
        // Spawns both effects 0.04 units above the enemy's position, lying flat; the crack lasts 8
        // seconds and the jump effect 2. It then pushes rigidbodies within jumpAttackRange.
        GameObject g = Instantiate(explosionSettings.floorCrackEffect, new Vector3(transform.position.x, transform.position.y + 0.04f, transform.position.z), Quaternion.Euler(-90, 0, 0));
        GameObject g1 = Instantiate(explosionSettings.jumpEffect, new Vector3(transform.position.x, transform.position.y + 0.04f, transform.position.z), Quaternion.Euler(-90, 0, 0));
        Destroy(g1, 2);
        Destroy(g, 8);
        Attack(transform, explosionSettings.jumpAttackRange, explosionSettings.jumpAttackLayer, explosionSettings.jumpExplosionPower);
    }

    public void OnFlexingPunchAttack()
    {
        GameObject g = Instantiate(explosionSettings.punchEffect, explosionSettings.flexingPunchTrans.position, Quaternion.identity);
        Destroy(g, 2);
    }

    public void OnJumpAttackStart()
    {
        // The jump's animation events bracket it, so the NavMeshAgent stays off between
        // OnJumpAttackStart and OnJumpAttackEnd.
        agent.enabled = false;
    }

    public void OnJumpAttackEnd()
    {
        agent.enabled = true;
    }

    // atteck from the one point, and take the collider object from the radius like(angular, sphere or boxs etc) //

    void Attack(Transform _attackCenter, float _attackRange, LayerMask _attackLayer, float _explosionPower)
    {
        // Trigger colliders are skipped and only jumpAttackLayer is tested. Each hit with a
        // Rigidbody has any Enemy or Player NavMeshAgent disabled, then gets gravity, a push away
        // from the centre and destruction after 5 seconds.
        Collider[] hitColliders = Physics.OverlapSphere(_attackCenter.position, _attackRange, _attackLayer, QueryTriggerInteraction.Ignore);
        foreach (var hitCollider in hitColliders)
        {
            Rigidbody rBody = hitCollider.GetComponent<Rigidbody>();
            if (rBody)
            {
                // i have the collider now check for the player or enemy layer then disable the navmesh agent ...
                OnCheckForPlayerOrEnemy(hitCollider.gameObject);
            }
            // get rigidbody from the collider ...
            if (rBody != null)
            {
                rBody.isKinematic = false;
                rBody.useGravity = true;
                // change direction ...
                Vector3 direction = (_attackCenter.position - hitCollider.transform.position).normalized;

                // call for attack ...
                ApplyAttackForce(rBody, direction, _explosionPower);
                // call for destroy object ...
                DestroyTarget(hitCollider.gameObject);
            }
        }
    }

    // move the gameobject into the opposite direction plus we can add explosion power ...

    void ApplyAttackForce(Rigidbody _rBody, Vector3 _direction, float _explosionPower)
    {
        // VelocityChange ignores mass, so every hit body gets the same velocity change of
        // explosionPower, plus a spin about the same axis.
        _rBody.AddForce(-_direction * _explosionPower, ForceMode.VelocityChange);
        // caling torque ...
        _rBody.AddTorque(_direction * _explosionPower, ForceMode.VelocityChange);
    }

    // destroy the collided gameobject after some time ... 

    void DestroyTarget(GameObject _destroyObj)
    {
        Destroy(_destroyObj, 5f);
    }

    void OnCheckForPlayerOrEnemy(GameObject _gameObject)
    {
        if (_gameObject.CompareTag("Enemy") || _gameObject.CompareTag("Player"))
        {
            print("Yes checkForPlayerOrEnemy....");
            // get navmesh ...
            NavMeshAgent _agent = _gameObject.GetComponent<NavMeshAgent>();
            if (_agent)
            {
                print("NavMeshAgent enable is set to false...");
                // Turning the agent off stops it from steering the body, so the push from Attack
                // is left to physics.
                _agent.enabled = false;
            }
        }
    }

    #endregion

    #endregion

    #region Get Eenergy if attack with bat....
    // GetHit Damage ...
    public void GetHit(float _damage)
    {
        // Each hit disables the bat collider and shows the punch effect. At zero or less health
        // the state becomes Die on the next FSM pass. Otherwise the melee and punch bools clear
        // and the hit trigger fires. E.g. health 10 and damage 4 leave 6.
        fsmSettings.totalHealth -= _damage;
        fsmSettings.batCollider.enabled = false;
        fsmSettings.punchEffect.SetActive(true);
        if (fsmSettings.totalHealth <= 0)
        {
            state = State.Die;
        }
        else
        {
            anim.SetBool(fsmSettings.IsMelee, false);
            anim.SetBool(fsmSettings.IsPunch, false);
            anim.SetTrigger(fsmSettings.IsHit);
        }
    }
    #endregion

    #region RightHand-LeftHand-RightFoot-LeftFoot - Events ...
    public void OnRightHandEnable()
    {
        // Animation events call each Enable/Disable pair to switch one limb's collider on and off.
        fsmSettings.rightHand.enabled = true;
    }

    public void OnRightHandDisable()
    {
        fsmSettings.rightHand.enabled = false;
    }

    public void OnLeftHandEnable()
    {
        fsmSettings.leftHand.enabled = true;
    }

    public void OnLeftHandDisable()
    {
        fsmSettings.leftHand.enabled = false;
    }

    public void OnRightFootEnable()
    {
        fsmSettings.rightFoot.enabled = true;
    }

    public void OnRightFootDisable()
    {
        fsmSettings.rightFoot.enabled = false;
    }

    public void OnLeftFootEnable()
    {
        fsmSettings.leftFoot.enabled = true;
    }

    public void OnLeftFootDisable()
    {
        fsmSettings.leftFoot.enabled = false;
    }

    public void OnKickAttackEnable()
    {
    }

    public void OnKickAttackDisable()
    {
    }
    #endregion

    #region Force Attack police ....
    public void OnForceAttack()
    {
        // Setting state to None and alive to false ends the FSM loop. rand is 1 to 4, since the
        // upper bound is excluded, and it picks the ForceAttackType animation on layer 2 with root
        // motion on. The object is destroyed after 5 seconds.
        state = State.None;
        if (alive)
        {
            Debug.Log("Kill count updated...");
        }
        alive = false;
        agent.Stop();
        int rand = Random.Range(1, 5);
        agent.Stop();
        anim.SetLayerWeight(1, 0);
        anim.SetLayerWeight(3, 0);
        anim.applyRootMotion = true;
        anim.SetLayerWeight(2, 1);
        print("Rand num is : " + rand);
        anim.SetInteger(fsmSettings.ForceAttackType, rand);
        StartCoroutine(OnForceAttackWait());
        Destroy(gameObject, 5);
    }

    IEnumerator OnForceAttackWait()
    {
        yield return new WaitForSeconds(2.5f);
        // After 2.5 seconds the rigidbody's rotation is frozen, before the object is destroyed at
        // 5 seconds.
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        StopCoroutine(OnForceAttackWait());
    }

    /// <summary>
    ///  FSM Setup.....
    /// </summary>
    [System.Serializable]
    public class FSMSetting
    {
        [Header("-Patrol Settings-")]
        public Transform[] wayPoints;
        /// <summary>
        /// Index of the waypoint being approached; Patrol advances it and wraps it to 0.
        /// </summary>
        public int wayPointInd;
        public float switchPointDistance;

        [Header("-Chase Settings-")]
        public GameObject target;
        /// <summary>
        /// Each attack is entered within its stop distance and left beyond its exit distance;
        /// between the two the current state holds.
        /// </summary>
        public float stopDistance;
        public float exitAttack;
        public float carStopDistance;
        public float carExitAttack;

        public float humanStopDistance;
        public float humanExitAttack;
        public GameObject batWeapon;

        [Header("-Idle Settings-")]
        public float idleSpeed;

        [Header("--- Hand & Foot Colliders ---")]
        public Collider rightHand;
        public Collider leftHand;
        public Collider rightFoot;
        public Collider leftFoot;
        public Collider batCollider;

        [Header("--- intelligence Settings ---")]
        public bool IsChangeRadius;
        public SphereCollider sphereCollider;
        public float intelligenceRadius;

        [Header("--- Health Settings ---")]
        public float totalHealth;

        [Header(" --- Rand Animations --- ")]
        public int randAttack;

        [Header("--- Effect Setting --- ")]
        public GameObject punchEffect;

        public float patrolSpeed = 0.5f;
        public float chaseSpeed = 2f;

        [Header(" - Car Chase Settings - ")]
        public float carChaseSpeed = 3.5f;

        [Header(" -- Human Chase Settings --  ")]
        public float humanChaseSpeed = 3f;


        [Header("---Animations---")]
        public string BehaviorType = "BehaviorType";
        public string IsMelee = "IsMelee";
        public string IsPunch = "IsPunch";
        public string IsHit = "IsHit";
        public string IsMonsterPunch = "IsMonsterPunch";
        public string IsMonsterJumpAttack = "IsMonsterFlexPunch";
        public string ForceAttackType = "ForceAttackType";
        public string IsForceAttack = "IsForceAttack";
        public string HumanAttackType = "HumanAttackType";
        public string VehicleAttackType = "VehicleAttackType";
    }
    #endregion

    #region JumpAttack Setting and Punch Settings(for one attack there are events) .....

    [System.Serializable]
    public class ExplosionSetting
    {
        [Header("-Jump Attack-")]
        public GameObject floorCrackEffect;
        public GameObject jumpEffect;
        /// <summary>
        /// Read by OnEnemyJumpAttack as the overlap radius, push strength and layer mask of the
        /// jump attack.
        /// </summary>
        public float jumpAttackRange;
        public float jumpExplosionPower;
        public LayerMask jumpAttackLayer;


        [Header("-Punch Attack-")]
        public GameObject punchEffect;
        public float punchAttackRange;
        public float punchExplosionPower;
        public LayerMask punchAttackLayer;

        [Header("-- Punch Position --")]
        public Transform flexingPunchTrans;

    }
    #endregion
}
