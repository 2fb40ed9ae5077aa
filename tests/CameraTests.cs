/*
 * Drives cameraC through scroll zoom, right-button orbit, following a turned player and pulling in
 * in front of a wall, then checks that cameraFllow tracks a tagged player and that cquiRot spins.
 * Each check steps frames and reads transforms. Every input goes through Axis, which sets the axis
 * back to zero afterwards, so later frames see no leftover input.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    [Fact]
    public void ThirdPersonCameraFollowsZoomsOrbitsAndKeepsClearOfWalls()
    {
        GameObject player = new GameObject("player");
        Transform target = Child("camera", player.transform);
        target.localPosition = new Vector3(0, 1, 0);
        cameraC cc = Add<cameraC>("Main Camera");
        Frames(1);
        cc.getCameraTarger(target);
        Frames(10);
        // Ten frames settle the camera 8 units from the target, and the next check confirms it
        // looks straight at the target.
        Assert.Equal(8, Vector3.Distance(target.position, cc.transform.position), 3);
        Near(target.position, cc.transform.position + cc.transform.rotation * Vector3.forward * 8);

        Axis("Mouse ScrollWheel", 0.3f, 1);
        Assert.Equal(5, cc.desiredDistance, 3);
        Frames(300);
        Assert.Equal(5, Vector3.Distance(target.position, cc.transform.position), 2);

        Input.Set("Fire2", 1);
        Axis("Mouse X", 1, 3);
        // One unit of Mouse X held for three frames gives a yaw of 30, so the test expects 10
        // degrees per unit per frame while Fire2 is held.
        Assert.Equal(30, cc.transform.eulerAngles.y, 2);
        Axis("Mouse Y", -10, 1);
        Assert.Equal(80, cc.transform.eulerAngles.x, 2);
        Axis("Mouse Y", 8, 1);
        Input.Set("Fire2", 0);

        player.transform.eulerAngles = new Vector3(0, 90, 0);
        Axis("Vertical", 1, 60);
        Assert.Equal(90, cc.transform.eulerAngles.y, 1);
        // With the player turned to yaw 90 the camera looks along +x, so it sits 5 units behind
        // the target at (0, 1, 0), which is (-5, 1, 0).
        Near(new Vector3(-5, 1, 0), cc.transform.position);

        GameObject wall = new GameObject("wall");
        wall.AddComponent<BoxCollider>();
        wall.transform.position = new Vector3(-2.5f, 1, 0);
        wall.transform.localScale = new Vector3(0.2f, 3, 3);
        Frames(1);
        // The wall's near face is at x = -2.4, and after one frame the camera is expected 1.4
        // units from the target, on the target's side of that face.
        Near(new Vector3(-1.4f, 1, 0), cc.transform.position);
        Object.Destroy(wall);
        Frames(300);
        Assert.Equal(5, Vector3.Distance(target.position, cc.transform.position), 2);

        Axis("Mouse ScrollWheel", -5, 1);
        // This is checked exactly, so a large negative scroll is expected to stop at 20.
        Assert.Equal(20, cc.desiredDistance);
    }

    [Fact]
    public void MainScreenCameraFollowsThePlayerOnceOneExists()
    {
        cameraFllow follow = Add<cameraFllow>("Main Camera");
        Frames(2);
        Near(Vector3.zero, follow.transform.position);

        GameObject player = new GameObject("player");
        player.tag = "player";
        Child("camera", player.transform).localPosition = new Vector3(1, 1, 2);
        Frames(1);
        // The camera sits 8 units from the child at (1, 1, 2). Its offset (0, 4, -6.928) is 8 ×
        // sin 30 up and 8 × cos 30 back, which matches the 30-degree pitch.
        Near(new Vector3(1, 5, -4.928f), follow.transform.position);
        Assert.Equal(30, follow.transform.eulerAngles.x, 3);

        player.transform.position = new Vector3(3, 0, 0);
        Frames(1);
        // The whole 3-unit move shows up after one frame, with no smoothing lag.
        Near(new Vector3(4, 5, -4.928f), follow.transform.position);
    }

    [Fact]
    public void SpinningUiTurnsEveryFrame()
    {
        cquiRot spin = Add<cquiRot>("spin");
        spin.rot = new Vector3(0, 0, 5);
        Frames(10);
        // The angle grows by 5 degrees a frame for 10 frames, whatever the 1/60 frame time.
        Assert.Equal(50, spin.transform.eulerAngles.z, 2);
    }

    private static void Axis(string name, float value, int frames)
    {
        Input.Set(name, value);
        Frames(frames);
        Input.Set(name, 0);
    }
}
