/*
 * Checks the life of an action in ArmyActionManager's static lists. It joins its list only once
 * frames run and is ticked unless GameUI reports a pause. It leaves the list when it finishes,
 * when it is removed, or at nightfall, and its object is destroyed when it finishes.
 */
using Xunit;

public class ArmyActionManagerTests : Scene
{
    ArmyBattle Battle(SpriteGroup armyA, SpriteGroup armyB)
    {
        ArmyBattle battle = Create<ArmyBattle>();
        battle.StartBattle(armyA, armyB);
        return battle;
    }

    [Fact]
    public void ActionRegistersInStartAndIsTickedByUpdate()
    {
        SpriteGroup group = Group(player1, 10);
        ArmyBattle battle = Battle(group, Group(player2, 10));
        // StartBattle alone leaves the list empty; five frames of 0.1 s list the battle and take
        // one soldier from the group.
        Assert.Empty(ArmyActionManager.battleActions);
        Run(5);
        Assert.Same(battle, Assert.Single(ArmyActionManager.battleActions));
        Assert.Equal(9, group.totalCount);
    }

    [Fact]
    public void NothingTicksWhileGameplayIsPaused()
    {
        SpriteGroup group = Group(player1, 10);
        Battle(group, Group(player2, 1));
        // Paused for 2 s, the group keeps all 10 soldiers, yet the battle stays listed.
        gameUI.gamePlayPaused = true;
        Run(20);
        Assert.Equal(10, group.totalCount);
        Assert.Single(ArmyActionManager.battleActions);
    }

    [Fact]
    public void FinishedActionIsRemovedAndDestroyed()
    {
        ArmyBattle battle = Battle(Group(player1, 10), Group(player2, 1));
        Run(5);
        Assert.Empty(ArmyActionManager.battleActions);
        Assert.True(battle.gameObject == null);
    }

    [Fact]
    public void RemovedActionIsNoLongerTicked()
    {
        SpriteGroup group = Group(player1, 10);
        ArmyBattle battle = Battle(group, Group(player2, 10));
        Run(1);
        ArmyActionManager.RemoveBattleAction(battle);
        Run(20);
        Assert.Equal(10, group.totalCount);
        Assert.Empty(ArmyActionManager.battleActions);
    }

    [Fact]
    public void NightfallEndsEveryActionUnresolved()
    {
        SpriteGroup group = Group(player1, 10);
        Battle(group, Group(player2, 10));
        Castle castle = CastleOf(player2, 10);
        Create<ArmyCastle>().StartBattle(Group(player1, 10), castle);
        SpriteGroup friendly = Group(player1, 10);
        Create<ArmyFriendlyCollision>().FriendlyEnter(friendly, Group(player1, 10));
        Run(1);

        // After nightfall the counts stay at 10 and the castle keeps its owner's colour, but the
        // friendly group stays SLOW.
        manager.StartNight();
        Run(20);

        Assert.Empty(ArmyActionManager.battleActions);
        Assert.Empty(ArmyActionManager.castleActions);
        Assert.Empty(ArmyActionManager.friendlyActions);
        Assert.False(castle.inBattle);
        Assert.Equal(player2.color, castle.flag.color);
        Assert.Equal(10, group.totalCount);
        Assert.Equal(10, castle.GetSoldierCount());
        Assert.Equal(eGroupSpeed.SLOW, friendly.speed);
    }
}
