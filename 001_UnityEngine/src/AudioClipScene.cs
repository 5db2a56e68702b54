using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The values are stored and looked up, and they are neither sequential nor in order, e.g.
/// Mission_CanComplete is 140. Never renumber entries.
/// </summary>
public enum AudioClipScene {

    Error = 0, // 报错
    Resources_NoEnough = 1, // 资源不足
    Harvest = 2, // 点击建筑收获
    UpdateResource = 3, // 更新资源
    UpdateExp = 4, // 播放经验物品飞的音效
    Unlock_Area = 5, // 解锁区域
    Unlock_Env = 6, // 解锁环境
    UnlockWasteland = 32, // 解锁荒地
    DigWasteland = 7, // 收获荒地
    Businessman_Show = 8, // 商人出现
    Businessman_Sell = 9, // 商人出卖货物
    Businessman_LevelUp = 10, // 商人升级
    Teacher_Finished = 11, // 教学完成后屏幕爆炸
    Briefcase_Reward = 12, // 打开宝箱领取奖励
    Building_Unlock = 13, // 解锁建筑
    Building_LevelUp = 14, // 建筑升级
    Building_Select = 15, // 选中建筑
    Building_Place = 16, // 放置建筑
    Mission_CanComplete = 140, // 任务可领取奖励
    Mission_Complete = 18, // 完成任务
    Dialog_Show = 19, // 对话弹出
    Equirement_LevelUp = 20, // 研究所升级
    Obstacle_Show = 21, // 繁星初次出现，障碍物初次出现
    Obstacle_Reward = 22, // 点开囤积物外框时会播放
    Obstacle_Remove = 23, // 移除障碍物
    Obstacle_Upgrade = 120, // 障碍物可升级音效，武器箱出武器
    Building_Enquirment = 17, // 研究所获得装备
    Market_Exchange = 25, // 市场交易
    Factory_Full = 28, // 工坊满了
    LuckyDraw_Light = 29, // 抽时装或特殊建筑敲击水晶灯
    BuyBuildingSuccess = 30, // 在钻石商城购买建筑成功
    CompleteOrder = 31, // 完成商人订单时播放
    CharRandomEvent_Show = 110, // 委托弹窗时触发
    PeopleSignStart = 130, // 人到生产物的指示标上时
    OrderCanComplete = 180, // 商人订单变成橙色时
    Skill_CoolDownFinish = 150, // 技能冷切结束
    UseBusinessmanSkill = 151, // 使用商人技能
    UseFactorySkill = 152, // 使用工坊技能
    SkillFxStartFly = 156, // 技能起飞
    SkillFxEndFly = 157, // 技能降落
    SkillBuildingUpgrade = 160, // 技能建筑升级
    Char_LevelUp = 170, // 研究进度升级
    RefreshBusinessmanWithoutBigOrder = 181, // 一个订单的商人完成或商人离开时再刷新出一个新的商人
    CompleteOrderRefreshAnim = 182, // 完成订单商人离开店铺时播放
    NewBusinessman = 183, // 新商人出现
    OpenNewFunc = 190, // 新功能开启
    CombinationBuildingLevelUp = 200, // 合成建筑升级
    SellBuilding = 201, // 出售建筑
    BuildingCombinating = 210, // 合成动画
    NewPermutation = 220, // 获得新排列
    RemoveShopItem = 230, // 移除商店物品
    GetBriefcase = 240, // 有倒计时结束的宝箱出来后
    Flop = 250,
    DailyMissionComplete = 260, // 完成每日任务
    CharEventSuccessd = 270, // 角色委托成功
    CharEventFailed = 271, // 角色委托失败
}
