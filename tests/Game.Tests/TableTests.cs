/*
 * Checks table loading through DataLoader and each table's static holder, for a present table and
 * a missing file; test parallelization is off because the tests share static game state.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class TableTests
    {
        [Fact]
        public void TableLoadsThroughDataLoaderIntoItsHolder()
        {
            Assert.Equal("gold", DICT_ITEMS.Para[220001].NAME);
            Assert.Equal(1, DataLoader.Load<ITEMS>().Para[220001].TYPE);
        }

        [Fact]
        public void MissingTableFileLoadsAsNullAndItsHolderThrows()
        {
            Assert.Null(DataLoader.Load<SCENE_TYPE>());
            // A missing table makes the holder's static setup fail, so its first use throws
            // TypeInitializationException rather than giving an empty table.
            Assert.Throws<TypeInitializationException>(() => DICT_SCENE_TYPE.Para.Count);
        }
    }
}
