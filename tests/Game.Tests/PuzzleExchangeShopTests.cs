using System.Collections.Generic;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleExchangeShopTests
    {
        const int PetCoin = 220101, KittenRow = 1, Hat = 4200001;

        static UIExchangeShop OpenShop(PuzzleGame game)
        {
            UIExchangeShop shop = null;
            game.OnScene("ExchangeShop", () => shop = PuzzleGame.Ui<UIExchangeShop>(s =>
                s.m_decorationTypeTab.m_tabPrefab = PuzzleGame.Template<UIDecorationTypeTab>()));
            GameRoot.SwitchToState(EGameStateType.ExchangeShop);
            Assert.True(game.Until(() => shop != null && GameRoot.CurState == EGameStateType.ExchangeShop));
            return shop;
        }

        [Fact]
        public void BuyingAPetWithTooFewCoinsIsRefused()
        {
            using (var game = new PuzzleGame())
            {
                UIExchangeShop shop = OpenShop(game);
                UIExchangeShopItem pet = shop.m_exchangeShopItem;
                game.Record.Bag.UpdateItem(PetCoin, 9);

                // the pet exhibition shows the kitten (first of two pets)
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.PET_EXCHANGE_CHANGE, DICT_EXCHANGE_SHOP.Para[KittenRow], 0));
                Assert.Equal("不可购买", pet.m_btnState.Text);
                Assert.False(pet.m_exchangeBtn.GetComponent<Collider>().enabled);
                PuzzleGame.Click(pet.m_exchangeBtn);

                game.Record.Bag.UpdateItem(PetCoin, 10);
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.PET_EXCHANGE_CHANGE, DICT_EXCHANGE_SHOP.Para[KittenRow], 0));
                Assert.Equal("购 买", pet.m_btnState.Text);
                PuzzleGame.Click(pet.m_exchangeBtn);

                Assert.True(game.Until(() => game.Received<CSReqBuyNewPet>().Count > 0));
                Assert.Equal((uint)KittenRow, Assert.Single(game.Received<CSReqBuyNewPet>()).exchangeItemID);
            }
        }

        [Fact]
        public void ABoughtDecorationIsHandedToThePetOnDisplay()
        {
            using (var game = new PuzzleGame())
            {
                OpenShop(game);
                UIDecorationDetail detail = PuzzleGame.Ui<UIDecorationDetail>(d =>
                {
                    d.m_tween.from = new GameObject("hidden").transform;
                    d.m_tween.to = new GameObject("shown").transform;
                });
                var bought = new List<IEvent>();
                GameSystem.EventMgr.AddListener(SysEvent.DECORATION_BUY, e => { bought.Add(e); return false; });
                game.Record.Bag.UpdateItem(PetCoin, 5);
                EngineLoop.Step();

                // a click on the hat's icon
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.PET_CHANGE_DECORATION, Hat));
                Assert.Equal("straw hat", detail.m_name.Text);
                Assert.Equal("购买", detail.m_btnState.Text);
                PuzzleGame.Click(detail.m_exchangeBtn);

                Assert.True(game.Until(() => bought.Count == 1));
                Assert.Equal(2u, Assert.Single(game.Received<CSReqBuyNewDecoration>()).exchangeItemID);
            }
        }
    }
}
