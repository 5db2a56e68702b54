/*
 * Drives the battle result screen's share button through the PuzzleGame harness. The first click
 * must send one share request, log success, leave the Captures folder under persistent data
 * present but empty, and count one share. A second click on the same day must only log the second
 * message, with both the total and the daily count staying at 1.
 */
using System.IO;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleShareTests
    {
        [Fact]
        public void SharingFromTheResultScreenCountsOnceADayAndRemovesItsPicture()
        {
            using (var game = new PuzzleGame())
            {
                UISuccess result = PuzzleGame.Ui<UISuccess>();
                PuzzleGame.Ui<UIBattleShare>();
                EngineLoop.Step();

                PuzzleGame.Click(result.m_shareCapture);

                Assert.True(game.Until(() => game.Received<CSReqShareGame>().Count == 1 && game.Log.Contains("<color = #FF00FF>[jdoe] 分享成功</color>")));
                string captures = Path.Combine(Application.persistentDataPath, "Captures");
                Assert.True(Directory.Exists(captures));
                // An empty folder after the share shows the captured picture was written there and
                // then deleted.
                Assert.Empty(Directory.GetFiles(captures));
                Assert.Equal(1, game.Record.Share.ShareCount);

                // a second share the same day
                PuzzleGame.Click(result.m_shareCapture);
                Assert.True(game.Until(() => game.Log.Contains("<color = #FF00FF>[jdoe] 今天已经分享过游戏了</color>")));
                Assert.Equal(1, game.Record.Share.ShareCount);
                Assert.Equal(1, game.Record.Share.DailyShareCount);
            }
        }
    }
}
