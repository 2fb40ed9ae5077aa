/*
 * Covers small home-scene behaviours: the CqCheckNewJiaJu badge driven by a PlayerPrefs flag,
 * CqDownNewJiaJuBut clearing that flag, CqZhiYinPos writing a screen position into a mask
 * material, and the fridge and chest handlers. Results are read back through PlayerPrefs,
 * components and console lines. Handlers are invoked with SendMessage, not with real input.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : SceneTest
{
    public HomeTests()
    {
        // Every test here gets a MeiRiTaskManager in the scene, created before the test body runs.
        Add<MeiRiTaskManager>("MeiRiTaskManager");
    }

    [Fact]
    public void BadgeShowsOnlyForNewFurniture()
    {
        // The key is "newjiaju" followed by the icon's sprite name, "chair".
        PlayerPrefs.SetInt("newjiajuchair", 1);
        CqCheckNewJiaJu badge = Badge("chair");
        Assert.True(badge.image.enabled);

        PlayerPrefs.DeleteAll();
        badge.gameObject.SetActive(false);
        // The badge reads the flag when it is enabled, so it is toggled off and on to make it read
        // again after DeleteAll.
        badge.gameObject.SetActive(true);
        Assert.False(badge.image.enabled);
    }

    [Fact]
    public void OpeningTheDetailsMarksTheFurnitureSeen()
    {
        PlayerPrefs.SetInt("newjiajuchair", 1);
        CqCheckNewJiaJu badge = Badge("chair");
        // The details component is placed under the item (badge, then icon, then item). Adding it
        // resets the flag to 0, and the badge hides at once.
        Add<CqDownNewJiaJuBut>("details", badge.transform.parent.parent);
        Assert.Equal(0, PlayerPrefs.GetInt("newjiajuchair"));
        Assert.False(badge.image.enabled);
    }

    [Fact]
    public void SpotlightCentresOnTheObjectOnScreen()
    {
        GameObject main = new GameObject("Main Camera");
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        CqZhiYinPos ahead = Spotlight(new Vector3(0, 0, 10));
        CqZhiYinPos right = Spotlight(new Vector3(3, 0, 10));
        Frames(1);

        Material mat = ahead.matImage.material;
        Vector4 centre = mat.GetVector("_Center");
        Assert.Equal("ELTEFEN/CQZhiYin", mat.shader.name);
        Assert.Equal(60, mat.GetFloat("_Radius"));
        Assert.Equal(5, mat.GetFloat("_TransitionRange"));
        // A point 10 units straight ahead of a default camera is expected at (487, 266) in
        // _Center, and a point 3 units to the right must land further right.
        Assert.Equal(487, centre.x, 2);
        Assert.Equal(266, centre.y, 2);
        Assert.True(right.matImage.material.GetVector("_Center").x > centre.x);
    }

    [Fact]
    public void FridgeShowsTheInterstitialOnlyWhileOneIsReady()
    {
        GameObject fridge = new GameObject("fridge");
        fridge.AddComponent<bingxiangxiacheng>();
        fridge.SendMessage("OnMouseDown");
        // The second click logs only "bx", with no event and no interstitial.
        Assert.Equal(new[] { "bx", "event 冰箱下层点击", "show interstitial" }, Lines());
        fridge.SendMessage("OnMouseDown");
        Assert.Equal(new[] { "bx" }, Lines());
    }

    [Fact]
    public void ChestOpensOnlyForFoam()
    {
        boxTrig chest = Add<boxTrig>("chest");
        chest.transform.position = new Vector3(2, 3, 0);
        chest.tx = Hidden("tx");
        Collider2D other = Add<Collider2D>("other");
        chest.gameObject.SendMessage("OnTriggerEnter2D", other);
        Assert.False(chest.tx.activeSelf);
        // A collider without the "paomo" tag leaves the chest as it was.
        Assert.Equal(1, chest.transform.localScale.x);

        Collider2D foam = Add<Collider2D>("foam");
        foam.gameObject.tag = "paomo";
        chest.gameObject.SendMessage("OnTriggerEnter2D", foam);
        Assert.Equal(new[] { "play 得到宝箱" }, Lines());
        Assert.True(chest.tx.activeSelf);
        Near(chest.transform.position, chest.tx.transform.position);
        // After the "paomo" collider, a sound line has been logged and the chest has shrunk to
        // zero scale.
        Near(Vector3.zero, chest.transform.localScale);
    }

    // An item as the scene holds it: the icon's Image names the furniture, its child is the badge.
    private static CqCheckNewJiaJu Badge(string sprite)
    {
        GameObject item = new GameObject("item");
        Image icon = Add<Image>("icon", item.transform);
        icon.sprite = new Sprite { name = sprite };
        Image badge = Add<Image>("badge", icon.transform);
        return badge.gameObject.AddComponent<CqCheckNewJiaJu>();
    }

    private static CqZhiYinPos Spotlight(Vector3 position)
    {
        // Each spotlight gets its own mask Image, so the two materials are read separately.
        CqZhiYinPos spot = Add<CqZhiYinPos>("spot");
        spot.transform.position = position;
        spot.matImage = Add<Image>("mask");
        spot.xb = 7;
        spot.yb = -4;
        return spot;
    }
}
