// The start: plays the Unity scene's part. It builds the managers and one object per script with
// its fields set, runs frames at 1/60 s and, between frames, does what a player does.
using System;
using UnityEngine;
using UnityEngine.UI;

// AddComponent on an active object sends Awake at once, so each manager's static instance is set
// as soon as it is added, before any script below it.
Add<GameManager>("GameManager");
QianDao qianDao = Add<QianDao>("QianDao");
uiManager ui = Add<uiManager>("uiRoot");
Add<MeiRiTaskManager>("MeiRiTaskManager");

// The rocket guide, its steps, the rocket button and the start animation's end
HuoJianJiaoCheng guide = Add<HuoJianJiaoCheng>("huojianJiaoCheng");
// Hiding the guide sends its script OnDisable, and Engine runs no Start or Update for it, or for
// the steps under it, while it stays hidden.
guide.gameObject.SetActive(false);
guide.jc1 = Hidden("jc1", guide.transform);
guide.jc2 = Hidden("jc2", guide.transform);
qianDao.huojianJiaoCheng = guide.gameObject;
Add<CheckIsOneHuoJian>("huojianEntry");
Run(1);
qianDao.jc1isok = true;
Run(1);
// GetInt gives 0 for a key never set, and PlayerPrefs.txt carries the oil count over from earlier
// runs, so the printed value depends on those runs too.
Console.WriteLine($"guide step 2 shown: {guide.jc2.activeSelf}, oil: {PlayerPrefs.GetInt("oil")}");
HuoJianOnBtn button = Add<HuoJianOnBtn>("huojianBtn");
button.showUIPath = "huojianPanel";
Run(1);
button.gameObject.SendMessage("OnMouseUpAsButton");
Run(1);
Console.WriteLine($"loaded {ui.transform.GetChild(0).gameObject.name}; guide shown: {guide.gameObject.activeSelf}");
// Instantiate copies only a name, so the loaded copy has no scripts; this panel and its start
// animation are built by hand instead.
huojianPanel panel = Add<huojianPanel>("huojianPanel");
panel.huojian = Hidden("huojian", panel.transform);
huojiana startAni = Add<huojiana>("startAni", panel.transform);
startAni.hjPanel = panel;
startAni.gameObject.SendMessage("HideStartAni");
Console.WriteLine($"rocket shown: {panel.huojian.activeSelf}");

// The lucky wheel spins on "ZpWorking" until it prints its prize
XinYunDaZhuanPan wheel = Add<XinYunDaZhuanPan>("zhuanpan");
wheel.turntable = Add<Image>("turntable", wheel.transform).gameObject;
wheel.EndRollRound = 3;
wheel.probabilities = new[] { Prize("oil x5", 0, 60, 50), Prize("coins x100", 120, 180, 30), Prize("chest", 240, 300, 20) };
Run(1);
// fireOut calls only the methods already registered for "ZpWorking", at once and in the order they
// were registered; the frame before it has run the wheel's Start.
KBEngine.Event.fireOut("ZpWorking");
// 600 frames of 1/60 s give the wheel 10 seconds of game time.
Run(600);
Console.WriteLine($"wheel stopped at z {wheel.turntable.transform.eulerAngles.z:F1}");

// A new furniture item's badge, then its details
PlayerPrefs.SetInt("newjiaju10001", 1);
GameObject item = new GameObject("item");
Image icon = Add<Image>("icon", item.transform);
icon.sprite = Resources.Load<Sprite>("item/10001");
Image badge = Add<Image>("new", icon.transform);
// No frame runs before the print below, so only this script's Awake and OnEnable, sent inside
// AddComponent, can have set the badge.
badge.gameObject.AddComponent<CqCheckNewJiaJu>();
Add<CqDownNewJiaJuBut>("details", item.transform);
Console.WriteLine($"badge shown: {badge.enabled}");

