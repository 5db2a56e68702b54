/*
 * Registry of all live characters, each kept as a GameCharacterIdMap in one list. Lookups by id or
 * by instance scan the list in order and return the first match. CreateCharacter builds the model,
 * wraps it in a Character and registers it under a new id from GameCharacterIdFactory. The
 * distinct-tag list is rebuilt after every add and every removal. Update ticks each character in
 * registration order, and the Create* presets build characters with fixed stat values for each
 * profession.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCharacterManager : Singleton<GameCharacterManager>
{
    /// <summary>
    /// The list keeps registration order, and GetAllId, Update and GetIndex all follow that order.
    /// </summary>
    List<GameCharacterIdMap> m_characterIdMapList = new List<GameCharacterIdMap>();
    /// <summary>
    /// Holds each distinct tag once, in the order it first appears among the registered characters.
    /// </summary>
    List<string> m_allCharacterTags = new List<string>();

    public List<GameCharacterIdMap> CharacterIdMapList
    {
        get
        {
            return m_characterIdMapList;
        }

        set
        {
            m_characterIdMapList = value;
        }
    }

    /// <summary>
    /// 角色数量
    /// </summary>
    public int CharacterCount
    {
        get
        {
            return CharacterIdMapList.Count;
        }
    }

    /// <summary>
    /// 逐帧更新
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime)
    {
        // Count is read on every pass, so a character registered during the loop is updated in
        // this same frame.
        for (int i = 0; i < CharacterIdMapList.Count; i++)
        {
            CharacterIdMapList[i].Update(deltaTime);
        }
    }

    private void AddCharacter(Character character)
    {
        // The same id is written to both the character and its map, so lookups in either direction
        // agree.
        int node = Singleton<GameCharacterIdFactory>.Instance.GetCharacterId();
        character.CharacterGameId = node;

        var map = new GameCharacterIdMap(node, character);
        CharacterIdMapList.Add(map);

        UpdateTagList();
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="character"></param>
    public void RemoveCharacter(Character character)
    {
        // For an unregistered character the list is left unchanged, but the tags are still
        // rebuilt. The removed id is not returned to the factory, so it is never issued again.
        int index = GetIndex(character);
        if (index != -1)
        {
            CharacterIdMapList.RemoveAt(index);
        }

        UpdateTagList();

    }

    /// <summary>
    /// 是否存在角色
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public bool IsCharacterExist(Character character)
    {
        int characterId = GetCharacterId(character);
        return characterId != -1;
    }

    /// <summary>
    /// 获取角色
    /// </summary>
    /// <param name="characterId"></param>
    /// <returns></returns>
    public Character GetCharacter(int characterId)
    {
        // Find returns null when no map has this id, so an unknown id yields null rather than an
        // exception.
        var tempMap = GetCharacterIdMap(characterId);

        if (tempMap != null)
        {
            return tempMap.Character;
        }
        return null;
    }

    /// <summary>
    /// 获取角色Id
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public int GetCharacterId(Character character)
    {
        var tempMap = GetCharacterIdMap(character);

        if (tempMap != null)
        {
            return tempMap.CharacterGameId;
        }

        return -1;
    }

    /// <summary>
    /// 获取角色地图
    /// </summary>
    /// <param name="characterId"></param>
    /// <returns></returns>
    public GameCharacterIdMap GetCharacterIdMap(int characterId)
    {
        return CharacterIdMapList.Find(map => map.CharacterGameId.Equals(characterId));
    }

    /// <summary>
    /// 获取角色地图
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public GameCharacterIdMap GetCharacterIdMap(Character character)
    {
        // Matching uses == on the stored Character, so only the registered instance is found.
        return CharacterIdMapList.Find(map => map.Character == character);
    }

    /// <summary>
    /// 获取所有的角色
    /// </summary>
    /// <returns></returns>
    public List<Character> GetAllCharacter()
    {
        // A new list is built on each call, so callers can change it without affecting the
        // registry.
        List<Character> tempCharacterList = new List<Character>();
        foreach (var map in CharacterIdMapList)
        {
            tempCharacterList.Add(map.Character);
        }

        return tempCharacterList;
    }

    /// <summary>
    /// 获取所有的角色Id
    /// </summary>
    /// <returns></returns>
    public int[] GetAllId()
    {
        // A snapshot array in registration order, which is empty when nothing is registered.
        int[] arrId = new int[CharacterIdMapList.Count];
        for (int i = 0; i < arrId.Length; i++)
        {
            arrId[i] = CharacterIdMapList[i].CharacterGameId;
        }

        return arrId;
    }

    /// <summary>
    /// 获取所有的角色地图
    /// </summary>
    /// <returns></returns>
    public List<GameCharacterIdMap> GetAllCharacterIdMap()
    {
        // This returns the live list itself, so changes made through it change the registry.
        return CharacterIdMapList;
    }

    /// <summary>
    /// 获取除自己之外的角色地图
    /// </summary>
    /// <param name="characterId"></param>
    /// <returns></returns>
    public List<GameCharacterIdMap> GetAllCharacterIdMapWithoutSelf(int characterId)
    {
        // Example: with ids 10001, 10002 and 10003 and characterId 10002, the result holds the
        // maps for 10001 and 10003. An id that is not registered returns every map.
        List<GameCharacterIdMap> allCharacterMap = GetAllCharacterIdMap();
        List<GameCharacterIdMap> maps = new List<GameCharacterIdMap>();
        foreach (var map in allCharacterMap)
        {
            if (!map.CharacterGameId.Equals(characterId))
            {
                maps.Add(map);
            }
        }

        return maps;
    }

    /// <summary>
    /// 获取下标
    /// </summary>
    /// <param name="characterId"></param>
    /// <returns></returns>
    public int GetIndex(int characterId)
    {
        for (int i = 0; i < CharacterIdMapList.Count; i++)
        {
            if (CharacterIdMapList[i].CharacterGameId == characterId)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// 获取下标
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public int GetIndex(Character character)
    {
        for (int i = 0; i < CharacterIdMapList.Count; i++)
        {
            if (CharacterIdMapList[i].Character == character)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// IdList转为CharacterList
    /// </summary>
    /// <param name="idArr"></param>
    /// <returns></returns>
    public List<Character> IdToCharacter(int[] idArr)
    {
        List<Character> list = new List<Character>();
        // Null or empty input returns an empty list, never null. An unknown id adds a null entry,
        // so the result always matches the input length; for example, [10001, 99] gives
        // [character, null].
        if (idArr == null || idArr.Length <= 0)
        {
            return list;
        }

        foreach (var id in idArr)
        {
            Character character = GetCharacter(id);
            list.Add(character);
        }

        return list;
    }

    private void UpdateTagList()
    {
        m_allCharacterTags.Clear();
        foreach (var cma in CharacterIdMapList)
        {
            // Example: tags "A", "B", "A" produce ["A", "B"].
            if (!m_allCharacterTags.Contains(cma.Character.m_tag))
            {
                m_allCharacterTags.Add(cma.Character.m_tag);
            }
        }
    }

    public List<string> GetTagList()
    {
        // This is the live list, which is cleared and refilled in place after each add or removal.
        return m_allCharacterTags;
    }

    public Character CreateCharacter(CharacterDataBase dataBase, string modelName, Vector3 modelPosition, Quaternion modelRotation, FSMData fsmData, CharacterAnimationParams animParams)
    {
        // The model comes from the object pool or a fresh prefab clone, with bones and animations
        // already set up.
        GameObject go = GameResourcesManager.InstantiateModel(modelName);

        Rigidbody rigidbody = go.GetComponent<Rigidbody>();
        if(rigidbody== null)
        {
            rigidbody = go.AddComponent<Rigidbody>();
        }
        // The body is kinematic and has no gravity, so physics never moves the character; its
        // position is set only by code.
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;

        go.SetActive(true);
        go.transform.localPosition = modelPosition;
        go.transform.localRotation = modelRotation;
        // The object is renamed to the character's tag, which also changes the name the pool would
        // file it under.
        go.name = dataBase.m_tag;

        CharacterMono characterMono = go.AddComponent<CharacterMono>();

        Character character = new Character(dataBase, characterMono, fsmData, animParams);

        // Registration happens only after the Character is constructed, so the id is assigned at
        // the end of creation.
        Singleton<GameCharacterManager>.Instance.AddCharacter(character);

        return character;
    }


    #region Create warrior archer caster

    public Character CreateCharacterWarrior(string tag, Vector3 pos,FSMData fsmData, CharacterAnimationParams animParams, string modelName)
    {
        // All four presets pass fixed numbers to the same constructor with Quaternion.identity;
        // they differ only in profession and those values.
        return CreateCharacter
            (
            new CharacterDataBase(10, tag, EnumCharacterProfession.Warrior, 1.5f, 300, 15, 7, 1, 30, 3, 40, 1),
            modelName, 
            pos, 
            Quaternion.identity, 
            fsmData, 
            animParams
            );
    }

    /// <summary>
    /// 弓箭手
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="pos"></param>
    /// <param name="fsmData"></param>
    /// <param name="animParams"></param>
    /// <returns></returns>
    public Character CreateCharacterArcher(string tag, Vector3 pos, FSMData fsmData, CharacterAnimationParams animParams, string modelName)
    {
        return CreateCharacter
            (
            new CharacterDataBase(10, tag, EnumCharacterProfession.Archer, 0.15f, 200, 20, 5, 1, 20, 1, 20, 1),
            modelName,
            pos,
            Quaternion.identity,
            fsmData,
            animParams
            );
    }

    /// <summary>
    /// 施法者
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="pos"></param>
    /// <param name="fsmData"></param>
    /// <param name="animParams"></param>
    /// <param name="modelName"></param>
    /// <returns></returns>
    public Character CreateCharacterCaster(string tag, Vector3 pos, FSMData fsmData, CharacterAnimationParams animParams, string modelName)
    {
        return CreateCharacter
            (
            new CharacterDataBase(10, tag, EnumCharacterProfession.Caster, 1.5f, 100, 30, 4, 1, 20, 2, 10, 1),
            modelName,
            pos,
            Quaternion.identity,
            fsmData,
            animParams
            );
    }

    public Character CreateCharacterAssister(string tag, Vector3 pos, FSMData fsmData, CharacterAnimationParams animParams, string modelName)
    {
        return CreateCharacter
            (
            new CharacterDataBase(10, tag, EnumCharacterProfession.Assister, 0.7f, 100, 10, 3, 1, 20, 1, 30, 1),
            modelName,
            pos,
            Quaternion.identity,
            fsmData,
            animParams
            );

    }
#endregion
}
