/*
 * Keeps actions ordered by descending priority and runs only the head each Update, removing it
 * once it reports finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IActionManager
{
    private List<IAction> m_actions = new List<IAction>();
    private int m_actionID;

    public IActionManager()
    {
        m_actions.Clear();
        m_actionID = 0;
    }


    public void Update(float t)
    {
        if(m_actions.Count <= 0)
        {
            return;
        }

        IAction cur = m_actions[0];
        cur.Update(t);

        if(cur.IsFinished())
        {
            // A naturally finished action is only removed; Destroy is called only for actions
            // removed through DestroyAction or DestroyAllActions.
            m_actions.Remove(cur);
        }
    }

    private IAction GetAction(int id)
    {
        IAction action = null;
        foreach(var one in m_actions)
        {
            if(one.ID == id)
            {
                action = one;
                break;
            }
        }

        return action;
    }

    public IAction CreateAction(EActionType type, object[] args)
    {
        IAction action=  Singleton<IActionFactory>.Instance.Creator(type, args);
        // IDs come from a counter that only increases, so they stay unique within this manager.
        action.ID = m_actionID ++;

        if(m_actions.Count > 0)
        {
            var cur = m_actions[0];
            // A higher-priority newcomer preempts the head only once the head has left START; a
            // head still in START stays in the list.
            if(action.Priority > cur.Priority && cur.CurStatus != EActionST.START)
            {
                DestroyAction(cur);
            }

            // The action goes before the first one with strictly lower priority, so equal
            // priorities keep arrival order. E.g. with priorities [5,3,3], a new 4 lands at index
            // 1 and a new 3 at index 3.
            int index = m_actions.Count;
            for(int i = 0; i < m_actions.Count; i++)
            {
                if(action.Priority > m_actions[i].Priority)
                {
                    index = i;
                    break;
                }
            }

            m_actions.Insert(index, action);

        }
        else
        {
            m_actions.Add(action);
        }

        return action;
    }

    public void DestroyAction(IAction action)
    {
        if(m_actions.Contains(action))
        {
            m_actions.Remove(action);
            action.Destroy();
        }
    }

    public void DestroyAction(int id)
    {
        IAction action = GetAction(id);
        if(action == null)
        {
            return;
        }

        DestroyAction(action);
    }

    public void DestroyAllActions()
    {
        foreach (var action in m_actions)
        {
            action.Destroy();
        }

        m_actions.Clear();
    }
}
