/*
 * Turns one SkillData into a playable skill. The constructor builds a node object for each node
 * data entry, PrepareSKill binds the caster id and lets every node prepare, and StartSkill runs
 * the skill on a SkillTimer. A successful start schedules each time-triggered node at its own
 * start time and End at the data's total time, and registers the skill with GameSkillManager until
 * End removes it. PrepareSKill has to run before StartSkill so the nodes already hold the caster
 * and this skill when the timer fires them. The target values passed to StartSkill stay readable
 * through the Initial properties for the rest of the run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void OnSkillEnd();

/// <summary>
/// 技能
/// </summary>
public class Skill
{
    public SkillData m_skillData;

    int m_createrId = 0;

    SkillTimer m_timer = null;
    /// <summary>
    /// Guards StartSkill: true from a successful start until End clears it, so a second StartSkill
    /// while the skill runs is ignored.
    /// </summary>
    bool m_isSkillEnabled = false;
	
	/// <summary>
	/// 技能中所有的节点
	/// </summary>
	public List<SkillNodeBase> m_skillNodeList = null;
	
	/// <summary>
	/// 当技能播放结束后的回调
	/// </summary>
    OnSkillEnd m_onSkillEnd;
	
	#region 外部域访问内部域变量
	
	public string m_skillId
	{
		get
		{
			return m_skillData.m_skillID;
		}
	}
	
	public EnumSelectTargetCondition01 m_enumSKillSelectTargetCondition01
	{
		get
		{
			return m_skillData.m_enumSKillSelectTargetCondition01;
		}
	}
	
	/// <summary>
	/// Asks TargetHelper for the tags the caster may hit under this skill's target condition; null
	/// when the caster id no longer resolves to a character.
	/// </summary>
	public List<string> tagList
	{
		get
		{
            Character owner = TargetHelper.GetCharacter(m_createrId);
            if(owner == null){return null;}
			return TargetHelper.GetTargetTags(owner.CharacterGameId, this.m_enumSKillSelectTargetCondition01);
		}
	}
	
	public EnumSkillIsDirectivity m_enumSkillIsDirectivity
	{
		get
		{
			return m_skillData.m_enumSkillIsDirectivity;
		}
	}

    int _InitialTargetId;
    public int InitialTargetId
    {
        get { return _InitialTargetId; }
        set { _InitialTargetId = value; }
    }
    Vector3 _InitialPosition;
    public Vector3 InitialPosition
    {
        get { return _InitialPosition; }
        set { _InitialPosition = value; }
    }
    Vector3 _InitialDirection;
    public Vector3 InitialDirection
    {
        get { return _InitialDirection; }
        set { _InitialDirection = value; }
    }

	float m_timeTotal
	{
		get
		{
			return m_skillData.m_totalTime;
		}
	}
	#endregion
	
	public Skill(SkillData skillData)
	{
		InitSkill(skillData);
	}
	
	/// <summary>
	/// 技能初始化
	/// </summary>
	void InitSkill(SkillData skillData)
	{
		m_skillData = skillData;
		m_skillNodeList = new List<SkillNodeBase>();
		
		List<SkillNodeBaseData> skillNodeBaseDataList = new List<SkillNodeBaseData>();
		foreach(SkillNodeBaseData skillNodeBaseData in m_skillData.m_skillNodeData)
		{
			skillNodeBaseDataList.Add(skillNodeBaseData);
		}
		
		// Produces exactly one list entry per data item, in the data's order: Time data becomes a
		// SkillNodeTime, Event data a SkillNodeEvent, and any other trigger type leaves a null
		// entry.
		foreach(SkillNodeBaseData skillNodeData in skillNodeBaseDataList)
		{
			SkillNodeBase skillNode = null;

            switch (skillNodeData.m_nodeTriggerType)
            {
                case SkillNodeTriggerType.Invilid: break;
                case SkillNodeTriggerType.Time://拥有触发时间的节点
                    skillNode = new SkillNodeTime(skillNodeData);
                    break;
                case SkillNodeTriggerType.Event:
                    skillNode = new SkillNodeEvent(skillNodeData);
                    break;
                default:
                    break;
            }
            m_skillNodeList.Add(skillNode);
        }
    }
	
	/// <summary>
	/// 技能准备
	/// </summary>
    public void PrepareSKill(int createrId)
    {
        SetCreater(createrId);
        foreach (SkillNodeBase skillNodeBase in m_skillNodeList)
        {
            skillNodeBase.PrepareNode(m_createrId, this);
        }
    }

    /// <summary>
	/// 技能开始
	/// </summary>
	public void StartSkill(OnSkillEnd onSkillEnd, int targetId, Vector3 pos, Vector3 dir)
	{
		if(m_isSkillEnabled == false)
		{
            // The target is stored before the directivity check because Start reads
            // InitialTargetId; a refused start leaves these values overwritten but the flag false,
            // so the call can simply be repeated.
            SetTarget(targetId, pos, dir); 
            if (!Start()) { return; }
			m_timer = new SkillTimer();
			
			foreach(SkillNodeBase skillNodeBase in m_skillNodeList)
			{
                // Only Time nodes go on the timer; Event nodes are reached by name through
                // GetEventNodeList. The cast relies on InitSkill having built a SkillNodeTime for
                // every Time entry.
                if (skillNodeBase.m_nodeTriggerType == SkillNodeTriggerType.Time)
                {
                    SkillNodeTime skillNodeTime = (SkillNodeTime)skillNodeBase;
                    TimingCallbackMap timingCallbackMap = new TimingCallbackMap(skillNodeTime.m_startTime, skillNodeTime.StartNodeWithInitialValue);
                    m_timer.AddTiming(timingCallbackMap);
                }
            }
			
            // The callback replaces the previous one on every successful start, so End invokes
            // only the latest callback.
            this.m_onSkillEnd = onSkillEnd;
			// End is queued after the node timings at m_timeTotal; for example, with a total of 2
			// and one node starting at 0.3, that node fires at 0.3 and End at 2.
			TimingCallbackMap endTiming = new TimingCallbackMap(m_timeTotal, End);
            m_timer.AddTiming(endTiming);

            m_timer.StartTimer(false);
            GameSkillManager.Instance.Add(this);
			
			m_isSkillEnabled = true;
		}
	}
    /// <summary>
    /// A Directivity skill starts only if InitialTargetId resolves to a live character, a
    /// NonDirectivity skill always starts, and Invalid or any other value refuses.
    /// </summary>
    bool Start()
    {
        bool isStart = false;

        switch (m_enumSkillIsDirectivity)
        {
            case EnumSkillIsDirectivity.Invalid: break;
            case EnumSkillIsDirectivity.Directivity:
                if (TargetHelper.GetCharacter(this.InitialTargetId) != null)
                {
                    isStart = true;
                }
                break;
            case EnumSkillIsDirectivity.NonDirectivity:
                isStart = true;
                break;
            default:
                break;
        }
        return isStart;
    }
	
	/// <summary>
	/// 技能结束
	/// </summary>
	void End()
	{
        // The flag is cleared and the old timer reset and ended before the callback runs, so a
        // callback that calls StartSkill again passes the guard and gets a fresh timer.
        m_isSkillEnabled = false;
        
        GameSkillManager.Instance.Remove(this);
        ResetSkill();
        m_timer.End();
        
        if (m_onSkillEnd != null)
        {
            m_onSkillEnd();
        }
    }
    
    void SetCreater(int createrId)
    {
        m_createrId = createrId;
    }
    void SetTarget(int targetId, Vector3 pos, Vector3 dir)
    {
        this.InitialTargetId = targetId;
        this.InitialPosition = pos;
        this.InitialDirection = dir;
    }

	/// <summary>
	/// 重置技能信息
	/// </summary>
	void ResetSkill()
	{
		foreach(SkillNodeBase skillNode in m_skillNodeList)
		{
			
		}
		m_timer.Reset();
	}

	/// <summary>
	/// 获取所有事件类型为eventName的节点
	/// </summary>
	public List<SkillNodeBase> GetEventNodeList(string nodeName)
	{
		// Returns a new list, empty when nothing matches, holding the Event nodes whose
		// m_thisNodeName equals nodeName by ordinal, case-sensitive comparison; Time nodes are
		// never included.
		List<SkillNodeBase> eventNodeList = new List<SkillNodeBase>();
		foreach(SkillNodeBase skillNodeBase in m_skillNodeList)
		{
			if(skillNodeBase.m_nodeTriggerType == SkillNodeTriggerType.Event)
			{
				SkillNodeEvent skillNodeEvent = (SkillNodeEvent)skillNodeBase;
				if(skillNodeEvent.m_thisNodeName.Equals(nodeName))
				{
					eventNodeList.Add(skillNodeBase);
				}
			}
		}
		return eventNodeList;
	}
}
