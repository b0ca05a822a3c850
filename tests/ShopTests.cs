/*
 * Exercises the three shop scenes and the town portrait through their click and hover handlers,
 * then asserts on coins, button labels, equipped items and static player fields. Each test starts
 * a scene with Begin, sets a balance through SetCoins and presses buttons. Host.Run follows
 * presses whose label changes are read afterwards, while the Church and portrait checks read their
 * results straight after the click. A weapon bought in the Blacksmith stays owned when the same
 * scene is begun again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    [Fact]
    public void BlacksmithSellsEquipsAndKeepsWeaponsOwned()
    {
        Begin("Blacksmith");
        // The starting weapon is set to the first catalogue entry and a frame runs, so slot 0 is
        // expected to read EQUIPPED.
        Find<PlayerStats>("Player").setWeapon(Items.Weapons[0]);
        Host.Run();
        // The six slots are gathered by name in order, and their names must match Items.Weapons
        // element for element, including count.
        WeaponShopButton[] slots = Enumerable.Range(0, 6).Select(i => Find<WeaponShopButton>("WeaponShopButton" + i)).ToArray();
        Assert.Equal(Items.Weapons.Select(w => w.weaponName), slots.Select(s => s.wepName.text));
        Assert.Equal(("EQUIPPED", "120"), (slots[0].cost.text, slots[5].cost.text));

        // Too few coins: nothing changes and the pressed colour is red.
        SetCoins(slots[1].money, 39);
        slots[1].OnClick();
        Host.Run();
        // With 39 coins against a price of 40 the purchase is refused, so the coins, the label and
        // the equipped weapon stay unchanged.
        Assert.Equal((39, "40", "Basic Axe"), (slots[1].money.getMoney(), slots[1].cost.text, slots[1].stats.getWeapon().weaponName));
        Assert.Equal(Color.red, slots[1].shopButton.colors.pressedColor);

        SetCoins(slots[1].money, 50);
        slots[1].OnClick();
        Host.Run();
        // 50 - 40 leaves 10. The bought axe becomes EQUIPPED, and slot 0, no longer equipped,
        // shows its price of 10.
        Assert.Equal((10, "EQUIPPED", "10"), (slots[1].money.getMoney(), slots[1].cost.text, slots[0].cost.text));
        Assert.Equal("Medium Axe", slots[1].stats.getWeapon().weaponName);
        // This buys slot 3 with the 10 coins left. The later balance of 2 after a free equip means
        // that slot cost 8.
        slots[3].OnClick();
        Host.Run();

        // Later visit: the axe is still owned, and a click equips it for nothing.
        Begin("Blacksmith");
        Host.Run();
        WeaponShopButton axe = Find<WeaponShopButton>("WeaponShopButton1");
        // After the scene is begun again, the axe still reads PURCHASED and slot 3 is still
        // EQUIPPED, so ownership and the equipped weapon outlive the restart.
        Assert.Equal(("PURCHASED", "EQUIPPED"), (axe.cost.text, Find<WeaponShopButton>("WeaponShopButton3").cost.text));
        axe.OnClick();
        Host.Run();
        // Re-equipping an owned weapon swaps the EQUIPPED and PURCHASED labels and leaves the
        // balance at 2.
        Assert.Equal(("EQUIPPED", "PURCHASED", 2), (axe.cost.text, Find<WeaponShopButton>("WeaponShopButton3").cost.text, axe.money.getMoney()));

        axe.HoverEnter();
        // Hovering replaces the description with a stat block built from the damage range and
        // attack speed, and leaving restores the catalogue text.
        Assert.Equal("Damage:\n4 - 8\n\nAttack Speed:\n2.5", axe.description.text);
        axe.HoverExit();
        Assert.Equal(Items.Weapons[1].weaponDescription, axe.description.text);

        ShopPages pages = Find<ShopPages>("ShopPages");
        // ShopPages starts on the axe panel. swapPage toggles the visible panel and the button
        // text, and the sword panel takes raycasts while it is shown.
        Assert.Equal(("Next", 1f, 0f), (pages.buttonText.text, Find<CanvasGroup>("axePanel").alpha, Find<CanvasGroup>("swordPanel").alpha));
        pages.swapPage();
        Assert.Equal(("Back", 0f, 1f, true), (pages.buttonText.text, Find<CanvasGroup>("axePanel").alpha, Find<CanvasGroup>("swordPanel").alpha, Find<CanvasGroup>("swordPanel").blocksRaycasts));
        pages.swapPage();
        Assert.Equal(("Next", 1f, 0f), (pages.buttonText.text, Find<CanvasGroup>("axePanel").alpha, Find<CanvasGroup>("swordPanel").alpha));

        axe.money.decreaseCoins(1000);
        // Taking more than the balance leaves the coin counter reading 0.
        Assert.Equal("0", Find<Text>("Text_ Coin Counter").text);
    }

    [Fact]
    public void ArmouryOwnsTheWoodShieldFromTheStart()
    {
        Begin("Armoury");
        ArmouryShopButton[] slots = Enumerable.Range(0, 6).Select(i => Find<ArmouryShopButton>("ArmouryShopButton" + i)).ToArray();
        // The equipped shield is set to entry 2, yet slot 0 still reads PURCHASED because that
        // shield is owned from the start.
        slots[0].stats.setShield(Items.Shields[2]);
        Host.Run();
        Assert.Equal(Items.Shields.Select(s => s.armourName), slots.Select(s => s.armourName.text));
        Assert.Equal("PURCHASED", slots[0].cost.text);

        SetCoins(slots[4].money, 75);
        slots[4].OnClick();
        Host.Run();
        // 75 coins less the slot 4 price leaves 5, so that shield costs 70.
        Assert.Equal((5, "EQUIPPED", "Engraved Stone Shield"), (slots[4].money.getMoney(), slots[4].cost.text, slots[4].stats.getShield().armourName));
        slots[5].OnClick();
        Host.Run();
        // Slot 5 costs 100, more than the 5 coins left, so the balance stays the same and the
        // pressed colour turns red.
        Assert.Equal((5, "100", Color.red), (slots[5].money.getMoney(), slots[5].cost.text, slots[5].shopButton.colors.pressedColor));

        slots[0].OnClick();
        Host.Run();
        // Slot 0 is equipped at no cost because it is already owned, and slot 4 drops back to
        // PURCHASED.
        Assert.Equal(("EQUIPPED", "PURCHASED", 5), (slots[0].cost.text, slots[4].cost.text, slots[0].money.getMoney()));
        slots[1].HoverEnter();
        // A shield hover shows a single Defense line.
        Assert.Equal("Defense:\n2", slots[1].description.text);
    }

    [Fact]
    public void ChurchSellsUpToFivePotionsOfAKind()
    {
        Begin("Church");
        // Potion counts are static and persist between tests in one process, so the count is reset
        // before it is measured.
        PlayerStats.healthPotions = 0;
        ChurchShopButton health = Find<ChurchShopButton>("ChurchShopButton0");
        SetCoins(health.money, 200);
        // Six clicks on a 200-coin balance. Only five succeed, each at 25 coins (200 - 5 × 25 =
        // 75). The sixth is refused at the cap, and the count turns green.
        for (int i = 0; i < 6; i++)
        {
            health.OnClick();
        }
        Assert.Equal((5, 75, "5"), (PlayerStats.healthPotions, health.money.getMoney(), health.inInventory.text));
        Assert.Equal(Color.green, health.inInventory.color);
        Assert.Equal("5", Find<Text>("healthPotCount").text);

        ChurchShopButton strength = Find<ChurchShopButton>("ChurchShopButton1");
        // Strength potions are not reset, so the current count is recorded and the test checks
        // that 19 coins buy none.
        int owned = PlayerStats.strengthPotions;
        SetCoins(strength.money, 19);
        strength.OnClick();
        Assert.Equal((owned, 19), (PlayerStats.strengthPotions, strength.money.getMoney()));
    }

    [Fact]
    public void BlessingsAreBoughtOnceAndShowGreen()
    {
        Begin("Church");
        PlayerStats.offenseBlessing = false;
        BlessingShopButton offense = Find<BlessingShopButton>("BlessingShopButton0");
        SetCoins(offense.money, 120);
        offense.OnClick();
        Assert.True(PlayerStats.offenseBlessing);
        // 120 - 70 = 50, the blessing price. A second click charges nothing once the flag is set.
        Assert.Equal(70, offense.money.getMoney());
        Assert.Equal(Color.green, offense.shopButton.colors.highlightedColor);
        // Both the shop button highlight and the matching portrait image turn green.
        Assert.Equal(Color.green, Find<Image>("portrait offenseBlessing").color);
        offense.OnClick();
        Assert.Equal(70, offense.money.getMoney());
    }

    [Fact]
    public void PortraitShowsThePlayerAndStatPointsCostMoreEachTime()
    {
        Begin("Town01");
        Portrait portrait = Find<Portrait>("portraitButton");
        Assert.Equal(PlayerStats.playerName, portrait.playerName.text);
        // Assert.Same requires the portrait to hold the exact sprite instance the player's
        // setAppearance returns.
        Assert.Same(Find<setAppearance>("Player").getFace(), portrait.face.sprite);
        Assert.Equal(Part("Player", "head").color, portrait.head.color);
        Assert.Equal(PlayerStats.curHealth + " / " + PlayerStats.maxHealth, portrait.healthBar.text);

        CanvasGroup panel = Find<CanvasGroup>("inventoryPanel");
        // The inventory panel starts hidden, and each OnClick toggles it. The stat texts are
        // checked while it is open.
        Assert.Equal(0, panel.alpha);
        portrait.OnClick();
        Assert.Equal((1f, true), (panel.alpha, panel.blocksRaycasts));
        Assert.Equal(PlayerStats.luck.ToString(), portrait.luck.text);
        portrait.OnClick();
        Assert.Equal(0, panel.alpha);

        Portrait.unallocatedStats = 0;
        Host.Run();
        // With no unallocated points, the next frame leaves inc_vit unfindable by GameObject.Find.
        Assert.Null(GameObject.Find("inc_vit"));

        buyStat shop = Find<buyStat>("buyStat");
        Money money = Find<Money>("Text_ Coin Counter");
        int price = int.Parse(Find<Text>("Cost").text);
        // The balance is set to two prices plus 3 so that exactly two purchases fit if the price
        // rises between them.
        SetCoins(money, price + price + 3);
        shop.OnClick();
        shop.OnClick();
        // With coins at 2p + 3, the first buy costs p. The balance then ends at 0, so the second
        // buy cost p + 3, and the label reads p + 6. Each purchase raises the price by 3.
        Assert.Equal((0, 2, (price + 6).ToString()), (money.getMoney(), Portrait.unallocatedStats, Find<Text>("Cost").text));
        // The third click meets 0 coins and changes nothing.
        shop.OnClick();
        Assert.Equal(2, Portrait.unallocatedStats);
        Host.Run();
        // With points available again, inc_vit is findable after a frame.
        Assert.NotNull(GameObject.Find("inc_vit"));

        PlayerStats.curHealth = 10;
        int vitality = PlayerStats.vitality;
        shop.inc_vit();
        shop.inc_luc();
        shop.inc_str();
        // Three increments with two points end at 0, not below. One vitality point adds 10 to
        // current health (10 becomes 20) and sets max health to ten per vitality point.
        Assert.Equal((vitality + 1, 20f, (vitality + 1) * 10f, 0), (PlayerStats.vitality, PlayerStats.curHealth, PlayerStats.maxHealth, Portrait.unallocatedStats));
        Assert.Equal(PlayerStats.vitality.ToString(), portrait.vitality.text);
    }
}
