/*
 * Checks ArmyBattle. Both groups stop at StartBattle, and the battle ends when one side is gone,
 * destroyed elsewhere or null. The remaining group then moves again and its player scores one win.
 */
using Xunit;

public class ArmyBattleTests : Scene
{
    [Fact]
    public void LargerGroupWinsMovesOnAndScores()
    {
        SpriteGroup large = Group(player1, 5);
        SpriteGroup small = Group(player2, 3);
        ArmyBattle battle = Create<ArmyBattle>();
        battle.StartBattle(large, small);
        Assert.False(large.isMoving);
        Assert.False(small.isMoving);

        // Thirty frames resolve 5 against 3, leaving the larger group 5 - 3 = 2 soldiers.
        Run(30);

        Assert.True(small == null);
        Assert.True(large != null);
        Assert.Equal(2, large.totalCount);
        Assert.True(large.isMoving);
        Assert.Equal(PlayerControl.WIN_BATTLE_POINTS, player1.score);
        Assert.Equal(0, player2.score);
        Assert.True(battle == null);
    }

    [Fact]
    public void GroupDestroyedElsewhereOrMissingHandsTheWinToTheOther()
    {
        SpriteGroup survivor = Group(player1, 5);
        SpriteGroup lost = Group(player2, 50);
        Create<ArmyBattle>().StartBattle(survivor, lost);
        SpriteGroup other = Group(player1, 5);
        ArmyBattle missing = Create<ArmyBattle>();
        missing.StartBattle(Group(player2, 50), other);
        Run(1);
        lost.MarkForDestroy();
        // Both battles must end within five frames, each crediting player 1 with
        // WIN_BATTLE_POINTS.
        missing.army1 = null;
        Run(5);
        Assert.True(survivor.isMoving);
        Assert.True(other.isMoving);
        Assert.Equal(2 * PlayerControl.WIN_BATTLE_POINTS, player1.score);
        Assert.Empty(ArmyActionManager.battleActions);
    }

    [Fact]
    public void TicksComeFasterAsTheFightGrows()
    {
        SpriteGroup big = Group(player1, 600);
        Create<ArmyBattle>().StartBattle(big, Group(player2, 600));
        SpriteGroup small = Group(player1, 10);
        Create<ArmyBattle>().StartBattle(small, Group(player2, 10));

        // the first tick waits 0.5 s, then 0.1 s at 1000 soldiers or more, about 0.5 s for a few
        Run(10);

        // In 1 s the group of 600 loses 6, while the group of 10 loses only 2.
        Assert.Equal(600 - 6, big.totalCount);
        Assert.Equal(10 - 2, small.totalCount);
    }
}
