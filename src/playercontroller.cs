/*
 * Holds the player's health, which Damage lowers with no lower bound.
 */
using UnityEngine;

public class playercontroller : MonoBehaviour
{
    public float health = 100;

    public void Damage(float amount)
    {
        health -= amount;
    }
}
