public enum ShopItemType
{
    Book = 1,//书籍
    TilePackage = 2,//地块包
    Scene = 3,//场景
    Diamond = 4,//钻石
}
