/*
 * Checks that after one frame a Billboard at the origin turns toward the camera at x 3, with
 * forward x 1 and z 0.
 */
using UnityEngine;
using Xunit;

public class BillboardTests : Scene
{
    [Fact]
    public void FacesTheMainCameraAfterAFrame()
    {
        Create<Camera>(3);
        Billboard billboard = Create<Billboard>();
        Run(1);
        Assert.Equal(1f, billboard.transform.forward.x, 4);
        Assert.Equal(0f, billboard.transform.forward.z, 4);
    }
}
