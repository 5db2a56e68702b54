using System.Collections.Generic;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleExchangeShopTests
    {
        /// <summary>
        /// Item ids the tests hold, look up and assert on: the coin that pays for both purchases,
        /// the kitten pet and the hat decoration.
        /// </summary>
        const int PetCoin = 220101, Kitten = 4100002, Hat = 4200001;

        sealed class Shop
        {
            public UIExchangeShop Ui;
            public UIDecorationDetail Detail;
            public UIDecorationTypeContent Decorations;
            public ExchangeShopExhibition Exhibition;
        }

        /// <summary>
        /// The exchange shop as its scenes hold it: the exhibition of the pets and decorations (their prefabs stood in
        /// with the parts their callers use: the pet's animation, renderer and socket, the decoration's shadow), the
        /// shop screen, the decoration detail and the decoration list.
        /// </summary>
        static Shop OpenShop(PuzzleGame game)
        {
            PlayerController pet = PuzzleGame.Ui<PlayerController>();
            new GameObject("head").transform.SetParent(pet.transform);
            SkinnedMeshRenderer body = new GameObject("body").AddComponent<SkinnedMeshRenderer>();
            body.sharedMaterial = new Material(Shader.Find("Standard"));
            body.transform.SetParent(pet.transform);
            Resources.AddAssetStandIn("Prefabs/Pets/p_kitten", pet.gameObject);
            Decoration hat = PuzzleGame.Ui<Decoration>(d => (d.m_psShadow = new GameObject("shadow").transform).SetParent(d.transform));
            Resources.AddAssetStandIn("Prefabs/Decorations/d_straw_hat", hat.gameObject);

            // The shop object is created before the scene callbacks because they fill in its
            // fields. Those fields are read only after the wait below.
            var shop = new Shop();
            game.OnScene("Decorations", () => shop.Exhibition = PuzzleGame.Ui<ExchangeShopExhibition>(e =>
            {
                e.m_petExhibit.m_Stages = new GameObject("stages").transform;
                e.m_petExhibit.m_petsPosition = new GameObject("pets").transform;
                e.m_decorationExhibit.m_decorationStages = new GameObject("decorations").transform;
                e.m_decorationExhibit.m_cameraPrefab = new GameObject("camera").AddComponent<Camera>();
            }));
            game.OnScene("ExchangeShop", () =>
            {
                shop.Decorations = PuzzleGame.Ui<UIDecorationTypeContent>(c => c.m_renderTexturePrefab = new RenderTexture(64, 64, 16));
                shop.Detail = PuzzleGame.Ui<UIDecorationDetail>(d =>
                {
                    d.m_tween.from = new GameObject("hidden").transform;
                    d.m_tween.to = new GameObject("shown").transform;
                });
                // The tab prefab comes from a template, so the screen can build one tab for each
                // decoration type.
                shop.Ui = PuzzleGame.Ui<UIExchangeShop>(s => s.m_decorationTypeTab.m_tabPrefab = PuzzleGame.Template<UIDecorationTypeTab>());
            });
            GameRoot.SwitchToState(EGameStateType.ExchangeShop);
            // Until returns false if the state or screen never arrives, so Assert.True fails the
            // test there instead of at a later null.
            Assert.True(game.Until(() => shop.Ui != null && GameRoot.CurState == EGameStateType.ExchangeShop));
            // One more frame runs before returning, so whatever the screen does on its first
            // update is done before a test reads or clicks it.
            EngineLoop.Step();
            return shop;
        }

        [Fact]
        public void APetIsBoughtWithItsCoinsOnceThePlayerHoldsEnoughAndIsThenOfferedForUse()
        {
            using (var game = new PuzzleGame())
            {
                Shop shop = OpenShop(game);
                UIExchangeShopItem pet = shop.Ui.m_exchangeShopItem;
                // Hold sets the count rather than adding to it: the later counts only add up that
                // way. So the kitten costs 10, because 9 coins leave it unbuyable and 10 buy it
                // with 0 left.
                game.Hold(PetCoin, 9);

                // an arrow steps to the kitten, the pet on sale
                PuzzleGame.Click(shop.Ui.m_previousPet);
                Assert.Equal("kitten", pet.m_name.Text);
                Assert.Equal("不可购买", pet.m_btnState.Text);
                Assert.False(pet.m_exchangeBtn.GetComponent<Collider>().enabled);
                Assert.Equal("Sprites/Default", shop.Exhibition.m_petExhibit.CurrentPet.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].shader.name);

                game.Hold(PetCoin, 10);
                // The arrow is clicked again so the button state is read afresh with the new
                // count.
                PuzzleGame.Click(shop.Ui.m_previousPet);
                Assert.Equal("购 买", pet.m_btnState.Text);
                PuzzleGame.Click(pet.m_exchangeBtn);

                // The label turns to its "use" text only after the purchase is done, so the
                // remaining assertions wait on it.
                Assert.True(game.Until(() => pet.m_btnState.Text == "使 用"));
                Assert.NotNull(game.Record.FindPet(Kitten));
                Assert.Equal(0, game.Record.Bag.FindItem(PetCoin).Count);
                Assert.True(shop.Ui.m_scrollView.gameObject.activeSelf);
                Assert.Equal("Standard", shop.Exhibition.m_petExhibit.CurrentPet.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].shader.name);
                // no longer the black of a pet not owned: the prefab's material colour (white) is back
                Assert.Equal(Color.white, shop.Exhibition.m_petExhibit.CurrentPet.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].color);
            }
        }

        [Fact]
        public void ADecorationIsBoughtWithItsCoinsAndPutOnThePetOnDisplay()
        {
            using (var game = new PuzzleGame())
            {
                // The pet and the coins are given before the shop opens, so the screen starts with
                // them.
                game.HoldPet(Kitten);
                game.Hold(PetCoin, 5);
                Shop shop = OpenShop(game);

                // a click on the hat's icon in the list of the first decoration type
                UIDecorationIcon icon = shop.Decorations.m_grid.GetComponentInChildren<UIDecorationIcon>();
                // One frame passes between finding the icon and clicking it.
                EngineLoop.Step();
                PuzzleGame.Click(icon);
                Assert.Equal("straw hat", shop.Detail.m_name.Text);
                Assert.Equal("购买", shop.Detail.m_btnState.Text);
                PuzzleGame.Click(shop.Detail.m_exchangeBtn);

                // With 5 coins held and 0 left afterwards, the hat costs 5. The exchange button
                // hides once the hat is owned.
                Assert.True(game.Until(() => game.Record.FindPet(Kitten).Decorations.Contains(Hat)));
                Assert.False(shop.Detail.m_exchangeBtn.gameObject.activeSelf);
                Assert.NotNull(game.Record.FindItemInBag(Hat));
                // The bag must list the hat exactly once.
                Assert.Equal(new List<int> { Hat }, game.Record.Bag.Decorations);
                Assert.Equal(0, game.Record.Bag.FindItem(PetCoin).Count);
            }
        }

        [Fact]
        public void AnAdWatchedInTheShopGivesItsCoins()
        {
            using (var game = new PuzzleGame())
            {
                Shop shop = OpenShop(game);
                // The advertising singleton is initialised only after the shop is open, before the
                // ad button is used.
                UnitySingleton<Advertising>.Instance.Init();
                game.Hold(PetCoin, 3);

                // Runs the ad button's onClick delegates directly instead of clicking its
                // collider.
                EventDelegate.Execute(shop.Ui.m_adsBtn.onClick);

                // 3 held plus the reward must reach 13, so the ad pays 10 coins.
                Assert.True(game.Until(() => game.Record.Bag.FindItem(PetCoin).Count == 13));
                // Exactly one watch-advertisement request may be sent for the one click.
                Assert.Single(game.Received<CSReqWatchAdvertisement>());
            }
        }
    }
}
