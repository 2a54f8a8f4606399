// The start: does the engine's and the scene's part, and no more. It creates the game's real
// classes on GameObjects of the Unity stand-in (stubs/UnityEngine), starts the encounters through
// their public calls, runs frames of 0.1 s and prints what the game's own classes computed.
// Usage: dotnet run --project example -- [A] [B] [G] [L]
//   A: soldiers in each group of player 1, B: in the group of player 2 it battles,
//   G: garrison of player 2's castle, L: the level whose routes are printed (defaults 120 80 30 1).
using System;
using UnityEngine;

static class Program
{
    static T Create<T>(string name, float x = 0) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, 0, 0);
        return gameObject.AddComponent<T>();
    }

    static SpriteGroup Group(string name, PlayerControl player, int soldiers, float x = 0)
    {
        SpriteGroup group = Create<SpriteGroup>(name, x);
        group.playerControl = player;
        group.totalCount = soldiers;
        group.rangeSqr = 1;
        return group;
    }

    static int ActionsLeft() => ArmyActionManager.castleActions.Count + ArmyActionManager.battleActions.Count
        + ArmyActionManager.friendlyActions.Count;

    static void Main(string[] args)
    {
        int[] numbers = { 120, 80, 30, 1 };
        for (int i = 0; i < args.Length && i < numbers.Length; i++)
            numbers[i] = int.Parse(args[i]);
        int a = numbers[0], b = numbers[1], g = numbers[2], level = numbers[3];

        // the scene
        Create<Camera>("Main Camera").transform.position = new Vector3(0, 10, -10);
        Billboard billboard = Create<Billboard>("Billboard");
        Create<GameUI>("GameUI");
        ArmyActionManager manager = Create<ArmyActionManager>("ArmyActionManager");
        PlayerControl player1 = Create<PlayerControl>("Player 1");
        player1.color = Color.blue;
        PlayerControl player2 = Create<PlayerControl>("Player 2");
        player2.color = Color.green;

        Castle castle = Create<Castle>("Castle", 50);
        castle.flag = Create<Flag>("Flag", 50);
        castle.playerControl = player2;
        castle.SetSoldierCount(g);
        castle.flag.StartCoroutine(castle.flag.SetNumber(g));
        castle.UpdateFlagColor(false);

        // the encounters
        SpriteGroup attacker = Group("Group 1 (player 1)", player1, a);
        SpriteGroup defender = Group("Group 2 (player 2)", player2, b);
        Create<ArmyBattle>("Battle").StartBattle(attacker, defender);
        Create<ArmyCastle>("Siege").StartBattle(Group("Siege group (player 1)", player1, a, 50), castle);
        SpriteGroup friendly1 = Group("Friendly group 1", player1, 10, 20);
        SpriteGroup friendly2 = Group("Friendly group 2", player1, 10, 20);
        Create<ArmyFriendlyCollision>("Friendly").FriendlyEnter(friendly1, friendly2);

        // the frames
        int frames = 0;
        do
        {
            PlayerLoop.RunFrame(0.1f);
            if (++frames == 20)
                friendly2.transform.position = new Vector3(30, 0, 0);   // after 2 s its path leads it away
        }
        while (frames < 600 && ActionsLeft() > 0);
        manager.StartNight();

        SpriteGroup winner = attacker ? attacker : defender;
        Console.WriteLine($"After {frames / 10f:F1} s of day:");
        Console.WriteLine(attacker && defender
            ? $"Battle: undecided at nightfall, {attacker.totalCount} against {defender.totalCount}"
            : winner ? $"Battle: {winner.gameObject.name} won with {winner.totalCount} survivors"
            : "Battle: both groups fell");
        Console.WriteLine($"Points: player 1 {player1.score}, player 2 {player2.score}");
        Console.WriteLine($"Castle: owner {castle.playerControl.gameObject.name}, garrison {castle.GetSoldierCount()}, "
            + $"flag number {castle.flag.number}, flag colour {castle.flag.color}, in battle {castle.inBattle}");
        Console.WriteLine($"Friendly groups: speeds {friendly1.speed} and {friendly2.speed}");
        Console.WriteLine($"Billboard forward: {billboard.transform.forward}");
        Console.WriteLine($"Actions left after nightfall: {ActionsLeft()}");

        Waypoints.SetWaypoints(level);
        if (Waypoints.waypoints == null)
        {
            Console.WriteLine($"Level {level} has no routes");
            return;
        }
        Console.WriteLine($"Level {level}: {Waypoints.waypoints.Length} routes, the first three:");
        for (int i = 0; i < 3 && i < Waypoints.waypoints.Length; i++)
        {
            int[] route = Waypoints.waypoints[i];
            Console.WriteLine($"  from {route[0]} to {route[1]} via {string.Join(", ", route[2..])}");
        }
    }
}
