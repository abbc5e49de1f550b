/*
 * Builds the example scene anew for each test and drives the game through its public members and
 * events. It checks what the stub engine, ad client, store and analytics list then hold. Static
 * state shared between tests is put back each time, either in Build or in finally blocks:
 * Purchaser's store, the analytics events, and the noFill, paying and platform switches. Tests
 * that must act before core.Start runs call Build and RunFrame themselves instead of Start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Android;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// First-commit classes keep static state (Purchaser's store), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    // A new start of the game: Purchaser's store is made anew, as when the program starts.
    static core Build() {
        typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // AppMetrica.Instance is one static object, so its events are cleared to make counts cover
        // this test alone.
        AppMetrica.Instance.events.Clear();
        return Scene.Build();
    }

    static core Start() {
        core game = Build();
        // One frame runs core.Start, which sets up ads, purchases, skins and the tunnel before the
        // test acts.
        Engine.RunFrame(0.02f);
        return game;
    }

    [Fact]
    public void CoreStartsEveryPart() {
        // The console is redirected before the first frame, so lines written while the parts
        // start, such as the store's result, land in log.
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        core game = Start();
        // The copy of the first skin's prefab is named after the prefab plus (Clone).
        Assert.Equal("negr(Clone)", game.animatorSQ.animator.name);
        Assert.Equal(9, game.tunel.framesTunel.Count);
        Assert.Contains("OnInitialized: PASS", log.ToString());
        Assert.Contains("ads: Rewarded Video loaded", AppMetrica.Instance.events);
    }

    [Fact]
    public void SkinNextBuyApplyAndReset() {
        AnimatorSQ skins = Start().animatorSQ;
        List<int> indexes = new List<int>();
        skins.eventUpdateCurrentSkin += indexes.Add;
        GameObject first = skins.animator.gameObject;
        skins.SkinNext();
        Assert.Equal("cj(Clone)", skins.animator.name);
        // After SkinNext the old skin's object is destroyed, and the engine's == treats a
        // destroyed object as null.
        Assert.True(first == null);
        Assert.False(skins.IsDoneBuy());
        // cj is not owned yet, so every material on its body is expected to be black.
        Assert.All(skins.animatorScript.goPlayer.GetComponent<Renderer>().materials, m => Assert.Equal("black", m.name));
        skins.SetBuy();
        skins.ApplySkin();
        // In the order negr, cj, stickman, cj has index 1, the value expected in the shared save.
        Assert.Equal(1, Singleton<SaveManager>.Instance.saveUse.currentPlayer);
        Assert.True(skins.IsCurrentSelection());
        skins.SkinNext();
        // Two steps forward from cj pass stickman and wrap round to negr, and one step back then
        // wraps to stickman.
        skins.SkinNext();
        Assert.Equal("negr(Clone)", skins.animator.name);
        skins.SkinBack();
        Assert.Equal("stickman(Clone)", skins.animator.name);
        // ResetSkin returns to the applied skin, cj, and since cj is owned no material stays
        // black.
        skins.ResetSkin();
        Assert.Equal("cj(Clone)", skins.animator.name);
        Assert.DoesNotContain(skins.animatorScript.goPlayer.GetComponent<Renderer>().materials, m => m.name == "black");
        Assert.Equal(new[] { 1, 2, 3, 0, -1, 2, 1 }, indexes);
    }

    [Fact]
    public void AnimationEvents() {
        core game = Start();
        AnimatorScript events = game.animatorSQ.animatorScript;
        bool complete = false;
        events.eventCompletePlayBack += () => complete = true;
        events.EventCompletePlayBack();
        Assert.True(complete);
        Assert.False(game.managerSound.IsPlaySoundBonusForceMove);
        events.PlaySoundForceMove();
        Assert.True(game.managerSound.soundBonusForceMove.isPlaying);
    }

    [Fact]
    public void TunnelLaidOutAndWrappedBothWays() {
        core game = Start();
        Transform node = game.tunel.tunel_node;
        // Frames are expected 37.908 apart, going down from frame 2 at 0: frame 0 at 75.816 and
        // frame 8 at -227.448.
        for (int i = 0; i < 9; i++) {
            Assert.Same(node, game.tunel.framesTunel[i].transform.parent);
            Assert.Equal(-(i - 2) * 37.908f, game.tunel.framesTunel[i].transform.localPosition.y, 3);
        }
        // Starting at 37.5, one frame of 50 × 0.02 = 1 reaches 38.5, which is past one spacing, so
        // the node is expected back by 37.908 at 0.592.
        node.localPosition = Vector3.up * 37.5f;
        Engine.RunFrame(0.02f);
        Assert.Equal(38.5f - 37.908f, node.localPosition.y, 3);
        // The same wrap the other way: -37.5 less 1 is -38.5, which is expected forward by 37.908
        // at -0.592.
        game.speed = -50;
        node.localPosition = Vector3.up * -37.5f;
        Engine.RunFrame(0.02f);
        Assert.Equal(37.908f - 38.5f, node.localPosition.y, 3);
        // Frame 0 is expected at its laid-out place, 2 × 37.908.
        Assert.Equal(75.816f, game.tunel.framesTunel[0].transform.localPosition.y, 3);
    }

    [Fact]
    public void DecorMovesEachFrame() {
        Start();
        Transform rotating = UnityEngine.Object.FindObjectOfType<RotateObject>().transform;
        Transform moving = UnityEngine.Object.FindObjectOfType<TranslateObject>().transform;
        // After Start's frame the clock reads 0.02, and these two frames bring it to 4.02 and then
        // 8.02.
        Engine.RunFrame(4f);
        Assert.Equal(1.04f, moving.position.x, 3);
        Engine.RunFrame(4f);
        Assert.Equal(4.96f, moving.position.x, 3);
        // 8.02 is the deltaTime of all three frames, 0.02 + 4 + 4, since the first frame ran
        // Update after Start.
        Assert.Equal(7 * 8.02f, rotating.localEulerAngles.y, 3);
        UnityEngine.Object.FindObjectOfType<RotateObject>().rotate = false;
        Engine.RunFrame(4f);
        Assert.Equal(7 * 8.02f, rotating.localEulerAngles.y, 3);
    }

    [Fact]
    public void LabelFollowsSystemAndChosenLanguage() {
        // The culture is set before the start, so systemLanguage reads Portuguese, the first word
        // of Portuguese (Brazil), and the game picks PT.
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        Start();
        Text text = UnityEngine.Object.FindObjectOfType<Text>();
        Assert.Equal(Language.PT, TLabelLocalize.Instance.Language);
        Assert.Equal("Jogar", text.text);
        // Changing the language must update the existing label at once, with no frame run.
        TLabelLocalize.Instance.Language = Language.DE;
        Assert.Equal("Spielen", text.text);
    }

    [Fact]
    public void TableSkipsBrokenLinesAndShowsUnknownKeys() {
        Start();
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        TLabelLocalize localize = TLabelLocalize.Instance;
        Assert.Equal("---", localize.GetTextByKey("no such key"));
        // The new table holds key\text lines, and setting Language loads it: the line with no
        // backslash is logged and skipped, and the others are kept.
        localize.dataTextAsset = "play\\Go\nbroken line\nshop\\Buy";
        localize.Language = Language.NONE;
        Assert.Contains("Error Language: broken line", log.ToString());
        Assert.Equal("Buy", localize.GetTextByKey("shop"));
        // The scene's label has the key play, so it now shows Go.
        Assert.Equal("Go", UnityEngine.Object.FindObjectOfType<Text>().text);
    }

    [Fact]
    public void FourInterstitialsThenARewardedVideo() {
        AppodealDemo ads = Start().appodealDemo;
        int complete = 0, money = 0;
        ads.eventCompleteAppodeal += () => complete++;
        ads.eventTakeMoneyReward += () => money++;
        // Five calls are expected to give four interstitials and one rewarded video, all five
        // raising eventCompleteAppodeal and the video paying money once.
        for (int i = 0; i < 5; i++)
            ads.showInterstitial();
        Assert.Equal(4, AppMetrica.Instance.events.Count(e => e == "ads: Interstitial closed"));
        Assert.Contains("ads: Rewarded Video closed, finished:True", AppMetrica.Instance.events);
        Assert.Equal(5, complete);
        Assert.Equal(1, money);
        // The sixth call is expected to show an interstitial again.
        ads.showInterstitial();
        Assert.Equal(5, AppMetrica.Instance.events.Count(e => e == "ads: Interstitial closed"));
    }

    [Fact]
    public void BonusRewardClearsItsFlag() {
        AppodealDemo ads = Start().appodealDemo;
        int bonus = 0, money = 0, breaks = 0;
        ads.eventTakeBonusReward += () => bonus++;
        ads.eventTakeMoneyReward += () => money++;
        ads.eventTakeBonusRewardBreak += () => breaks++;
        ads.isLifeRevertBonusWait = true;
        ads.showRewardedVideo();
        Assert.Equal(1, bonus);
        Assert.False(ads.isLifeRevertBonusWait);
        ads.showRewardedVideo();
        Assert.Equal(1, money);
        // The player closes the bonus-life video early: the wait breaks, and the next reward is coins.
        ads.isLifeRevertBonusWait = true;
        ads.onRewardedVideoClosed(false);
        Assert.Equal(1, breaks);
        ads.showRewardedVideo();
        Assert.Equal(1, bonus);
        Assert.Equal(2, money);
    }

    [Fact]
    public void NoFillRaisesTheErrors() {
        // noFill is static, so it is set before Build and cleared in finally for the other tests.
        AndroidAppodealClient.noFill = true;
        try {
            // Build without the frame, so the handlers are attached before core.Start initializes
            // the ads.
            AppodealDemo ads = Build().appodealDemo;
            int interstitialErrors = 0, videoErrors = 0, breaks = 0;
            ads.eventErrorAppodealInterstitial += () => interstitialErrors++;
            ads.eventErrorAppodealRewardVideo += () => videoErrors++;
            ads.eventTakeBonusRewardBreak += () => breaks++;
            Engine.RunFrame(0.02f);
            Assert.Equal(1, videoErrors);
            Assert.Equal(1, breaks);
            Assert.False(ads.IsAppodealRewardReady());
            ads.showInterstitial();
            // One show call is expected to give two errors, so the failed load at start-up counts
            // as well as the show.
            Assert.Equal(2, interstitialErrors);
        } finally {
            AndroidAppodealClient.noFill = false;
        }
    }

    [Fact]
    public void PaidPurchasesRaiseTheirEventsAndUnpaidNone() {
        Purchaser purchaser = Start().purchaser;
        List<int> cash = new List<int>();
        int adsOff = 0;
        purchaser.eventBuyCach += cash.Add;
        purchaser.eventBuyADSSkip += () => adsOff++;
        // paying is off, so the store declines both purchases and no event is expected.
        purchaser.BuyConsumable1();
        purchaser.BuyNonConsumable();
        Assert.Empty(cash);
        Assert.Equal(0, adsOff);
        UnityPurchasing.paying = true;
        try {
            purchaser.BuyConsumable1();
            purchaser.BuyConsumable2();
            purchaser.BuyConsumable3();
            purchaser.BuyNonConsumable();
        } finally {
            UnityPurchasing.paying = false;
        }
        // The three consumables are expected to pay 250, 500 and 1000, in call order.
        Assert.Equal(new[] { 250, 500, 1000 }, cash);
        Assert.Equal(1, adsOff);
    }

    [Fact]
    public void BoughtAdsOffIsFoundAndRestored() {
        Purchaser purchaser = Start().purchaser;
        int adsOff = 0;
        purchaser.eventBuyADSSkip += () => adsOff++;
        UnityPurchasing.paying = true;
        try {
            purchaser.BuyNonConsumable();
        } finally {
            UnityPurchasing.paying = false;
        }
        // The bought product now holds a receipt, so the check is expected to raise the event a
        // second time.
        purchaser.CheckADSSkip();
        Assert.Equal(2, adsOff);
        // With the platform set to IPhonePlayer the restore replays the receipt and brings the
        // count to 3, and the static platform is put back in finally.
        Application.platform = RuntimePlatform.IPhonePlayer;
        try {
            purchaser.RestorePurchases();
        } finally {
            Application.platform = RuntimePlatform.Android;
        }
        Assert.Equal(3, adsOff);
    }
}
