using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : SceneTest
{
    [Theory]
    [InlineData(EnemyType.BatApe, true)]
    [InlineData(EnemyType.BatMonster, true)]
    [InlineData(EnemyType.SimpleApe, false)]
    public void StartShowsTheBatOnlyForBatTypesAndRunsTheFsm(EnemyType enemyType, bool batShown)
    {
        scene = Load(enemyType, State.IDLE);
        Frames(1);
        Assert.Equal(batShown, scene.settings.batWeapon.activeSelf);
        Assert.Equal(5, scene.settings.sphereCollider.radius);
        Assert.InRange(scene.settings.randAttack, 1, 2);
        Assert.True(scene.fsm.alive);
        Assert.True(scene.enemy.GetComponent<NavMeshAgent>().isStopped);
    }
}
