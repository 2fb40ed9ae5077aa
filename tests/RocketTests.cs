/*
 * Exercises the rocket guide and button against a QianDao, GameManager and uiManager built fresh
 * for each test. CheckIsOneHuoJian opens QianDao's guide object while PlayerPrefs "OneHuoJian" is
 * not 1. HuoJianJiaoCheng switches its steps on QianDao's jc1isok and jc2isok flags and finally
 * sets that key. HuoJianOnBtn loads a panel prefab under the uiManager unless GameManager's
 * ishuojian is set.
 */
using UnityEngine;
using Xunit;

public class RocketTests : SceneTest
{
    private QianDao qianDao;
    private GameManager game;
    private uiManager ui;

    public RocketTests()
    {
        qianDao = Add<QianDao>("QianDao");
        // The guide object starts hidden so each test can see whether something opened it.
        qianDao.huojianJiaoCheng = Hidden("huojianJiaoCheng");
        game = Add<GameManager>("GameManager");
        ui = Add<uiManager>("uiRoot");
    }

    [Fact]
    public void GuideOpensWhileNotDoneAndGivesOilOnce()
    {
        GameObject check = new GameObject("check");
        check.AddComponent<CheckIsOneHuoJian>();
        Assert.True(qianDao.huojianJiaoCheng.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("oil"));

        qianDao.huojianJiaoCheng.SetActive(false);
        check.SetActive(false);
        check.SetActive(true);
        Assert.True(qianDao.huojianJiaoCheng.activeSelf);
        // Re-enabling opens the guide again, but oil stays at 5, not 10, so it is granted only
        // once.
        Assert.Equal(5, PlayerPrefs.GetInt("oil"));

        PlayerPrefs.SetInt("OneHuoJian", 1);
        qianDao.huojianJiaoCheng.SetActive(false);
        check.SetActive(false);
        check.SetActive(true);
        // Once "OneHuoJian" is 1, enabling the check no longer opens the guide.
        Assert.False(qianDao.huojianJiaoCheng.activeSelf);
    }

    [Fact]
    public void GuideStepsFollowTheSignInFlags()
    {
        HuoJianJiaoCheng guide = Add<HuoJianJiaoCheng>("guide");
        guide.jc1 = Hidden("jc1");
        guide.jc2 = Hidden("jc2");
        Frames(1);
        Assert.True(guide.jc1.activeSelf);
        Assert.False(guide.jc2.activeSelf);

        qianDao.jc1isok = true;
        Frames(1);
        Assert.False(guide.jc1.activeSelf);
        Assert.True(guide.jc2.activeSelf);
        // The first flag alone swaps the steps but does not mark the guide finished.
        Assert.Equal(0, PlayerPrefs.GetInt("OneHuoJian"));

        qianDao.jc2isok = true;
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("OneHuoJian"));
        Assert.False(guide.gameObject.activeSelf);
    }

    [Fact]
    public void RocketButtonClickLoadsThePanel()
    {
        HuoJianOnBtn button = Button();
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(qianDao.jc2isok);
        Assert.Contains("play btnCommon", Lines());
        // The panel is loaded by the name in showUIPath and added as the uiManager's first child.
        Assert.Equal("huojianPanel(Clone)", ui.transform.GetChild(0).gameObject.name);
        Frames(4);
        // Four frames after the click the button's scale is below 0.95, so the click also starts a
        // press-scale effect.
        Assert.True(button.transform.localScale.x < 0.95f);
    }

    [Fact]
    public void RocketButtonIgnoresClicksWhileTheGameLoads()
    {
        HuoJianOnBtn button = Button();
        game.ishuojian = true;
        button.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.False(qianDao.jc2isok);
        Assert.Empty(Lines());
        // With ishuojian set, the click sets no flag, logs nothing and adds no panel.
        Assert.Equal(0, ui.transform.childCount);
    }

    [Fact]
    public void StartAnimationEndShowsTheRocket()
    {
        huojianPanel panel = Add<huojianPanel>("huojianPanel");
        panel.huojian = Hidden("huojian");
        huojiana start = Add<huojiana>("startAni");
        start.hjPanel = panel;
        start.gameObject.SendMessage("HideStartAni");
        Assert.False(start.gameObject.activeSelf);
        Assert.True(panel.huojian.activeSelf);
    }

    private HuoJianOnBtn Button()
    {
        HuoJianOnBtn button = Add<HuoJianOnBtn>("huojianBtn");
        button.showUIPath = "huojianPanel";
        // One frame lets the button start up, and Lines() drops the setup output so assertions see
        // only what the click prints.
        Frames(1);
        Lines();
        return button;
    }
}
