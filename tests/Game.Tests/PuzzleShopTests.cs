/*
 * Checks the shop and both pay panels end to end through the PuzzleGame harness and the purchasing
 * layer's test hooks. OpenShop logs a player in and registers the screens the Shop scene should
 * hold. It then switches to the shop state and waits until four tabs exist and the store has
 * logged its initialization; the tests click tabs and buttons and read the record. Each purchase
 * is tried twice: first unapproved, which must close the detail and change nothing, then after
 * ApproveNextPurchaseForTest, which must deliver the goods and send exactly one request. The pay
 * panels are opened by switching game state after an OnScene callback gives them their item
 * template.
 */
using System.Linq;
using csproto;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public class PuzzleShopTests
    {
        /// <summary>
        /// Ids the asserts look up: the diamond shop row expected in the charge request, the
        /// diamond bag item, and the chapter the priced book stands for.
        /// </summary>
        const int DiamondRow = 40001, Diamond = 220003, SecondChapter = 7100002;

        static void LogIn()
        {
            // Marks a fixed tester identity and token as logged in before the shop state is
            // entered.
            Singleton<LoginBase>.Instance.LoginSuccess(new LoginParams { UserName = "tester", U8ID = "tester", SDKUserID = "tester", Token = "t" });
        }

        /// <summary>
        /// Holds the four screens OpenShop creates, so a test reaches the tab bar, its scrolling
        /// content and the book and diamond detail panels without searching the scene.
        /// </summary>
        sealed class Shop
        {
            public UIShop Ui;
            public UIShopContent Content;
            public UIShopChapterDetail Book;
            public UIShopDiamondDetail Diamonds;
        }

        /// <summary>The shop as its scene holds it (the tabs, their content, the book and diamond details), opened by a
        /// logged-in player once the store is ready.</summary>
        static Shop OpenShop(PuzzleGame game)
        {
            LogIn();
            var shop = new Shop();
            // Registered before the state switch so the screens exist when the Shop scene loads;
            // the content comes first because UIShop's tab bar is pointed at it.
            game.OnScene("Shop", () =>
            {
                // prefabs (which never wake in Unity) for the rows that, once awake, hear every purchase
                shop.Content = PuzzleGame.Ui<UIShopContent>(x =>
                {
                    // The row templates made with the content are destroyed immediately, not at
                    // frame end, so they are gone before the new templates are assigned.
                    Object.DestroyImmediate(x.m_tilePackageItemPrefab.gameObject);
                    Object.DestroyImmediate(x.m_sceneItemPrefab.gameObject);
                    x.m_tilePackageItemPrefab = PuzzleGame.Prefab<UIShopTilePackageItem>();
                    x.m_sceneItemPrefab = PuzzleGame.Prefab<UIShopSceneItem>();
                });
                shop.Ui = PuzzleGame.Ui<UIShop>(s =>
                {
                    s.m_shopTab.m_tabPrefab = PuzzleGame.Template<TabShopButton>();
                    s.m_shopTab.m_content = shop.Content.gameObject;
                });
                shop.Book = PuzzleGame.Ui<UIShopChapterDetail>();
                shop.Diamonds = PuzzleGame.Ui<UIShopDiamondDetail>();
            });
            GameRoot.SwitchToState(EGameStateType.Shop);
            // The wait ends only once the scene is loaded, all four tabs are built and the store's
            // initialization line is in the log.
            Assert.True(game.Until(() => shop.Ui != null && shop.Ui.m_shopTab.GetTabs().Count == 4 && game.Log.Contains("OnInitialized: PASS")));
            return shop;
        }

        [Fact]
        public void TheFourTabsListTheirRows_ABookFailsUnpaidAndIsBoughtOnceThePaymentIsMade()
        {
            using (var game = new PuzzleGame())
            {
                Shop shop = OpenShop(game);
                UIShopChapterDetail detail = shop.Book;
                Transform grid = shop.Content.m_shopScrollGrid.m_grid.transform;
                // Tabs by index: 1 lists tile packages, 2 scenes, 3 diamonds and 0 books; each
                // assert reads the one shared grid right after its tab click.
                PuzzleGame.Click(shop.Ui.m_shopTab.GetTabs()[1].transform);
                Assert.Equal("flower tiles", grid.GetComponentInChildren<UIShopTilePackageItem>().m_name.Text);
                PuzzleGame.Click(shop.Ui.m_shopTab.GetTabs()[2].transform);
                Assert.NotNull(grid.GetComponentInChildren<UIShopSceneItem>());
                PuzzleGame.Click(shop.Ui.m_shopTab.GetTabs()[3].transform);
                Assert.NotNull(grid.GetComponentInChildren<UIShopDiamondItem>());

                // the books tab, then the priced book's detail
                PuzzleGame.Click(shop.Ui.m_shopTab.GetTabs()[0].transform);
                UIShopChapterItem row = System.Array.Find(grid.GetComponentsInChildren<UIShopChapterItem>(), b => b.m_name.Text == "星空之城");
                // The row and the detail format the same price differently (a trailing space on
                // the row, a space after the symbol on the detail), so each is compared with its
                // own text.
                Assert.Equal("￥12.00 ", row.m_detailBtn.Label.Text);
                PuzzleGame.Click(row.m_detailBtn);
                Assert.Equal("￥ 12.00", detail.m_buyBtn.Label.Text);

                // No purchase is approved yet, so this buy fails: the detail closes and the
                // chapter stays unbought.
                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => !detail.m_uiObj.activeSelf));
                Assert.False(game.Record.FindChapter(SecondChapter).Bought);

                // Approves only the next purchase; the detail is reopened from the same row before
                // buying again.
                UnityPurchasing.ApproveNextPurchaseForTest();
                PuzzleGame.Click(row.m_detailBtn);
                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => game.Record.FindChapter(SecondChapter).Bought));
                PuzzleGame.Click(shop.Ui.m_shopTab.GetTabs()[0].transform);
                // Reopening the books tab rebuilds the rows, and the bought book's button text
                // changes from its price to the text asserted here.
                Assert.Contains(grid.GetComponentsInChildren<UIShopChapterItem>(), b => b.m_name.Text == "星空之城" && b.m_detailBtn.Label.Text == "已购买");
            }
        }

        [Fact]
        public void ADiamondPurchaseFailsUnpaidAndDeliversItsDiamondsOnceThePaymentIsMade()
        {
            using (var game = new PuzzleGame())
            {
                Shop shop = OpenShop(game);
                UIShopDiamondDetail detail = shop.Diamonds;
                // Starts the bag at 25 diamonds so delivery is visible: 25 plus the row's 60 gives
                // the 85 asserted later.
                game.Hold(Diamond, 25);

                // the diamonds tab, then the diamond row's detail
                PuzzleGame.Click(shop.Ui.m_shopTab.GetTabs()[3].transform);
                UIShopDiamondItem row = shop.Content.m_shopScrollGrid.m_grid.GetComponentInChildren<UIShopDiamondItem>();
                Assert.Equal("60 diamonds", row.m_name.Text);
                PuzzleGame.Click(row.m_detailBtn);
                Assert.True(detail.m_uiObj.activeSelf);

                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => !detail.m_uiObj.activeSelf));
                Assert.Equal(25, game.Record.Bag.FindItem(Diamond).Count);
                // The unpaid attempt must not reach the server, so no charge request is recorded.
                Assert.Empty(game.Received<CSReqChargeDiamond>());

                UnityPurchasing.ApproveNextPurchaseForTest();
                PuzzleGame.Click(row.m_detailBtn);
                PuzzleGame.Click(detail.m_buyBtn);
                // Waits for any change first, then asserts the exact total, 25 + 60 = 85, and a
                // single charge request carrying the row's shop item id.
                Assert.True(game.Until(() => game.Record.Bag.FindItem(Diamond).Count != 25));
                Assert.Equal(85, game.Record.Bag.FindItem(Diamond).Count);
                Assert.Equal((uint)DiamondRow, game.Received<CSReqChargeDiamond>().Single().shopItemID);
            }
        }

        [Fact]
        public void TheStandalonePayPanelListsItsRows()
        {
            using (var game = new PuzzleGame())
            {
                UIPayStandAlone pay = null;
                // The standalone pay screen gets its row template before the state switch loads
                // the scene.
                game.OnScene("PayStandAlone", () => pay = PuzzleGame.Ui<UIPayStandAlone>(p => p.m_payItemSg.m_prefab = PuzzleGame.Template<UIPayStandAloneItem>()));
                GameRoot.SwitchToState(EGameStateType.PayStandAlone);
                Assert.True(game.Until(() => pay != null && GameRoot.CurState == EGameStateType.PayStandAlone));
                EngineLoop.Step();

                // The template itself is filtered out of the grid's items so only generated rows
                // are compared, in order.
                var rows = System.Array.FindAll(pay.m_payItemSg.m_grid.GetComponentsInChildren<UIPayStandAloneItem>(), r => r != pay.m_payItemSg.m_prefab);
                Assert.Equal(new[] { "￥ 6", "￥ 30" }, System.Array.ConvertAll(rows, r => r.m_payItemBtn.m_label.Text));
            }
        }

        [Fact]
        public void ThePayPanelsOrderGoesToTheSdkPayWhichAnswersUnpaid()
        {
            using (var game = new PuzzleGame())
            {
                // the SDK started and a guest logged in, as the login does; then the pay panel is opened
                GameLogin.Instance.Start(Singleton<LoginBase>.Instance, Singleton<PayBase>.Instance);
                GameLogin.Instance.OnUpdate(0);
                GameLogin.Instance.OnUpdate(0);
                Singleton<PayBase>.Instance.PayInit(new LoginParams { UserName = "guest", U8ID = "guest", SDKUserID = "guest", Token = "t" });
                UIPay pay = null;
                game.OnScene("Pay", () => pay = PuzzleGame.Ui<UIPay>(p => p.m_payItemSg.m_prefab = PuzzleGame.Template<UIPayItem>()));
                GameRoot.SwitchToState(EGameStateType.Pay);
                Assert.True(game.Until(() => pay != null && GameRoot.CurState == EGameStateType.Pay));
                Assert.Equal("￥ 6", pay.m_payItemSg.m_grid.GetComponentInChildren<UIPayItem>().m_payItemBtn.m_label.Text);

                EngineLoop.Step();
                // Nothing is approved in the purchasing layer, so the SDK pay reports unpaid; the
                // one pay request sent still carries the product id asserted below.
                PuzzleGame.Click(pay.m_payBtn.m_button);

                Assert.True(game.Until(() => game.Log.Contains("PayFailed msg = unpaid")));
                Assert.Equal("30000002", Assert.Single(game.Received<CSReqPay>()).ProductID);
            }
        }
    }
}
