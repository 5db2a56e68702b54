/*
 * GameState is a node in a state tree: its type, its system types and its child states.
 * UsingHelper runs onCreate at construction and onDispose on Dispose, bracketing a using block.
 */
using System;


public class GameState
{
    public EGameStateType m_stateType;
    public Type[] m_systems;
    public GameState[] m_childState;
    
    public GameState(EGameStateType stateType, Type[] systems, GameState[] childState)
    {
        this.m_stateType = stateType;
        this.m_systems = systems;
        this.m_childState = childState;
    }
}

//写一个类继承：IDisposible接口
public class UsingHelper : IDisposable
{
	private DVoid m_onDispose;
	
	//创建时执行 onCreate，释放时执行 onDispose
	public UsingHelper(DVoid onCreate, DVoid onDispose)
	{
		if (onCreate != null) onCreate();
		this.m_onDispose = onDispose;
	}

	public void Dispose()
	{
		if (m_onDispose != null) m_onDispose();
	}
}

