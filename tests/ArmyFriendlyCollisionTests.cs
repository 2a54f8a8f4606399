/*
 * Checks ArmyFriendlyCollision. FriendlyEnter slows both groups of one player at once, and the
 * action stays listed until the groups part, either completes its path or is destroyed. At that
 * point NORMAL speed returns.
 */
using UnityEngine;
using Xunit;

public class ArmyFriendlyCollisionTests : Scene
{
    readonly SpriteGroup group1;
    readonly SpriteGroup group2;

    public ArmyFriendlyCollisionTests()
    {
        group1 = Group(player1, 10);
        // The second group stands 1 away, a squared distance of 1 with rangeSqr 1, which the first
        // test treats as still overlapping.
        group2 = Group(player1, 10, 1);
        Create<ArmyFriendlyCollision>().FriendlyEnter(group1, group2);
    }

    [Fact]
    public void SlowedWhileOverlappingThenNormalOnceApart()
    {
        Assert.Equal(eGroupSpeed.SLOW, group1.speed);
        Assert.Equal(eGroupSpeed.SLOW, group2.speed);
        Run(10);
        Assert.Equal(eGroupSpeed.SLOW, group1.speed);
        Assert.Single(ArmyActionManager.friendlyActions);

        // At x 2 the squared distance is 4, and both speeds return within five frames.
        group2.transform.position = new Vector3(2, 0, 0);
        Run(5);

        Assert.Equal(eGroupSpeed.NORMAL, group1.speed);
        Assert.Equal(eGroupSpeed.NORMAL, group2.speed);
        Assert.Empty(ArmyActionManager.friendlyActions);
    }

    [Fact]
    public void EndsWhenEitherCompletesItsPath()
    {
        Run(1);
        group2.pathComplete = true;
        Run(5);
        Assert.Equal(eGroupSpeed.NORMAL, group1.speed);
        Assert.Equal(eGroupSpeed.NORMAL, group2.speed);
        Assert.Empty(ArmyActionManager.friendlyActions);
    }

    [Fact]
    public void DestroyedGroupGivesTheOtherItsSpeedBack()
    {
        Run(1);
        group2.MarkForDestroy();
        Run(5);
        Assert.Equal(eGroupSpeed.NORMAL, group1.speed);
        Assert.Empty(ArmyActionManager.friendlyActions);
    }
}
