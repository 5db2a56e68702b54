/*
 * Loads the player's record into Recoder from an encrypted file, writes it back on demand, and
 * routes granted items into the right subsystem. Load must run first: it sets m_isLoad, and both
 * save methods do nothing until then. SaveToMemory copies live map data and the exit timestamp
 * into Recoder, and a later SaveToFile serializes Recoder on a background thread that locks this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;
using csproto;
using UnityEngine;

public partial class GameSaver : Singleton<GameSaver>
{
    /// <summary>
    /// The path goes into the static m_savePath, and g_identifier is read only here, so changing it
    /// afterwards does not move the file.
    /// </summary>
    public GameSaver()
    {
        string directory = UnityEngine.Application.persistentDataPath;
        m_savePath = string.Format("{0}/{1}", directory, g_identifier);
    }

    // ==========================================================================

    public void SaveToFile()
    {
        if (!m_isLoad)
            return;

        // The try covers only creating and starting the thread; the write runs later on that
        // thread, so the finally log marks the start, not the end, of the write.
        try
        {
            // one save at a time: two at once both open the file (the second throws on its thread, which ends the program)
            Thread thread = new Thread(()=> { lock (this) EncryptedFile.Save(Recoder, m_savePath); });
            thread.Start();
        }
        catch(Exception ex)
        {
            TT2Helper.ShowTips("保存存档失败!!!!");
            Debugger.LogError("[dev]保存存档失败:{0}", ex);
        }
        finally
        {
            Debugger.Log("[dev]保存存档结束");
        }
    }

    public void SaveToMemory()
    {
        if (!m_isLoad)
            return;

        Recoder.m_map.MemoryToFile(TT2ControlCenter.Instance.m_mapData);
        Recoder.m_time.SetExitGameTimeStamp();

        Debugger.Log("[dev]保存存档到内存");
    }

    public void Load()
    {
        Debugger.Log("[dev]加载存档---------");

        // A missing file leads straight to a fresh record; a failed read is logged and leaves
        // Recoder as it was, which is null on the first call, so it also becomes a new ObjPlayer.
        if(File.Exists(m_savePath))
        {
            try
            {
                Recoder = EncryptedFile.Load<ObjPlayer>(m_savePath);
            }
            catch(Exception ex)
            {
                Debugger.LogError("[dev]加载存档失败:\n{0}", ex);
            }
        }

        if(Recoder == null)
        {
            Recoder = new ObjPlayer();
        }

        Recoder.Init();

        m_isLoad = true;
        Debugger.Log("[dev]加载存档完成---------");
    }

    // ==========================================================================

    public AddItemRes AddItem(ItemData itemData)
    {
        // A null item gives null, whereas the id overload always returns an AddItemRes.
        if(itemData != null)
        {
            return AddItem(itemData.m_id, itemData.m_count);
        }

        return null;
    }

    public AddItemRes AddItem(int id, double count, bool showCharUpgradeUI = true)
    {
        AddItemRes resObj = new AddItemRes();
        // Unknown ids change nothing and return a result with both fields null.
        if (!DICT_ITEMS.Para.ContainsKey(id))
            return resObj;

        EItemType itemType = TT2Helper.GetItemType(id);
        switch (itemType)
        {
            case EItemType.BuildingCard:
                Recoder.m_buildingLevel.AddCard(id, count);
                break;
            case EItemType.ItemCardUpgradeCard:
                Recoder.m_bag.m_itemCardMgr.AddExp(id, count);
                break;
            default:
            {
                EItemId itemId = TT2Helper.GetItemIdType(id);
                if (itemId == EItemId.exp)
                {
                    resObj.m_addExpRes = Recoder.m_char.AddExp(count);
                    // This break leaves the switch, so experience never enters the bag and skips
                    // the order refresh and count event.
                    break;
                }

                double curCount = Recoder.m_bag.AddItem(id, count);
                Recoder.m_businessmanSys.m_order.RefreshCanCompleteOrderCount(id, curCount);

                GameSystem.EventMgr.TriggerEvent(new UpdateItemCount_HandlerEventArgs(id, curCount));
            }
                break;
        }

        // Only the exp branch sets m_addExpRes, so the level-up handling below applies to
        // experience alone.
        CharAddExpRes charAddExpRes = resObj.m_addExpRes;
        if(charAddExpRes != null)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.CharAddExp));

            if (charAddExpRes.m_upgrade)
            {
                // Computed before the upgrade UI event because that event carries m_newBuildings.
                resObj.m_newBuildings = Recoder.m_buildingShop.CheckNewBuildingCard();

                //生成新的商人
                OnCharLevelUp_NewBusinessmanRes newMap = Recoder.m_businessmanSys.OnCharUpgrade();

                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.CharLevelUp));

                // 引导条件
                UnitySingleton<TeacherConditionMrg>.Instance.OnLevelUp(charAddExpRes.m_curLevel);

                if (showCharUpgradeUI)
                {
                    //打开升级UI
                    GameSystem.EventMgr.TriggerEvent(new UIUpgradeLevel_HandlerEventArgs(charAddExpRes.m_preLevel, resObj.m_newBuildings));
                }

                if (newMap != null)
                {
                    //触发加新的商人事件
                    GameSystem.EventMgr.TriggerEvent(new CreateNewBusinessman_HandlerEventArgs(newMap.businessmanList, newMap.gridList));
                }
            }
        }
        
        return resObj;
    }
}

/// <summary>
/// m_addExpRes is set only for experience items and m_newBuildings only when that experience caused
/// a level-up; otherwise both are null.
/// </summary>
public class AddItemRes
{
    public CharAddExpRes                m_addExpRes;
    public List<ObjBuildingCard>        m_newBuildings;

}
