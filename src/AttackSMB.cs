/*
 * Plays a random sound clip when its animator state is entered. If damage is enabled, it also
 * damages the player held as the EnemyFSM's target once per loop of the animation. OnStateEnter
 * caches that player's playercontroller and resets the per-loop flag. OnStateUpdate then uses the
 * state's normalized time to decide when the hit lands.
 */
using UnityEngine;

public class AttackSMB : StateMachineBehaviour
{
    public bool isGiveDamage;
    public float damageAmt;
    public float attackStartTime, attackEndTime;

    [Header("Sound Setup")]
    public AudioSource audioSource;
    public AudioClip[] SFX;

    private playercontroller playerController;
    private EnemyFSM fsmBehavior;
    private bool isAttack;
    private int attackLoop;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        audioSource = animator.GetComponent<AudioSource>();
        isAttack = false;
        if (isGiveDamage)
        {
            // Needs an EnemyFSM on the animator's object with a target that has a
            // playercontroller; if any is absent this line throws on entry.
            playerController = animator.GetComponent<EnemyFSM>().target.GetComponent<playercontroller>();
            fsmBehavior = animator.GetComponent<EnemyFSM>();

            if (playerController)
            {
                Debug.Log("Player controller found...");
            }
        }

        if (audioSource)
        {
            audioSource.PlayOneShot(SFX[UnityEngine.Random.Range(0, SFX.Length)]);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        if (isGiveDamage)
        {
            // The fractional part of normalizedTime is the progress within the current loop. E.g.
            // with a window of 0.3 to 0.5, time 2.4 gives 0.4, so one hit lands in loop 2 and
            // isAttack blocks any repeat in that loop.
            if (stateInfo.normalizedTime % 1 >= attackStartTime && stateInfo.normalizedTime % 1 <= attackEndTime && isAttack == false)
            {
                isAttack = true;
                attackLoop = (int)stateInfo.normalizedTime;
                playerController.Damage(damageAmt);
                Debug.Log("Attack Player sound + Damage...");
                if (audioSource)
                {
                    audioSource.PlayOneShot(SFX[UnityEngine.Random.Range(0, SFX.Length)]);
                }
            }
            else if (stateInfo.normalizedTime % 1 > attackEndTime || (int)stateInfo.normalizedTime > attackLoop)
            {
                // Rearms once progress passes the window's end or a later loop begins, so the next
                // loop can hit again.
                isAttack = false;
            }
        }

    }
}
