/// <summary>
/// What an exchange-shop row (EXCHANGE_SHOP.TYPE) sells: a pet or a pet decoration.
/// </summary>
public enum EExchangeShopType
{
    EExchangeShopType_Pet = 1,
    EExchangeShopType_Decoration = 2,
}
