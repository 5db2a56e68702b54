/*
 * Opens the handbook with item 8000102 in the player's bag and expects seven tabs. After a click
 * on the sixth tab, the grid should list two items, the first locked and the second open, and the
 * detail should show the first medal's text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PuzzleHandBookTests
    {
        [Fact]
        public void TheHandBookShowsOwnedItemsOpenAndTheOthersLocked()
        {
            using (var game = new PuzzleGame())
            {
                // Put only into the client's record; unlike PuzzleGame.Hold, the server's record
                // is left untouched.
                game.Record.Bag.UpdateItem(8000102, 1);
                UIHandBook book = null;
                UIHandBookContent content = null;
                UIHandBookDetail detail = null;
                game.OnScene("HandBook", () =>
                {
                    content = PuzzleGame.Ui<UIHandBookContent>();
                    book = PuzzleGame.Ui<UIHandBook>(b =>
                    {
                        b.m_handBookTab.m_tabPrefab = PuzzleGame.Template<TabButtonHandBook>();
                        b.m_handBookTab.m_content = content.gameObject;
                    });
                    detail = PuzzleGame.Ui<UIHandBookDetail>();
                });
                GameRoot.SwitchToState(EGameStateType.HandBook);
                // book stays null until the HandBook scene loads, so the wait checks it before
                // counting tabs.
                Assert.True(game.Until(() => book != null && book.m_handBookTab.GetTabs().Count == 7));

                // the medals tab
                PuzzleGame.Click(book.m_handBookTab.GetTabs()[5].transform);

                // Read right after the click with no wait, so the tab switch is expected to refill
                // the grid within the click.
                UIHandBookItem[] items = content.m_handBookGrid.m_grid.GetComponentsInChildren<UIHandBookItem>();
                Assert.Equal(2, items.Length);
                Assert.True(items[0].m_locking.gameObject.activeSelf);
                Assert.False(items[1].m_locking.gameObject.activeSelf);
                Assert.Equal("first map medal", detail.m_detail.Text);
            }
        }
    }
}
