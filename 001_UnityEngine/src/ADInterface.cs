using UnityEngine;

public interface ADInterface {

    void Init();

    void ShowAD(AdScene adScene);
}

/// <summary>
/// None is the default value for a placement.
/// </summary>
public enum AdScene {
    None,
    LuckyDraw, // 抽卡
    RandomBuilding, // 随机建筑
    BuyDiamonds, // 购买钻石
    DoubleReward, // 双倍奖励
    // mines
    BattleRevive, // 复活
    DoubleCoins, // 双倍金币
    ExitBattle, // 退出战斗
    Restart, // 重新开始
    NextLevel, // 下一关
    SignActivit, // 签到双倍
    // puzzle
    ExchangeShop, // 兑换商店
}
