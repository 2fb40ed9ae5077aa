/*
 * Walks one fanfanleItem through Init, Show and Hide, counting frames to check the flip angle,
 * which side is drawn and when clicks are taken. Init(n) is expected to name the face sprite 10000
 * + n, as 3 gives "10003" and 12 gives "10012".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CardTests : SceneTest
{
    [Fact]
    public void CardShowsItsFaceAndTurnsBackAfterTheBar()
    {
        fantuxingPanel panel = Add<fantuxingPanel>("fantuxingPanel");
        panel.timeGo = new GameObject("timeGo");
        panel.timeGo.transform.position = new Vector3(3, 0, 0);
        Image back = Add<Image>("card");
        GameObject face = Child("face", back.transform).gameObject;
        Image faceImage = Add<Image>("image", face.transform);
        fanfanleItem card = back.gameObject.AddComponent<fanfanleItem>();
        card.ftxPanel = panel;

        card.Init(3);
        Frames(1);
        Assert.Equal(0, card.transform.localEulerAngles.y, 3);
        Assert.True(back.enabled && back.raycastTarget);
        Assert.False(face.activeSelf);
        Assert.Equal("10003", faceImage.sprite.name);

        card.Show();
        // Clicks stop at once, before the flip starts.
        Assert.False(back.raycastTarget);
        Frames(6);
        // The card turns 90 degrees in 6 frames, 15 degrees a frame, and the face swaps in at the
        // halfway point.
        Assert.Equal(90, card.transform.localEulerAngles.y, 2);
        Assert.False(back.enabled);
        Assert.True(face.activeSelf);
        Frames(6);
        Assert.Equal(180, card.transform.localEulerAngles.y, 2);

        card.Hide();
        Frames(11);
        Assert.Equal(180, card.transform.localEulerAngles.y, 2);
        // Hide holds the face for 11 frames and is turning back by frame 18, when the panel's
        // timeGo has been moved to x 0.
        Frames(7);
        Assert.Equal(0, panel.timeGo.transform.position.x);
        Assert.Equal(90, card.transform.localEulerAngles.y, 2);
        Assert.True(back.enabled);
        Assert.False(face.activeSelf || back.raycastTarget);
        Frames(6);
        Assert.Equal(0, card.transform.localEulerAngles.y, 2);
        // Clicks come back only once the card lies flat again.
        Assert.True(back.raycastTarget);

        card.Init(12);
        Assert.Equal("10012", faceImage.sprite.name);
    }
}
