/*
 * Builds the runtime nodes of a skill graph from node data. The constructor copies the data and
 * creates the node's event. PrepareNode must then run with the creator id and owning skill before
 * starting; it binds the event and looks up the next nodes by name. Starting a node starts its
 * event with given or skill-initial values. EndNode decides how the next nodes are started
 * according to m_enumNextNodeDataFrom. SkillNodeTime and SkillNodeEvent only add fields read from
 * wrapped node data.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class SkillNodeBase
{
    public string m_name;
    public int m_createrId;
    protected Skill m_skill;
    
    public SkillNodeTriggerType  m_nodeTriggerType;
    public SkillEventType m_eventType;
    public SkillNodeEventBase m_event;
    
    public string m_nextNodeName;
    public List<SkillNodeBase>  m_nextNodeList;

    public EnumNextNodeDataFrom m_enumNextNodeDataFrom;

    public SkillNodeBase(SkillNodeBaseData nodeData)
    {
        m_name = nodeData.m_name;

        m_nodeTriggerType = nodeData.m_nodeTriggerType;
        m_eventType = nodeData.m_nodeEventType;
        // The event comes from the factory and may be null; every use below checks for that.
        m_event = SkillNodeEventFactory.CreateSkillEvent(m_eventType, nodeData.m_nodeEventData);
        
        m_nextNodeName = nodeData.m_nextNodeName;

        m_enumNextNodeDataFrom = nodeData.m_enumNextNodeDataFrom;
    }
    
    /// <summary>
    /// Must run before StartNode or EndNode, because m_skill and m_nextNodeList are only set here.
    /// </summary>
    public virtual void PrepareNode(int createrId,Skill skill)
    {
        m_skill = skill;
        m_createrId = createrId;

        if (m_event != null)
        {
            m_event.PrepareEvent(createrId,m_skill,this);
        }
        
        // 获取下一个node节点的准备
        m_nextNodeList = m_skill.GetEventNodeList(m_nextNodeName);
    }
    
    /// <summary>
    /// 启动结点，使用初始值
    /// </summary>
    public virtual void StartNodeWithInitialValue()
    {
        // Target, position and direction come from the skill's stored initial values, not from any
        // caller.
        int targetId = m_skill.InitialTargetId;
        Vector3 position = m_skill.InitialPosition ;
        Vector3 direction = m_skill.InitialDirection;

        if (m_event != null)
        {
            m_event.StartEvent(targetId,position,direction);
        }
    }
    
    /// <summary>
    /// 启动结点，特殊的结点需要重写
    /// </summary>
    public virtual void StartNode(int targetId,Vector3 pos, Vector3 dir)
    {
        if (m_event != null)
        {
            m_event.StartEvent(targetId, pos, dir);
        }
    }

    public virtual void EndNode(int targetId,Vector3 pos, Vector3 dir)
    {
        // Nothing follows when the next node name is empty or no nodes were found for it.
        if (!Helper.IsStringNull(m_nextNodeName))
        {
            if (m_nextNodeList != null && m_nextNodeList.Count > 0)
            {
                switch (m_enumNextNodeDataFrom)
                {
                    // Child does not start the next nodes from here.
                    case EnumNextNodeDataFrom.Child:
                        break;
                    case EnumNextNodeDataFrom.Parent:
                        // Parent passes on this node's own target, position and direction.
                        StartNextNode(targetId, pos, dir);
                        break;
                    case EnumNextNodeDataFrom.SkillInitialValue:
                        StartNextNodeWithInitialValue();
                        break;
                }
            }
        }
    }

    // 启动下一个节点（来自自己的数据）
    private void StartNextNode(int targetId, Vector3 pos, Vector3 dir)
    {
        // Every node registered under m_nextNodeName is started, in list order.
        foreach (SkillNodeBase next in m_nextNodeList)
        {// timenode or eventnode
            next.StartNode(targetId, pos, dir);
        }
    }

    // 启动下一个节点（来自SKILL）
    private void StartNextNodeWithInitialValue()
    {
        foreach (SkillNodeBase next in m_nextNodeList)
        {// timenode or eventnode
            next.StartNodeWithInitialValue();
        }
    }
}

//结点的目的是为了给予Event占个位置，便于扩展Event的信息
public class SkillNodeTime : SkillNodeBase
{
    public float m_startTime;
    public float m_endTime;

    public SkillNodeTime(SkillNodeBaseData dataBase) : base(dataBase)
    {
        // Wraps the base data to read the start and end times.
        SkillNodeBaseDataTime t = new SkillNodeBaseDataTime(dataBase);

        m_startTime = t.m_startTime;
        m_endTime = t.m_endTime;
    }
}

//结点的目的是为了给予Event占个位置，便于扩展Event的信息
public class SkillNodeEvent : SkillNodeBase
{
    public string m_thisNodeName;

    public SkillNodeEvent(SkillNodeBaseData dataBase) : base(dataBase)
    {
        // Wraps the base data to read this node's own name.
        SkillNodeBaseDataEvent d = new SkillNodeBaseDataEvent(dataBase);
        m_thisNodeName = d.m_thisNodeName;
    }
}
