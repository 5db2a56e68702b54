/*
 * Walks the player-info screen. Opening it should fill two rows. A rename to Alice should reach
 * the server once and become the record's name, closing the naming screen. A logout should send
 * one logout request and leave the record with no name.
 */
using System;
using System.Text;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzlePlayerTests
    {
        [Fact]
        public void PlayerInfoShowsTheArenaRecord_ANewNameTakenByTheServerBecomesThePlayers_LogoutLeavesTheRecord()
        {
            using (var game = new PuzzleGame())
            {
                // The three screens are built straight away, with no scene callback, before the
                // first frame.
                UIPlayerInfoBtn button = PuzzleGame.Ui<UIPlayerInfoBtn>();
                UIPlayerInfo info = PuzzleGame.Ui<UIPlayerInfo>();
                UIPlayerNameSetting naming = PuzzleGame.Ui<UIPlayerNameSetting>();
                EngineLoop.Step();

                PuzzleGame.Click(button.m_playerInfoBtn);
                Assert.True(game.Until(() => info.m_dataScrollGrid.m_grid.transform.childCount == 2));
                Assert.True(info.m_uiObj.activeSelf);

                PuzzleGame.Click(info.m_changeNameBtn);
                naming.m_playerNameInput.value = "Alice";
                PuzzleGame.Click(naming.m_confirmBtn);

                Assert.True(game.Until(() => game.Record.PlayerName == "Alice"));
                // The name goes out as Base64 of its UTF-8 bytes, so it is decoded before
                // comparing; Assert.Single also checks that only one rename request was sent.
                Assert.Equal("Alice", Encoding.UTF8.GetString(Convert.FromBase64String(Assert.Single(game.Received<CSReqUpdatePlayerName>()).playerName)));
                Assert.False(naming.m_uiObj.activeSelf);

                PuzzleGame.Click(button.m_playerInfoBtn);
                PuzzleGame.Click(info.m_logOutBtn);
                Assert.True(game.Until(() => game.Received<CSReqAccountLogout>().Count == 1));
                Assert.Null(game.Record.PlayerName);
            }
        }
    }
}
