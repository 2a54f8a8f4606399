using UnityEngine;
using Xunit;

// the game's state is static (managers, instances, Camera.main, the route table)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene holding a GameUI and an ArmyActionManager, and runs frames
/// through the stand-in's frame loop, as the example does.
/// </summary>
public abstract class Scene
{
    protected readonly GameUI gameUI;
    protected readonly ArmyActionManager manager;
    protected readonly PlayerControl player1;
    protected readonly PlayerControl player2;

    protected Scene()
    {
        PlayerLoop.DestroyAll();
        gameUI = Create<GameUI>();
        manager = Create<ArmyActionManager>();
        player1 = Create<PlayerControl>();
        player1.color = Color.blue;
        player2 = Create<PlayerControl>();
        player2.color = Color.green;
    }

    protected static T Create<T>(float x = 0) where T : Component, new()
    {
        GameObject gameObject = new GameObject(typeof(T).Name);
        gameObject.transform.position = new Vector3(x, 0, 0);
        return gameObject.AddComponent<T>();
    }

    protected static SpriteGroup Group(PlayerControl player, int soldiers, float x = 0)
    {
        SpriteGroup group = Create<SpriteGroup>(x);
        group.playerControl = player;
        group.totalCount = soldiers;
        group.rangeSqr = 1;
        return group;
    }

    protected static Castle CastleOf(PlayerControl owner, int garrison)
    {
        Castle castle = Create<Castle>();
        castle.flag = Create<Flag>();
        castle.playerControl = owner;
        castle.SetSoldierCount(garrison);
        castle.UpdateFlagColor(false);
        return castle;
    }

    /// <summary>Runs frames of 0.1 s.</summary>
    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            PlayerLoop.RunFrame(0.1f);
    }
}
