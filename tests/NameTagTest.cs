/*
 * Checks that a name tag turns with its player: after a second of diagonal stick, the tag's
 * forward has changed and equals the unit vector from the tag to the main camera.
 */
using UnityEngine;
using Xunit;

public class NameTagTest
{
    [Fact]
    public void NameTagsTurnTowardTheMainCameraAsTheirPlayerMoves()
    {
        Play.Load();
        var tag = Object.FindObjectsOfType<AllwaysFaceCamera>()[0].transform;
        var before = tag.forward;
        Play.Type("pad 1 1 1 -", "wait 1");
        var toCamera = GameScene.mainCamera.transform.position - tag.position;
        Assert.NotEqual(before.ToString(), tag.forward.ToString());
        Assert.Equal((toCamera * (1 / toCamera.magnitude)).ToString(), tag.forward.ToString());
    }
}
