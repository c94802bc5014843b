/*
 * Plays each screen of the game through Play's text actions (click, wait, drag and hold) and
 * checks positions, sprite names, stored choices, level indices and log lines after the steps.
 * Every test starts from a fresh world through Levels.Start or Play.To, which replays the earlier
 * levels' steps with the given choices, so no test depends on another. The assembly disables
 * parallel runs because the engine is one static world. Waits are seconds of game time, so the
 * values asserted after them depend on those lengths.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job of the design, played from level 0.
/// </summary>
public class JobTests {

    [Fact]
    public void MainMenuBringsInItsButtonsThenPlaysAndRates() {
        Levels.Start();
        Do("click btnPlay", "wait 4.6");
        Assert.Equal(0, Application.loadedLevel);
        // These are the resting places that title, btnRateUS and btnPlay reach by the end of the
        // 4.6-second wait.
        Assert.Equal(2.74, At("title").position.y, 2);
        Assert.Equal(2.57, At("btnRateUS").position.x, 2);
        Assert.Equal(0, At("btnPlay").position.x, 2);
        Do("click btnRateUS");
        // Logged gives the index of the last matching log line or -1, so a value of 0 or more
        // means Rate Us wrote the store address to the log.
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.slushmaker") >= 0);
        Do("click btnPlay");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LoadingOpensLevelTwoTwoSecondsLater() {
        To(1);
        // The two waits fall 0.1 seconds either side of two seconds, so level 2 must open no
        // sooner than 1.9 seconds and no later than 2.1.
        Do("wait 1.9");
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void GlassPickDropsItInAndBackShowsAnInterstitial() {
        To(2);
        Do("wait 0.5");
        Assert.True(At("content").localPosition.x < -100);
        // NextBtn is clicked before any glass is picked and the level stays 2; ButterflyBtn then
        // drops SelectedGlass to y -1.97 within 0.6 seconds.
        Do("click NextBtn", "click ButterflyBtn", "wait 0.6");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(-1.97, At("SelectedGlass").localPosition.y, 2);
        // Picking a second glass first sends the shown glass off to the right (x above 1); only
        // after 0.9 more seconds does it show the new sprite and store its name.
        Do("click TallBtn", "wait 0.3");
        Assert.True(At("SelectedGlass").localPosition.x > 1);
        Do("wait 0.9");
        Assert.Equal("tall-glass", Sprite("SelectedGlass").spriteName);
        Assert.Equal("tall-glass", GameManager.Instance.GlassName);
        Assert.True(On("NextBtn") && On("BackBtn"));
        Assert.Equal(0, At("content").localPosition.x, 2);
        Do("click BackBtn");
        Assert.Equal(0, Application.loadedLevel);
        // The interstitial line must be logged by the time Back has loaded level 0.
        Assert.True(Logged("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown") >= 0);
    }

    [Fact]
    public void FlavourPickIsStoredAndBackReturnsWithAnInterstitial() {
        To(3);
        // CupBtn was picked while Play.To passed through level 2, so level 3 shows the glass
        // chosen on the previous level.
        Assert.Equal("cup-glass", Sprite("Glass").spriteName);
        // Next before a flavour is picked leaves the level at 3.
        Do("click NextBtn");
        Assert.Equal(3, Application.loadedLevel);
        Do("click KiwiBtn");
        Assert.Equal("Kiwi", GameManager.Instance.SlushFlavor);
        Assert.True(On("NextBtn") && On("BackBtn"));
        Do("click BackBtn");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Logged("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown") >= 0);
    }

    [Fact]
    public void KnifeCutsBothSlicesThenTheTrayLevelOpens() {
        To(4);
        // After 3.1 seconds the Banana and the Knife have reached their places, and the drags
        // below need both there.
        Do("wait 3.1");
        Assert.Equal(-0.742, At("Banana").localPosition.x, 3);
        Assert.Equal(1.2, At("Knife").localPosition.x, 2);
        // Particle is not a cut zone, so this drag changes nothing, and the Knife ends back at x
        // 1.2 after it. The rect cut moves slice s1 out to -1.21, while s3 stays at its rest place
        // of 0.3 until the second cut.
        Do("drag Knife rect", "drag Knife Particle", "wait 0.5");
        Assert.Equal(1.2, At("Knife").position.x, 2);
        Assert.Equal(-1.21, At("s1").localPosition.x, 2);
        Assert.Equal(0.3, At("s3").localPosition.x, 2);
        Do("drag Knife rect2", "wait 0.5");
        Assert.Equal(1.912, At("s3").localPosition.x, 2);
        // Right after the second cut the level is still 4; level 5 opens within the following half
        // second.
        Assert.Equal(4, Application.loadedLevel);
        Do("wait 0.5");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void TrayCellsFillFromTheBottleAndTheTrayGoesOn() {
        To(5);
        Do("click BlueBtn", "wait 3.1");
        Assert.Equal("Blue", Sprite("Tray").spriteName);
        Assert.Equal(2.39, At("Bottle").localPosition.x, 2);
        // Before dkn is clicked, a drag over rect leaves it at x -1; after the click, the same
        // drag moves it to 25.
        Do("drag Bottle rect");
        Assert.Equal(-1, At("rect").localPosition.x);
        Do("click dkn", "drag Bottle rect");
        Assert.Equal(25, At("rect").localPosition.x);
        // Zones rect1 to rect3 are poured 5.8 seconds apart, after the first pour over rect, and
        // one more wait lets the last one finish, so all four blue cells reach full height.
        for (int i = 1; i < 4; i++) {
            Do("wait 5.8", "drag Bottle rect" + i);
        }
        Do("wait 5.8");
        for (int i = 1; i <= 4; i++) {
            Assert.Equal(1, At("BlueCell" + i).localScale.y, 3);
        }
        // Only the cells of the chosen colour fill; RedCell1 stays at height 0.
        Assert.Equal(0, At("RedCell1").localScale.y);
        Do("click next");
        Assert.Equal(6, Application.loadedLevel);
        // The Tray is left under GoingNext, which outlives the load of level 6.
        Assert.Equal("GoingNext", At("Tray").parent.name);
    }

    [Fact]
    public void FreezerFreezesTheTrayThenMovesOnWithAnInterstitial() {
        To(6, colour: "Green");
        // After the door is clicked and 2 more seconds pass, Bar stands about halfway (0.5).
        Do("click Freser", "drag Tray rect", "wait 1.1", "click door", "wait 2");
        Assert.Equal(0.5, At("Bar").localScale.x, 1);
        // A click on Freser before freezing is done leaves the sprite Green; 2.1 seconds later a
        // click turns it to Greenf and BarBg is gone.
        Do("click Freser");
        Assert.Equal("Green", Sprite("Tray").spriteName);
        Do("wait 2.1", "click Freser");
        Assert.Equal("Greenf", Sprite("Tray").spriteName);
        Assert.Null(GameObject.Find("BarBg"));
        Do("wait 1.6", "click Next");
        Assert.Equal(7, Application.loadedLevel);
        // Comparing with the level 6 log line keeps an interstitial shown on an earlier level from
        // passing the test.
        Assert.True(Logged("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown") > Logged("level 6"));
    }

    [Fact]
    public void MixingMovesFruitThenIceIntoTheJug() {
        To(7, "PineApple", "Blue");
        Assert.Equal("PineApple", Sprite("FruitPiece").spriteName);
        Assert.Equal("BlueIce", Sprite("IcePiece").spriteName);
        Do("wait 4.1", "drag Fruit rect", "wait 3.4");
        // The fruit drag adds four children to the Jug, and the fourth ends turned 90 degrees
        // about z; the ice drag adds four more, giving 8.
        Assert.Equal(4, At("Jug").childCount);
        Assert.Equal(90, At("Jug").GetChild(3).eulerAngles.z, 1);
        Do("drag Ice rect", "wait 3.4");
        Assert.Equal(8, At("Jug").childCount);
        Do("click NextButton");
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal("GoingNext", At("Jug").parent.name);
    }

    [Fact]
    public void TurningTheHandleGrowsTheSlushToFull() {
        To(8, "Orrange");
        Do("wait 2.7");
        // After 2.7 seconds the Jug has been put under Motor.
        Assert.Equal("Motor", At("Jug").parent.name);
        Do("hold Handle 5.2");
        // Only the chosen flavour's slush grows: Orrange reaches full height while Banana keeps
        // 0.7.
        Assert.True(At("Orrange").localScale.y >= 1);
        Assert.Equal(0.7, At("Banana").localScale.y, 3);
        Do("click NextButton");
        Assert.Equal(9, Application.loadedLevel);
        Assert.True(Logged("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown") > Logged("level 8"));
    }

    [Fact]
    public void HoldingThePressFillsTheGlass() {
        To(9);
        Assert.Equal("Banana_g", Sprite("Slush").spriteName);
        // A short hold then a one-second hold bring Slush to 0.42; with four more seconds held it
        // stops between 0.67 and 0.69 and NextButton turns on.
        Do("hold PressBtn 0.05", "hold PressBtn 1");
        Assert.Equal(0.42, At("Slush").localScale.y, 2);
        Do("hold PressBtn 4");
        Assert.InRange(At("Slush").localScale.y, 0.67f, 0.69f);
        Assert.True(On("NextButton"));
        Do("click NextButton");
        Assert.Equal(10, Application.loadedLevel);
    }

    [Fact]
    public void DrinkingEmptiesTheGlassAndTheEndButtonsWork() {
        To(10);
        Do("wait 1.6", "hold Glass 0.05", "hold Glass 1");
        // The same two holds on the Glass lower Slush to 0.88, and 9.5 more seconds of holding
        // bring it to 0.1 or below.
        Assert.Equal(0.88, At("Slush").localScale.y, 2);
        Do("hold Glass 9.5");
        Assert.True(At("Slush").localScale.y <= 0.1f);
        Do("wait 3.1");
        // The end buttons are on 3.1 seconds after the glass is empty.
        Assert.True(On("BackBtn") && On("Home") && On("RateUs"));
        Do("click RateUs");
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=") > Logged("level 10"));
        Do("click Home");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EachLevelRequestsAdsAndLeavingDestroysTheBanner() {
        Levels.Start();
        Do("wait 0.1");
        Assert.True(Logged("banner YOUR_BANNER_AD_UNIT_ID shown") >= 0);
        Assert.True(Logged("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded") >= 0);
        // The first show logs the closed event, and a second show straight after logs that no
        // interstitial is ready.
        AdsHandler.ShowInterstatialAd();
        Assert.True(Logged("HandleInterstitialClosed event received") >= 0);
        AdsHandler.ShowInterstatialAd();
        Assert.True(Logged("Interstitial is not ready yet") >= 0);
        Do("wait 4.5", "click btnPlay");
        // The banner's destroyed line must be the log line right before "level 1", so leaving
        // level 0 destroys the banner just before the next level loads.
        Assert.Equal(Logged("level 1") - 1, Logged("banner YOUR_BANNER_AD_UNIT_ID destroyed"));
    }

    [Fact]
    public void DragFollowsThePointerReturnsOffTargetAndDropsTheJug() {
        To(4);
        Do("wait 3.1");
        var drag = GameObject.Find("Knife").GetComponent<Drag>();
        int events = 0;
        drag.ActionDownEvent += () => events += 1;
        drag.ActionMoveEvent += () => events += 10;
        // Each event adds a different power of ten, so 111 means down, move and up each fired
        // exactly once.
        drag.ActionUpEvent += () => events += 100;
        Engine.Press(drag.gameObject);
        Engine.MovePointer(new Vector3(0, 3, 0));
        Engine.Step();
        Assert.Equal(3, At("Knife").position.y, 3);
        // The release is not over a target, so the Knife goes back to y 1.
        Engine.Release();
        Assert.Equal(1, At("Knife").position.y, 3);
        Assert.Equal(111, events);

        To(8);
        Do("drag Jug rect", "wait 2.5");
        // Dropping the Jug on its zone removes its Drag, and the Jug settles at y 2.567.
        Assert.Null(GameObject.Find("Jug").GetComponent<Drag>());
        Assert.Equal(2.567, At("Jug").localPosition.y, 3);
    }

    [Fact]
    public void EffectsMoveTurnAndPulse() {
        Levels.Start();
        Do("wait 1");
        // One second in, the Background stands turned to 345 degrees about z.
        Assert.Equal(345, At("Background").eulerAngles.z, 0);
        Do("wait 3.6");
        // The values are sampled twice 0.25 seconds apart, so the test shows that title moves
        // right, btnPlay grows and btnRateUS changes size.
        float x = At("title").position.x, play = At("btnPlay").localScale.x, rate = At("btnRateUS").localScale.x;
        Do("wait 0.25");
        Assert.True(At("title").position.x > x);
        Assert.True(At("btnPlay").localScale.x > play);
        Assert.NotEqual(rate, At("btnRateUS").localScale.x);
        Do("click btnPlay", "wait 1");
        // One second into level 1, the Wheel has turned to about 210 degrees.
        Assert.InRange(At("Wheel").eulerAngles.z, 205, 215);
    }
}
