using System.Linq;
using csproto;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public class PuzzleShopTests
    {
        const int DiamondRow = 40001, Diamond = 220003;

        static void LogIn()
        {
            Singleton<LoginBase>.Instance.LoginSuccess(new LoginParams { UserName = "tester", U8ID = "tester", SDKUserID = "tester", Token = "t" });
        }

        [Fact]
        public void ADiamondPurchaseFailsUnpaidAndDeliversItsDiamondsOnceThePaymentIsMade()
        {
            using (var game = new PuzzleGame())
            {
                LogIn();
                UIShopContent content = null;
                UIShop shop = null;
                UIShopDiamondDetail detail = null;
                game.OnScene("Shop", () =>
                {
                    content = PuzzleGame.Ui<UIShopContent>();
                    shop = PuzzleGame.Ui<UIShop>(s =>
                    {
                        s.m_shopTab.m_tabPrefab = PuzzleGame.Template<TabShopButton>();
                        s.m_shopTab.m_content = content.gameObject;
                    });
                    detail = PuzzleGame.Ui<UIShopDiamondDetail>();
                });
                GameRoot.SwitchToState(EGameStateType.Shop);
                Assert.True(game.Until(() => shop != null && shop.m_shopTab.GetTabs().Count == 4 && game.Log.Contains("OnInitialized: PASS")));

                // the diamonds tab, then the diamond row's detail
                PuzzleGame.Click(shop.m_shopTab.GetTabs()[3].transform);
                UIShopDiamondItem row = content.m_shopScrollGrid.m_grid.GetComponentInChildren<UIShopDiamondItem>();
                Assert.Equal("60 diamonds", row.m_name.Text);
                PuzzleGame.Click(row.m_detailBtn);
                Assert.True(detail.m_uiObj.activeSelf);

                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => !detail.m_uiObj.activeSelf));
                Assert.Null(game.Record.Bag.FindItem(Diamond));
                Assert.Empty(game.Received<CSReqChargeDiamond>());

                UnityPurchasing.ApproveNextPurchaseForTest();
                PuzzleGame.Click(row.m_detailBtn);
                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => game.Record.Bag.FindItem(Diamond) != null));
                Assert.Equal(60, game.Record.Bag.FindItem(Diamond).Count);
                Assert.Equal((uint)DiamondRow, game.Received<CSReqChargeDiamond>().Single().shopItemID);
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
                PuzzleGame.Click(pay.m_payBtn.m_button);

                Assert.True(game.Until(() => game.Log.Contains("PayFailed msg = unpaid")));
                Assert.Equal("30000002", Assert.Single(game.Received<CSReqPay>()).ProductID);
            }
        }
    }
}
