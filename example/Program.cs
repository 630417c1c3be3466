// Plays the engine's part: loads the scene, runs frames of 0.1 s, says which animator state plays,
// and prints what happens.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the scene from Main in three phases. First the ape acts until the player has lost health.
/// Then the player hits the ape until its state machine is destroyed. Last, a sequence of weapon
/// pickups and switches is printed through Show. Frame is the only tick: it advances the engine by
/// 0.1 s, keeps its own clock in time, and compares the FSM state and player health with the
/// snapshots in state and health so that only changes are printed.
/// </summary>
public static class Program
{
    static Scene scene;
    static State state;
    static float time, health;

    public static void Main()
    {
        scene = new Scene();
        state = scene.fsm.state;
        health = scene.playerController.health;
        Console.WriteLine("-- The ape patrols; the player stands at " + scene.player.transform.position);
        // The player starts at 100, so this loop waits until attacks have taken at least 30
        // points.
        while (scene.playerController.health > 70)
        {
            Frame();
        }
        Console.WriteLine("-- The player strikes back");
        // The FSM component tests false once destroyed, which ends the loop. Hits land on i = 0,
        // 5, 10 and so on, one every 0.5 s, and stop once alive is false.
        for (int i = 0; scene.fsm; i++)
        {
            if (i % 5 == 0 && scene.fsm.alive)
            {
                scene.fsm.GetHit(40);
                // settings is the same FSMSetting object that Scene handed to the FSM, so this
                // prints the value the FSM holds.
                Console.WriteLine($"{time:F1}s ape hit, health {scene.settings.totalHealth}");
            }
            Frame();
        }
        Console.WriteLine($"{time:F1}s ape destroyed");

        Console.WriteLine("-- Weapons");
        Frame();
        Show("start");
        scene.weapons.AddPrimaryWeapon(scene.rifle);
        Show("rifle picked up");
        scene.weapons.AddPrimaryWeapon(scene.shotgun);
        Show("shotgun picked up");
        scene.weapons.NextPrimaryWeapon();
        Show("next primary");
        scene.weapons.AddSecondaryWeapon(scene.revolver);
        Show("revolver picked up");
        scene.weapons.PreviousSecondaryWeapon();
        Show("previous secondary");
        scene.weapons.NextSecondaryWeapon();
        Show("next secondary");
        scene.weapons.RemovePrimaryWeapon();
        Show("primary dropped");
    }

    static void Frame()
    {
        Engine.RunFrame(0.1f);
        time += 0.1f;
        if (scene.fsm && scene.fsm.state != state)
        {
            Console.WriteLine($"{time:F1}s ape {state} -> {scene.fsm.state} at {scene.enemy.transform.position}");
            // The attack state plays while the ape attacks, locomotion otherwise.
            if (scene.fsm.state == State.ATTACK)
            {
                // A length of 1 loops the state once a second. Passing the AttackSMB makes the
                // Animator enter it now and update it every frame.
                scene.enemy.GetComponent<Animator>().Play(1, scene.attack);
            }
            else if (state == State.ATTACK)
            {
                // With no behaviours passed, the AttackSMB stops receiving updates.
                scene.enemy.GetComponent<Animator>().Play(1);
            }
            // This is assigned only after the branch above, which needs the previous state to tell
            // that ATTACK was just left.
            state = scene.fsm.state;
        }
        if (scene.playerController.health != health)
        {
            health = scene.playerController.health;
            Console.WriteLine($"{time:F1}s player health {health}");
        }
    }

    static void Show(string what)
    {
        UIController ui = scene.ui;
        // Single throws unless exactly one weapon object is active. A "*" marks a slot whose glow
        // is on, and an empty slot shows a blank icon name.
        Console.WriteLine($"{what}: shown {scene.weaponObjects.Single(w => w.activeSelf).name}"
            + $" | UI primary [{ui.primaryIcon.sprite?.name} {ui.primaryBullet.text}]{(ui.primaryGlow.activeSelf ? "*" : "")}"
            + $" secondary [{ui.secondaryIcon.sprite?.name} {ui.secondaryBullet.text}]{(ui.secondaryGlow.activeSelf ? "*" : "")}");
    }
}
