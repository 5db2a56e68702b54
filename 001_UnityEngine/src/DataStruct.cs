/*
 * Plain data holders: an action record of message, value, action type and extra room properties,
 * and a per-building harvest record of countdown, work state, timing, and coin and experience
 * rewards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region 1.地图条件判断相关类型

//行为结构
[Serializable]
public struct MapModule_ActContent {
    public int message;
    public int value;
    public MapModule_EActionType actType;
    /// <summary>
    /// In a struct this dictionary is null until assigned, and copies of the struct share one
    /// dictionary reference.
    /// </summary>
    public Dictionary<MapModule_ERoomProperty, int> extraProperty;
}
#endregion

#region 2.城建数据类型
// 收获建筑数据 302048
public struct BuildingInfo {
    public int buildingId;                    //建筑ID
    public int levelId;                       //建筑等级
    public int countDownTime;                 //倒计时时间
    public EResourceItemState workStatus;    //工作状态
    public int lastTime;                      //上一次工作时间
    public int lastSettlementTime;            //结算次数
    public int coinId;                        //金币类型
    public int coinValue;                     //金币数量
    public int expId;                         //经验类型
    public int expValue;                      //经验数量
}
#endregion
