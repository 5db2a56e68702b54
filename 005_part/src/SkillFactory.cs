/*
 * Builds Skill objects either from serialized SkillData assets or from hard-coded node lists. The
 * two loaders scan the .bytes files in the project's Resources/Skills/SkillData folder and pass
 * each chosen name, without its extension, to DataLoaderCommon under the Resources-relative path
 * Skills/SkillData/. Each default builder wires a time-triggered animation node, an event node
 * that launches a projectile and an event node that spawns an effect. They differ only in ids,
 * projectile settings and, in the third, one extra animation node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class SkillFactory
{
    public static List<Skill> LoadAllSkill()
    {
        List<Skill> skillList = new List<Skill>();
        
        // The folder is read from disk under Application.dataPath; DirectoryInfo.GetFiles throws
        // if the folder does not exist.
        string path = Application.dataPath + "/Resources/Skills/SkillData/"; 
        DirectoryInfo direction = new DirectoryInfo(path);
        string edition = "*.bytes";
        // Each .bytes file yields exactly one Skill, in the order GetFiles returns them; an empty
        // folder gives an empty list.
        foreach (FileInfo file in direction.GetFiles(edition))
        {
            string fileName = Path.GetFileNameWithoutExtension(file.Name);
            SkillData skillData  = DataLoaderCommon.Load<SkillData>("Skills/SkillData/", fileName);

            Skill skill = new Skill(skillData);
            skillList.Add(skill);
        }
        
        return skillList;
    }
    public static Skill LoadSkill(string skillFileName)
    {
        string path = Application.dataPath + "/Resources/Skills/SkillData/";
        DirectoryInfo direction = new DirectoryInfo(path);
        string edition = "*.bytes";
        foreach (FileInfo file in direction.GetFiles(edition))
        {
            // Compares against the full file name including its extension, case-sensitively, so
            // "fire.bytes" finds a file while "fire" returns null.
            if (skillFileName.Equals(file.Name))
            {
                string fileName = Path.GetFileNameWithoutExtension(file.Name);
                SkillData skillData = DataLoaderCommon.Load<SkillData>("Skills/SkillData/", fileName);

                Skill skill = new Skill(skillData);
                return skill;
            }
        }

        return null;
    }
    public static Skill CreateDefaultSkill01()
    {
        // Each event node's trailing string repeats a name string used by the node before it:
        // playNode05 for the projectile node and playNode06 for the effect node.
        SkillNodeBaseData skillNodeData01 = new SkillNodeBaseData("攻击动画", SkillNodeTriggerType.Time, SkillEventType.PlayAnimation, "playNode05", EnumNextNodeDataFrom.Event, new SkillNodeEventData(SkillEventType.PlayAnimation, "Root_AttackNormal02", 0.2f, "playNode05", SkillNodeEventTarget.Launcher), 0, 0);
        SkillNodeBaseData skillNodeData02 = new SkillNodeBaseData("创建技能弹道", SkillNodeTriggerType.Event, SkillEventType.CreateCreation, "playNode06", EnumNextNodeDataFrom.Last, new SkillNodeEventData(SkillEventType.CreateCreation, "ability_clash3", 200, EnumSkillCreationTargetType.Target, false, 200, 0.5f, SkillNodeEventTarget.Launcher), "playNode05");
        SkillNodeBaseData skillNodeData03 = new SkillNodeBaseData("播放受击特效", SkillNodeTriggerType.Event, SkillEventType.CreateEffect, "", EnumNextNodeDataFrom.Last, new SkillNodeEventData(SkillEventType.CreateEffect, "ability_curelight", 1, SkillNodeEventTarget.Target), "playNode06");
        
        List<SkillNodeBaseData> skillNodeList = new List<SkillNodeBaseData>() { skillNodeData01, skillNodeData02, skillNodeData03 };
        // Because the skill is NonDirectivity, Start never checks the target id, so the skill
        // starts even without a live target, while its Target-type projectile chases whatever id
        // StartSkill received.
        var skillData = new SkillData("2001", "火球术", "向目标释放火球", EnumSelectTargetCondition01.TargetMonster, 2f, EnumSkillIsDirectivity.NonDirectivity, skillNodeList);
        var skill = new Skill(skillData);

        return skill;
    }

    public static Skill CreateDefaultSkill02()
    {
        SkillNodeBaseData skillNodeData01 = new SkillNodeBaseData("攻击动画", SkillNodeTriggerType.Time, SkillEventType.PlayAnimation, "playNode05", EnumNextNodeDataFrom.Event, new SkillNodeEventData(SkillEventType.PlayAnimation, "Root_AttackNormal02", 0.2f, "playNode05", SkillNodeEventTarget.Launcher), 0, 0);
        // Matches the first default skill apart from the id, a Direction projectile instead of a
        // Target one, and 400 in place of 200 as the sixth event data argument.
        SkillNodeBaseData skillNodeData02 = new SkillNodeBaseData("创建技能弹道", SkillNodeTriggerType.Event, SkillEventType.CreateCreation, "playNode06", EnumNextNodeDataFrom.Last, new SkillNodeEventData(SkillEventType.CreateCreation, "ability_clash3", 200, EnumSkillCreationTargetType.Direction, false, 400, 0.5f, SkillNodeEventTarget.Launcher), "playNode05");
        SkillNodeBaseData skillNodeData03 = new SkillNodeBaseData("播放受击特效", SkillNodeTriggerType.Event, SkillEventType.CreateEffect, "", EnumNextNodeDataFrom.Last, new SkillNodeEventData(SkillEventType.CreateEffect, "ability_curelight", 1, SkillNodeEventTarget.Target), "playNode06");
        
        List<SkillNodeBaseData> skillNodeList = new List<SkillNodeBaseData>() { skillNodeData01, skillNodeData02, skillNodeData03 };
        var skillData = new SkillData("2002", "火球术", "向目标释放火球", EnumSelectTargetCondition01.TargetMonster, 2f, EnumSkillIsDirectivity.NonDirectivity, skillNodeList);
        var skill = new Skill(skillData);

        return skill;
    }
    
    public static Skill CreateDefaultSkill03()
    {
        // Uses playNode01 where the other defaults use playNode05 for the animation and projectile
        // strings.
        SkillNodeBaseData skillNodeData01 = new SkillNodeBaseData("攻击动画", SkillNodeTriggerType.Time, SkillEventType.PlayAnimation, "playNode01", EnumNextNodeDataFrom.Event, new SkillNodeEventData(SkillEventType.PlayAnimation, "Root_AttackNormal02", 0.2f, "playNode01", SkillNodeEventTarget.Launcher), 0, 0);
        SkillNodeBaseData skillNodeData02 = new SkillNodeBaseData("创建技能弹道", SkillNodeTriggerType.Event, SkillEventType.CreateCreation, "playNode06", EnumNextNodeDataFrom.Last, new SkillNodeEventData(SkillEventType.CreateCreation, "ability_clash3", 200, EnumSkillCreationTargetType.Direction, false, 400, 0.5f, SkillNodeEventTarget.Launcher), "playNode01");
        SkillNodeBaseData skillNodeData03 = new SkillNodeBaseData("播放受击特效", SkillNodeTriggerType.Event, SkillEventType.CreateEffect, "", EnumNextNodeDataFrom.Last, new SkillNodeEventData(SkillEventType.CreateEffect, "ability_curelight", 1, SkillNodeEventTarget.Target), "playNode06");

            // An extra Time node whose event also repeats playNode01; compared with the first
            // animation node it has its own name string, another clip string, 0.3 in place of 0.2,
            // and 0.3 instead of 0 as its first trailing number.
            SkillNodeBaseData skillNodeData04 = new SkillNodeBaseData("攻击动画", SkillNodeTriggerType.Time, SkillEventType.PlayAnimation, "playNode02", EnumNextNodeDataFrom.Event, new SkillNodeEventData(SkillEventType.PlayAnimation, "Root_NormalRest", 0.3f, "playNode01", SkillNodeEventTarget.Launcher), 0.3f, 0);
        // Skill's constructor keeps this order, so the extra node sits third, ahead of the effect
        // node.
        List<SkillNodeBaseData> skillNodeList = new List<SkillNodeBaseData>() { skillNodeData01, skillNodeData02, skillNodeData04, skillNodeData03 };
        var skillData = new SkillData("2003", "火球术", "向目标释放火球", EnumSelectTargetCondition01.TargetMonster, 2f, EnumSkillIsDirectivity.NonDirectivity, skillNodeList);
        var skill = new Skill(skillData);

        return skill;
    }

}
