/*
 * Requests the briefcase-reward popout with no constructor arguments; callers set the item id and
 * add to the two lists, which start empty.
 */
using System.Collections.Generic;
using UnityEngine.Developer;

    public class ShowBriefcaseReward_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public int m_brifcaseItemId;
        public List<ItemData> m_rewards = new List<ItemData>();
        public List<BuildingUpgradeRes> m_buildingLevelUps = new List<BuildingUpgradeRes>();

        public ShowBriefcaseReward_HandlerEventArgs() : base(EPopoutType.Briefcase_Reward)
        {
        }
    }
