/*
 * Issues unique character ids and pairs each id with its Character. The factory starts at 10000,
 * so the first id it issues is 10001. Each id it issues is recorded and never released, so no id
 * is handed out twice.
 */
using System.Collections.Generic;

/// <summary>
/// Game角色ID工厂
/// </summary>
public class GameCharacterIdFactory : Singleton<GameCharacterIdFactory>
{
    public List<int> m_characterId = new List<int>();
    public int m_curId = 10000;

    /// <summary>
    /// 获取角色Id
    /// </summary>
    /// <returns></returns>
    public int GetCharacterId()
    {
        // The loop skips any id already in the list. Example: if 10002 was added to m_characterId
        // directly, the call after 10001 returns 10003.
        while (true)
        {
            int id = ++m_curId;
            if (!m_characterId.Contains(id))
            {
                m_characterId.Add(id);
                return id;
            }
        }
    }
}

/// <summary>
/// Game角色ID 与 Character的 对应
/// </summary>
public class GameCharacterIdMap
{
    int m_characterGameId;
    Character m_character;
    public float m_distanceToSelf;

    public int CharacterGameId
    {
        get
        {
            return m_characterGameId;
        }

        set
        {
            m_characterGameId = value;
        }
    }

    public Character Character
    {
        get
        {
            return m_character;
        }

        set
        {
            m_character = value;
        }
    }


    /// <summary>
    /// 带参构造
    /// </summary>
    /// <param name="id"></param>
    /// <param name="character"></param>
    public GameCharacterIdMap(int id, Character character)
    {
        CharacterGameId = id;
        Character = character;
    }

    /// <summary>
    /// 设置地图
    /// </summary>
    /// <param name="id"></param>
    /// <param name="character"></param>
    public void SetMap(int id, Character character)
    {
        CharacterGameId = id;
        Character = character;
    }

    /// <summary>
    /// 逐帧更新
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime)
    {
        // An entry with no Character is skipped, so a map whose character was cleared stays
        // harmless.
        if (Character != null)
        {
            Character.Update(deltaTime);
        }
    }
}
