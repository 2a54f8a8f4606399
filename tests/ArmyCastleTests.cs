/*
 * Checks ArmyCastle sieges. StartBattle halts the group and flies the battle colour. A won siege
 * hands the castle to the attacker, while an emptied, missing or same-owner attacker ends the
 * siege and the owner keeps the castle.
 */
using Xunit;

public class ArmyCastleTests : Scene
{
    [Fact]
    public void CaptureMakesTheSurvivorsTheGarrison()
    {
        Castle castle = CastleOf(player2, 3);
        SpriteGroup group = Group(player1, 10);
        Create<ArmyCastle>().StartBattle(group, castle);
        Assert.False(group.isMoving);
        Assert.True(castle.inBattle);
        Assert.Equal(Castle.BATTLE_COLOR, castle.flag.color);

        // 10 attackers against a garrison of 3 leave 7, which become both the garrison and the
        // flag number, and the group is destroyed.
        Run(30);

        Assert.Same(player1, castle.playerControl);
        Assert.Equal(7, castle.GetSoldierCount());
        Assert.Equal(7, castle.flag.number);
        Assert.Equal(player1.color, castle.flag.color);
        Assert.False(castle.inBattle);
        Assert.True(group == null);
        Assert.Empty(ArmyActionManager.castleActions);
    }

    [Fact]
    public void EmptiedOrMissingAttackerIsRemovedAndTheCastleKept()
    {
        Castle castle = CastleOf(player2, 10);
        SpriteGroup group = Group(player1, 3);
        Create<ArmyCastle>().StartBattle(group, castle);
        Castle other = CastleOf(player2, 10);
        ArmyCastle missing = Create<ArmyCastle>();
        missing.StartBattle(Group(player1, 10), other);
        // With its attacker set to null after StartBattle, this siege must still end and take the
        // other castle out of battle.
        missing.army = null;
        Run(30);
        Assert.False(other.inBattle);
        Assert.Same(player2, other.playerControl);
        Assert.Same(player2, castle.playerControl);
        // 3 attackers cost a garrison of 10 three soldiers, leaving 7.
        Assert.Equal(7, castle.GetSoldierCount());
        Assert.Equal(player2.color, castle.flag.color);
        Assert.False(castle.inBattle);
        Assert.True(group == null);
        Assert.Empty(ArmyActionManager.castleActions);
    }

    [Fact]
    public void OwnCastleEndsTheAttackAtTheFirstTick()
    {
        Castle castle = CastleOf(player1, 10);
        SpriteGroup group = Group(player1, 10);
        Create<ArmyCastle>().StartBattle(group, castle);
        Run(5);
        Assert.True(group == null);
        Assert.False(castle.inBattle);
        Assert.Same(player1, castle.playerControl);
        Assert.Empty(ArmyActionManager.castleActions);
    }
}
