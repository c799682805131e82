/*
 * Tests the shop, the HUD, the win and fail screens and the tutorial text. It sets the static
 * GameManager fields, calls the button handlers directly and steps time where a screen updates
 * itself. After each level change it checks that only the GameManager holder object is left in the
 * scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Level {

    static Text Label() {
        return Obj("Label").AddComponent<Text>();
    }

    static void AssertOnlyHolderLeft(GameObject holder) {
        // After a level load, the holder must be the only GameObject left in the whole scene.
        Assert.Equal(new[] { holder }, UnityEngine.Object.FindObjectsOfType<GameObject>());
    }

    [Fact]
    public void ShopSellsTheFiveItemsShowsTheCashAndGoesBack() {
        GameObject holder = Obj("GameManager");
        holder.AddComponent<GameManager>();
        BuyItems shop = Obj("Shop").AddComponent<BuyItems>();
        ShopValues values = Obj("Money").AddComponent<ShopValues>();
        values.currentMoney = Label();
        // The five prices are 100 + 125 + 75 + 150 + 225 = 675, so 700 leaves $25.
        GameManager.cash = 700;
        shop.buy1();
        shop.buy2();
        shop.buy3();
        shop.buy4();
        shop.buy5();
        Steps(1);
        Assert.Equal("$25", values.currentMoney.text);
        // The first three items add one gadget each, while the fourth and fifth set boots to 0.3
        // and koef to 0.2.
        Assert.Equal((1, 1, 1, 0.3f, 0.2f), (GameManager.desintegrator, GameManager.disableCamera, GameManager.radio, GameManager.boots, GameManager.koef));

        shop.back();
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        AssertOnlyHolderLeft(holder);
    }

    [Fact]
    public void EachItemSellsAtItsPriceAndNotOneShort() {
        BuyItems shop = Obj("Shop").AddComponent<BuyItems>();
        var items = new (Action buy, int price, Func<float> count)[] {
            (shop.buy1, 100, () => GameManager.desintegrator),
            (shop.buy2, 125, () => GameManager.disableCamera),
            (shop.buy3, 75, () => GameManager.radio),
            (shop.buy4, 150, () => GameManager.boots),
            (shop.buy5, 225, () => GameManager.koef),
        };
        // One short of the price buys nothing and leaves the cash as it was; the exact price
        // spends it all down to 0 and gives a nonzero count.
        foreach (var item in items) {
            GameManager.cash = item.price - 1;
            item.buy();
            Assert.Equal((item.price - 1, 0f), (GameManager.cash, item.count()));
            GameManager.cash = item.price;
            item.buy();
            Assert.Equal(0, GameManager.cash);
            Assert.NotEqual(0f, item.count());
        }
    }

    [Fact]
    public void HudShowsTheGadgetCountsAndGreysAnIconAtZero() {
        UIControl hud = Obj("HUD").AddComponent<UIControl>();
        hud.puca1 = Label();
        hud.puca2 = Label();
        hud.puca3 = Label();
        hud.pucaImg1 = Obj("Icon").AddComponent<Image>();
        hud.pucaImg2 = Obj("Icon").AddComponent<Image>();
        hud.pucaImg3 = Obj("Icon").AddComponent<Image>();
        GameManager.desintegrator = 2;
        GameManager.radio = 1;
        Steps(1);
        // The camera count was never set, so it shows "0" and only its icon is greyed.
        Assert.Equal(("2", "0", "1"), (hud.puca1.text, hud.puca2.text, hud.puca3.text));
        Assert.Equal((Color.white, Color.grey, Color.white), (hud.pucaImg1.color, hud.pucaImg2.color, hud.pucaImg3.color));
    }

    [Fact]
    public void WinScreenPays300ShowsTheTimeAndGoesToLevel3() {
        GameObject holder = Obj("GameManager");
        holder.AddComponent<GameManager>();
        // Five steps of 0.5 seconds make the 2.50 seconds the win text reports.
        Steps(5, 0.5f);
        GameManager.cash = 100;
        WinScreen win = Obj("Win").AddComponent<WinScreen>();
        win.winPoruka = Label();
        win.winMoney = Label();
        // A step of zero seconds lets the screen run its update without adding time; it pays 300
        // on top of the 100, giving 400.
        Engine.Step(0);
        Assert.Equal(400, GameManager.cash);
        Assert.Equal("You completed the level in 2.50 seconds!", win.winPoruka.text);
        Assert.Equal("Here is your reward: $300", win.winMoney.text);

        win.Next();
        Assert.Equal("Level3", Application.loadedLevelName);
        AssertOnlyHolderLeft(holder);
    }

    [Fact]
    public void FailScreenGoesAgainToLevel1OrBackToTheMainMenu() {
        GameObject holder = Obj("GameManager");
        holder.AddComponent<GameManager>();
        FailedYouBastard fail = Obj("Fail").AddComponent<FailedYouBastard>();
        fail.Again();
        Assert.Equal("Level1", Application.loadedLevelName);
        AssertOnlyHolderLeft(holder);

        // An extra object placed before Back must also be gone after the load.
        Obj("Button");
        fail.Back();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        AssertOnlyHolderLeft(holder);
    }

    [Fact]
    public void TutorialTextBobsAboveItsStartAndBackGoesToLevelSelect() {
        TextController bob = Obj("Text", 0, 3).AddComponent<TextController>();
        bob.offset = 1;
        bob.speed = 2;
        float top = 0;
        float bottom = 10;
        // Twenty steps of 0.1 seconds: the text starting at y = 3 must climb to about 4, one
        // offset above its start, and dip at most about 0.21 below it.
        for (int i = 0; i < 20; i++) {
            Steps(1, 0.1f);
            top = Math.Max(top, bob.transform.position.y);
            bottom = Math.Min(bottom, bob.transform.position.y);
        }
        Assert.InRange(top, 4, 4.3f);
        Assert.InRange(bottom, 2.79f, 3);

        Obj("Back").AddComponent<TutBack>().Back();
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }
}
