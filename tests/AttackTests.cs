/*
 * Drives the attack state on the enemy's Animator through Anim.Play and reads its effects from the
 * console and from the player's health. Health starts at 100 and drops 10 per hit. Frame lengths
 * are chosen so the elapsed time lands inside or past the state's damage window.
 */
using UnityEngine;
using Xunit;

public class AttackTests : SceneTest
{
    Animator Anim { get { return scene.enemy.GetComponent<Animator>(); } }

    [Fact]
    public void EnteringPlaysOneClipOnTheObjectsAudioSourceAndNoDamageWithout()
    {
        scene.attack.isGiveDamage = false;
        // Exactly one line naming either sound, with an optional carriage return before the
        // newline.
        Assert.Matches("^Ape plays (PunchSound|GruntSound)\r?\n$", Console(() => Anim.Play(1, scene.attack)));
        Frames(10);
        Assert.Equal(100, scene.playerController.health);

        Animator silent = new GameObject("Silent").AddComponent<Animator>();
        Assert.Empty(Console(() => silent.Play(1, scene.attack)));
    }

    [Fact]
    public void DamagesTheTargetOncePerLoopInsideTheWindow()
    {
        scene.enemy.SendMessage("OnPlayerChanged", scene.player.transform);
        Anim.Play(1, scene.attack);
        Assert.Contains("Ape plays", Console(() => Frames(2, 0.2f)));
        Assert.Equal(90, scene.playerController.health);
        Frames(1);
        Assert.Equal(90, scene.playerController.health);
        // Elapsed time goes from 0.5 s to 0.7 s to 1.45 s, and only the last step brings the
        // second hit, down to 80.
        Frames(1, 0.2f);
        Frames(1, 0.75f);
        Assert.Equal(80, scene.playerController.health);

        // Left inside the window after its hit, the state's next entry still hits.
        Anim.Play(1, scene.attack);
        Frames(4);
        Anim.Play(1, scene.attack);
        Frames(4);
        Assert.Equal(60, scene.playerController.health);

        // A window that runs to the loop's end still hits once each loop.
        scene.attack.attackEndTime = 1;
        Frames(10);
        Assert.Equal(50, scene.playerController.health);
    }
}
