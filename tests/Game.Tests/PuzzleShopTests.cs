using System.Linq;
using csproto;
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
                UIShopDiamondDetail detail = null;
                game.OnScene("Shop", () => detail = PuzzleGame.Ui<UIShopDiamondDetail>());
                GameRoot.SwitchToState(EGameStateType.Shop);
                Assert.True(game.Until(() => GameRoot.CurState == EGameStateType.Shop && Purchaser.Instance != null && detail != null));
                Assert.True(game.Until(() => game.Log.Contains("OnInitialized: PASS")));

                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIBase.ShowShopDiamondDetail, DICT_SHOP.Para[DiamondRow]));
                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => !detail.m_uiObj.activeSelf));
                Assert.Null(game.Record.Bag.FindItem(Diamond));
                Assert.Empty(game.Received<CSReqChargeDiamond>());

                UnityPurchasing.ApproveNextPurchaseForTest();
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIBase.ShowShopDiamondDetail, DICT_SHOP.Para[DiamondRow]));
                PuzzleGame.Click(detail.m_buyBtn);
                Assert.True(game.Until(() => game.Record.Bag.FindItem(Diamond) != null));
                Assert.Equal(60, game.Record.Bag.FindItem(Diamond).Count);
                Assert.Equal((uint)DiamondRow, game.Received<CSReqChargeDiamond>().Single().shopItemID);
            }
        }
    }
}
