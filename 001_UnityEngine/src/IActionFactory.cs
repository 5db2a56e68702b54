/*
 * Singleton registry mapping each EActionType to a delegate that builds the action from an
 * argument array; IActionManager.CreateAction builds its actions through Creator.
 */
using System.Collections.Generic;

public class IActionFactory : Singleton<IActionFactory>
{
    public delegate IAction ActionCreator(object[] args);

    private Dictionary<EActionType, ActionCreator> m_actionCreators = new Dictionary<EActionType, ActionCreator>();

    public IAction Creator(EActionType type, object[] args)
    {
        if(type == EActionType.None)
        {
            return null;
        }

        // A type that was never registered makes the dictionary indexer throw
        // KeyNotFoundException.
        var handle = m_actionCreators[type].Invoke(args);
        return handle;
    }

    public void Register(EActionType type, ActionCreator creator)
    {
        ActionCreator handle;
        bool ret = m_actionCreators.TryGetValue(type, out handle);
        // The first creator registered for a type is kept; later Register calls for it are ignored
        // until UnRegister.
        if(ret)
        {
            return;
        }

        m_actionCreators[type] = creator;
    }

    public void UnRegister(EActionType type)
    {
        ActionCreator handle;
        bool ret = m_actionCreators.TryGetValue(type, out handle);
        if(!ret)
        {
            return;
        }

        m_actionCreators.Remove(type);
    }
}
