/*
 * Checks that SetWaypoints selects the static LevelNArray table for levels 1 to 12 and clears any
 * earlier choice for 0 or 13, and that ResetWaypoints clears it.
 */
using Xunit;

public class WaypointsTests
{
    [Fact]
    public void EachLevelSelectsItsOwnTable()
    {
        for (int level = 1; level <= 12; level++)
        {
            Waypoints.SetWaypoints(level);
            // The expected table is read by reflection, by field name.
            object table = typeof(Waypoints).GetField("Level" + level + "Array").GetValue(null);
            Assert.Same(table, Waypoints.waypoints);
        }
    }

    [Fact]
    public void UnknownLevelClearsTheTableSelectedBefore()
    {
        foreach (int level in new[] { 0, 13 })
        {
            Waypoints.SetWaypoints(2);
            Waypoints.SetWaypoints(level);
            Assert.Null(Waypoints.waypoints);
        }
    }

    [Fact]
    public void ResetClearsTheSelection()
    {
        Waypoints.SetWaypoints(3);
        Waypoints.ResetWaypoints();
        Assert.Null(Waypoints.waypoints);
    }
}
