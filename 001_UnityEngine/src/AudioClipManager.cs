/*
 * Plays the sound effects configured for a named sound situation. PlayAudio searches the
 * serialized list for the entry whose scene matches and, when that entry has at least one clip,
 * lets the entry play its clips through AudioManager. Each entry's clips are filled in on the
 * component in the Unity editor; the code itself only supplies one empty entry per listed scene.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 音效管理类
/// </summary>
public class AudioClipManager : UnitySingleton<AudioClipManager>
{
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="audioClipScene">场景类型</param>
    public void PlayAudio(AudioClipScene audioClipScene)
    {
        // Find is a linear search that returns the first matching entry, so if a scene is listed
        // twice only the first row is used, and a scene absent from the list yields null and plays
        // nothing.
        AudioClipSceneData clipSceneData = m_audioClipSceneDatas.Find(x => x.m_audioScene == audioClipScene);
        // An entry with no clips is skipped here, so it never reaches the warning inside
        // AudioClipSceneData.Play and the call simply stays silent.
        if (clipSceneData != null && clipSceneData.m_audioClip != null && clipSceneData.m_audioClip.Count > 0)
        {
            clipSceneData.Play();
        }
    }

    /// <summary>
    /// Unity serializes this list with the component, so the rows saved on a scene or prefab
    /// replace these defaults when the object loads; the initializer only shapes the list for a
    /// freshly added component. A new AudioClipScene value therefore needs a row added here and,
    /// for existing objects, in the Inspector, or PlayAudio finds nothing for it. List order does
    /// not matter because lookup is by m_audioScene.
    /// </summary>
    [SerializeField]//可以被序列化
    public List<AudioClipSceneData> m_audioClipSceneDatas = new List<AudioClipSceneData> {
        new AudioClipSceneData(AudioClipScene.Error),  
        new AudioClipSceneData(AudioClipScene.Resources_NoEnough),
        new AudioClipSceneData(AudioClipScene.Harvest),        
        new AudioClipSceneData(AudioClipScene.UpdateResource),
        new AudioClipSceneData(AudioClipScene.UpdateExp),
        new AudioClipSceneData(AudioClipScene.Unlock_Area), 
        new AudioClipSceneData(AudioClipScene.UnlockWasteland), 
        new AudioClipSceneData(AudioClipScene.DigWasteland), 
        new AudioClipSceneData(AudioClipScene.Businessman_Show), 
        new AudioClipSceneData(AudioClipScene.Businessman_Sell),
        new AudioClipSceneData(AudioClipScene.Businessman_LevelUp), 
        new AudioClipSceneData(AudioClipScene.Teacher_Finished), 
        new AudioClipSceneData(AudioClipScene.Briefcase_Reward), 
        new AudioClipSceneData(AudioClipScene.Building_Unlock), 
        new AudioClipSceneData(AudioClipScene.Building_LevelUp), 
        new AudioClipSceneData(AudioClipScene.Building_Select),
        new AudioClipSceneData(AudioClipScene.Building_Place), 
        new AudioClipSceneData(AudioClipScene.Building_Enquirment), 
        new AudioClipSceneData(AudioClipScene.Mission_CanComplete),
        new AudioClipSceneData(AudioClipScene.Mission_Complete), 
        new AudioClipSceneData(AudioClipScene.Dialog_Show),
        new AudioClipSceneData(AudioClipScene.Equirement_LevelUp), 
        new AudioClipSceneData(AudioClipScene.Obstacle_Show),
        new AudioClipSceneData(AudioClipScene.Obstacle_Reward),
        new AudioClipSceneData(AudioClipScene.Obstacle_Remove),
        new AudioClipSceneData(AudioClipScene.Obstacle_Upgrade),
        new AudioClipSceneData(AudioClipScene.Market_Exchange),
        new AudioClipSceneData(AudioClipScene.Factory_Full),
        new AudioClipSceneData(AudioClipScene.LuckyDraw_Light),
        new AudioClipSceneData(AudioClipScene.BuyBuildingSuccess),
        new AudioClipSceneData(AudioClipScene.CompleteOrder),
        new AudioClipSceneData(AudioClipScene.OrderCanComplete),
        new AudioClipSceneData(AudioClipScene.RefreshBusinessmanWithoutBigOrder),
        new AudioClipSceneData(AudioClipScene.CompleteOrderRefreshAnim),
        new AudioClipSceneData(AudioClipScene.NewBusinessman),
        new AudioClipSceneData(AudioClipScene.CharRandomEvent_Show),
        new AudioClipSceneData(AudioClipScene.PeopleSignStart),
        new AudioClipSceneData(AudioClipScene.Skill_CoolDownFinish),
        new AudioClipSceneData(AudioClipScene.UseBusinessmanSkill),
        new AudioClipSceneData(AudioClipScene.UseFactorySkill),
        new AudioClipSceneData(AudioClipScene.SkillFxStartFly),
        new AudioClipSceneData(AudioClipScene.SkillFxEndFly),
        new AudioClipSceneData(AudioClipScene.SkillBuildingUpgrade),
        new AudioClipSceneData(AudioClipScene.Char_LevelUp),
        new AudioClipSceneData(AudioClipScene.OpenNewFunc),
        new AudioClipSceneData(AudioClipScene.CombinationBuildingLevelUp),
        new AudioClipSceneData(AudioClipScene.SellBuilding),
        new AudioClipSceneData(AudioClipScene.BuildingCombinating),
        new AudioClipSceneData(AudioClipScene.NewPermutation),
        new AudioClipSceneData(AudioClipScene.RemoveShopItem),
        new AudioClipSceneData(AudioClipScene.DailyMissionComplete)
    };
}
