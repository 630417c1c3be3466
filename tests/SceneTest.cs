using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene is one static whole, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a newly loaded scene, the example's.
/// </summary>
public abstract class SceneTest
{
    protected Scene scene = Load();

    protected static Scene Load(EnemyType enemyType = EnemyType.SimpleApe, State state = State.PATROL)
    {
        Engine.Reset();
        return new Scene(enemyType, state);
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(deltaTime);
        }
    }

    // What the console shows while the action runs.
    protected static string Console(Action action)
    {
        TextWriter shown = System.Console.Out;
        StringWriter written = new StringWriter();
        System.Console.SetOut(written);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(shown);
        }
        return written.ToString();
    }
}
