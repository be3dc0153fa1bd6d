using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty world with a new GameMgr after its first frame, as the example does.
/// </summary>
public abstract class GameTest
{
    protected readonly GameMgr game;
    protected readonly StatusScript player;

    protected GameTest()
    {
        EngineLoop.Clear();
        game = new GameObject("GameMgr").AddComponent<GameMgr>();
        player = game.player;
        EngineLoop.Step(0f);
    }

    protected static void Run(float _seconds)
    {
        for (float t = 0f; t < _seconds; t += 0.1f)
            EngineLoop.Step(0.1f);
    }
}