// A guide spotlight, two taps on the fridge, foam on the chest
GameObject mainCamera = new GameObject("Main Camera");
mainCamera.tag = "MainCamera";
mainCamera.AddComponent<Camera>();
CqZhiYinPos spot = Add<CqZhiYinPos>("zhiyin");
// Ten units in front of that camera: with its 60 degree field of view and 1920 by 1080 pixels,
// WorldToScreenPoint puts this point at about (1053.5, 586.8, 10).
spot.transform.position = new Vector3(1, 0.5f, 10);
spot.matImage = Add<Image>("mask");
Run(1);
GameObject fridge = new GameObject("bingxiangxiacheng");
fridge.AddComponent<bingxiangxiacheng>();
fridge.SendMessage("OnMouseDown");
fridge.SendMessage("OnMouseDown");
boxTrig chest = Add<boxTrig>("box");
chest.tx = Hidden("tx");
Collider2D foam = Add<Collider2D>("paomo");
foam.gameObject.tag = "paomo";
// The collider is the one argument, and Send passes it only to a method that takes a parameter.
chest.gameObject.SendMessage("OnTriggerEnter2D", foam);
Console.WriteLine($"chest effect shown: {chest.tx.activeSelf}, chest scale {chest.transform.localScale}");

// The third-person camera, the main-screen camera, a spinning UI object
GameObject hero = new GameObject("hero");
Transform target = Child("camera", hero.transform).transform;
target.localPosition = new Vector3(0, 1, 0);
cameraC third = Add<cameraC>("thirdCamera");
Run(1);
third.getCameraTarger(target);
// The wheel reads 0.3 for one frame and then 0; the 180 frames after it give 3 seconds to settle.
Hold("Mouse ScrollWheel", 0.3f, 1);
Run(180);
Console.WriteLine("third-person camera zoomed in: " + third.transform.position);
Input.Set("Fire2", 1);
Hold("Mouse X", 1, 9);
Input.Set("Fire2", 0);
// Turning the hero 180 degrees about y carries its child with it: the target stays at (0, 1, 0)
// but now faces -z.
hero.transform.eulerAngles = new Vector3(0, 180, 0);
Hold("Vertical", 1, 60);
Console.WriteLine("third-person camera behind the walking player: " + third.transform.position);
cameraFllow follow = Add<cameraFllow>("mainScreenCamera");
GameObject player = new GameObject("player");
// Tags are compared exactly, so the case of "player" matters; the player exists before the next
// frame, the one in which the follow camera's Start first runs.
player.tag = "player";
Child("camera", player.transform);
Run(1);
Console.WriteLine("main-screen camera: " + follow.transform.position);
cquiRot spinner = Add<cquiRot>("loading");
// eulerAngles reads back in the range 0 to 360, so a total turn of -60 about z prints as 300.0.
spinner.rot = new Vector3(0, 0, -6);
Run(10);
Console.WriteLine($"spinner at z {spinner.transform.eulerAngles.z:F1}");

// A memory card shows its face, then turns back once the bar has run out
fantuxingPanel cards = Add<fantuxingPanel>("fantuxingPanel");
cards.timeGo = Child("timeGo", null);
cards.timeGo.transform.position = new Vector3(3, 0, 0);
Image back = Add<Image>("card", cards.transform);
Image face = Add<Image>("image", Hidden("face", back.transform).transform);
fanfanleItem card = back.gameObject.AddComponent<fanfanleItem>();
card.ftxPanel = cards;
card.Init(7);
card.Show();
Run(13);
// Reading face.sprite.name needs the card to have set a sprite on the face image by this point.
Console.WriteLine($"card {face.sprite.name} turned to {card.transform.localEulerAngles.y:F0}");
card.Hide();
Run(24);
Console.WriteLine($"card turned to {card.transform.localEulerAngles.y:F0}, takes taps: {back.raycastTarget}");

static void Run(int frames)
{
    for (int i = 0; i < frames; i++)
    {
        Engine.Frame(1 / 60f);
    }
}

static void Hold(string name, float value, int frames)
{
    Input.Set(name, value);
    Run(frames);
    Input.Set(name, 0);
}

// With no parent the object sits at the scene root; under a hidden parent the new component gets
// no Awake until the parent is shown.
static T Add<T>(string name, Transform parent = null) where T : Component, new()
{
    return Child(name, parent).AddComponent<T>();
}

// The new object starts at the world origin and SetParent keeps that world position, so it does
// not move to its parent's position.
static GameObject Child(string name, Transform parent)
{
    GameObject go = new GameObject(name);
    go.transform.SetParent(parent);
    return go;
}

static GameObject Hidden(string name, Transform parent = null)
{
    GameObject go = Child(name, parent);
    go.SetActive(false);
    return go;
}

static XinYunDaZhuanPan.Probability Prize(string name, float start, float end, int weight)
{
    return new XinYunDaZhuanPan.Probability { rewardName = name, startDegree = start, endDegree = end, percentage = weight };
}
