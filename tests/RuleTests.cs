/*
 * Checks the branches that the job tests pass through: which knife zones each flavour accepts, a
 * flavour that matches no fruit, the frame on which a level load takes effect, what outlives a
 * load, and the end states of the press and drink levels. Each test reaches its level with
 * Play.To, passing the flavour where the cut zones depend on it.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests {

    // Banana and PineApple cut over small zones (PineApple's second over rect1), Orrange and Kiwi over
    // big ones; a zone of the other set cuts nothing.
    [Theory]
    [InlineData("PineApple", "rect2", "rect", "rect1")]
    [InlineData("Orrange", "rect", "rect3", "rect5")]
    public void EachFlavourCutsOverItsOwnZones(string flavour, string otherZone, string first, string second) {
        To(4, flavour);
        // A drag over the other flavour's zone must leave slices s1 and s3 at their rest places of
        // -0.3 and 0.3.
        Do("wait 3.1", "drag Knife " + otherZone, "wait 0.5");
        Assert.Equal(-0.3, At("s1").localPosition.x, 3);
        Assert.Equal(0.3, At("s3").localPosition.x, 3);
        Do("drag Knife " + first, "drag Knife " + second, "wait 1.1");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void AFlavourThatMatchesNoFruitShowsNoneAndCutsNothing() {
        To(3);
        // No button offers Grape, so the message is sent to the filling level's root object
        // directly.
        GameObject.Find("4=GlassFilling").SendMessage("OnSBtnClick", "Grape");
        Do("click NextBtn", "wait 3.2");
        foreach (string fruit in new[] { "Banana", "Orrange", "PineApple", "Kiwi" }) {
            Assert.Null(GameObject.Find(fruit));
        }
        Do("drag Knife rect", "drag Knife rect2", "drag Knife rect3", "drag Knife rect5", "wait 1.1");
        // With no fruit shown, no drag over any zone cuts anything, so the level stays 4.
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LevelLoadTakesEffectAfterTheFrameSoTheInterstitialShowsFirst() {
        To(3);
        Do("click BananaBtn");
        Engine.Press(GameObject.Find("NextBtn"));
        // Release runs Next within the current frame, and the level stays 3 with its root still
        // present until Engine.Step ends the frame; so the interstitial line comes before the
        // "level 4" line.
        Engine.Release();
        Assert.Equal(3, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("4=GlassFilling"));
        Engine.Step();
        Assert.Equal(4, Application.loadedLevel);
        Assert.Null(GameObject.Find("4=GlassFilling"));
        Assert.True(Logged("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown") < Logged("level 4"));
    }

    [Fact]
    public void OnlySurvivingRootsOutliveALevelLoadAndTheTrayTakenOutIsLeft() {
        To(7);
        Assert.NotNull(GameObject.Find("GoingNext"));
        Assert.NotNull(GameObject.Find("AdMobAds"));
        // Tray and the level 6 root are gone, while GoingNext and AdMobAds remain.
        Assert.Null(GameObject.Find("Tray"));
        Assert.Null(GameObject.Find("7=FreeseWater"));
    }

    [Fact]
    public void ReleasingThePressStopsTheFilling() {
        To(9);
        Do("hold PressBtn 1");
        float filled = At("Slush").localScale.y;
        Assert.InRange(filled, 0.38f, 0.42f);
        Do("wait 1");
        // Once the press is released, a further second changes nothing, Indi1 stays opaque and
        // NextButton stays off.
        Assert.Equal(filled, At("Slush").localScale.y);
        Assert.Equal(1, Sprite("Indi1").color.a);
        Assert.False(On("NextButton"));
    }

    [Fact]
    public void TheEndLevelCompletesOnceAndBackReturnsToFilling() {
        To(10);
        Do("wait 1.6", "hold Glass 9.5", "wait 5");
        // After the glass is emptied and five more seconds pass, the Glass collider is off.
        Assert.False(GameObject.Find("Glass").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(-1.25, Sprite("Txt1").color.a, 2);
        Do("click BackBtn");
        Assert.Equal(9, Application.loadedLevel);
    }
}
