/*
 * Plain C# actor that owns a spawned model, its legacy Animation playback and an action queue.
 * LoadModel loads a prefab through ResLoader, instantiates it and calls the OnModelLoaded hook.
 * The animation methods dereference m_anim directly, so Anim has to be assigned through its
 * protected setter before any of them is used. Update ticks the IActionManager until IsFinished is
 * set, and setting IsFinished true fires m_finishCB once.
 */
using System;
using UnityEngine;

public class IActor
{
    string m_modelPath = "";
    public string ModelPath
    {
        get { return m_modelPath; }
        set
        {
            // An empty path is only logged; the value is still stored.
            if(string.IsNullOrEmpty(value))
            {
                Debugger.LogError("[ICharacter] set model path is null!");
            }

            m_modelPath = value;
        }
    }

    GameObject m_model;
    
    public GameObject ModelObj
    {
        get
        {
            if(m_model == null)
            {
                Debugger.LogError("[ICharacter] get model is null!");
            }
            
            return m_model;
        }
        set { m_model = value; }
    }

    public Vector3 ModelPos 
    {
        get { return ModelObj.transform.position; }
        set { ModelObj.transform.position = value; }
    }

    public Quaternion ModelRot
    {
        get { return ModelObj.transform.rotation; }
        set { ModelObj.transform.rotation = value; }
    }

    public Vector3 ModelForward
    {
        get { return ModelObj.transform.forward; }
    }

    public Vector3 ModelDir
    {
        set
        {
            ModelObj.transform.rotation = Quaternion.Euler(value);
        }
    }

    public void LoadModel(string modelPath)
    {
        GameObject prefab = ResLoader.Load<GameObject>(modelPath);
        ModelObj = GameObject.Instantiate(prefab);
        OnModelLoaded();
    }

    public void RotateToHorzDirection(Vector3 dir)
    {
        // The null test goes through the ModelObj getter, which logs an error when no model
        // exists.
        if(ModelObj == null)
        {
            return;
        }

        // Flattening y keeps the turn horizontal; a vertical direction such as (0, 1, 0) becomes
        // length 0 and is ignored rather than passed to LookRotation.
        dir.y = 0;
        if(dir.magnitude < 0.001f)
        {
            return;
        }

        // localRotation is used, so the result is relative to any parent transform.
        ModelObj.transform.localRotation = Quaternion.LookRotation(dir, Vector3.up);
    }

    public Transform GetSocket(string socketName)
    {
        GameObject model = Singleton<Utility>.Instance.GetGameObjectForName(ModelObj, socketName);
        if(model == null)
        {
            Debugger.LogError("[devA]can not find obj with socket name {0} on obj {1}", socketName, ModelObj);            
            return null;
        }
        
        return model.transform;
    }

    Animation m_anim;
    protected Animation Anim { get { return m_anim; } set { m_anim = value; } }

    public float CurAnimRate
    {
        get { return GetAnimState(m_curAnimName).speed; }
        set
        {
            // With no current animation the name is empty, GetAnimState returns null and the set
            // does nothing.
            var animState = GetAnimState(m_curAnimName);
            if(animState == null)
            {
                return;
            }

            animState.speed = value;
        }        
    }

    public float CurAnimTime
    {
        get { return GetAnimState(m_curAnimName).time; }
        set
        {
            var animState = GetAnimState(m_curAnimName);
            if(animState == null)
            {
                return;
            }

            animState.time = value;
        }
    }

    public AnimationState GetAnimState(string anim)
    {
        if(string.IsNullOrEmpty(anim))
        {
            return null;
        }

        return m_anim[anim];
    }

    public bool IsPlayAnim(string anim)
    {
        if(string.IsNullOrEmpty(anim))
        {
            return false;
        }

        return m_anim.IsPlaying(anim);
    }

    public bool IsAnimEnd(string anim)
    {
        var animState = GetAnimState(anim);
        if(animState == null)
        {
            return true;
        }

        // normalizedTime counts whole plays, so 1 means one full play; a missing state counts as
        // ended.
        return animState.normalizedTime >= 1;
    }

    public void StopAnim()
    {
        m_anim.Stop();
    }

    public float GetAnimLength(string anim)
    {
        AnimationClip clip = m_anim.GetClip(anim);
        if (clip == null)
        {
            Debugger.LogWarning("[devA]can not get AnimationClip with name {0} on model name {1}", anim, ModelObj.name);
            return 0;
        }
        return clip.length;
    }

    public string GetFullAnimName(string prefixName)
    {
        // E.g. prefix "run" with m_extendAnimName "big" gives "run_big"; with an empty extension
        // it stays "run".
        string staticName = string.IsNullOrEmpty(m_extendAnimName) ? "" : "_" + m_extendAnimName;
        string fullName = prefixName + staticName;
        return fullName;
    }

    private string m_curAnimName = "";

    protected string m_extendAnimName = "";

    private void CrossFade(string anim, float fadeLength = 0.3f, PlayMode playMode = PlayMode.StopSameLayer, float animSpeed = 1)
    {
        AnimationClip clip = m_anim.GetClip(anim);
        if(clip == null)
        {
            Debugger.LogError("[devA]{0} no {1} AnimationClip", ModelObj.gameObject, anim);
            return;
        }

        // Speed is set on the state before fading, and the name is recorded for CurAnimRate and
        // CurAnimTime, which act on the last animation started here.
        m_anim[anim].speed = animSpeed;
        m_anim.CrossFade(anim, fadeLength, playMode);
        m_curAnimName = anim;
    }

    public void PlayAnim(string anim, float fadeLength = 0.3f, PlayMode playMode = PlayMode.StopSameLayer, float animSpeed = 1)
    {
        // An animation already playing is left alone, so repeated calls don't restart the fade or
        // change its speed.
        if(IsPlayAnim(anim))
        {
            return;
        }

        CrossFade(anim, fadeLength, playMode, animSpeed);
    }

    public void PlayAnimWithExtend(string anim, float fadeLength = 0.3f, PlayMode playMode = PlayMode.StopSameLayer, float animSpeed = 1)
    {
        string fullAnim =  GetFullAnimName(anim);
        PlayAnim(fullAnim, fadeLength, playMode, animSpeed);
    }

    IActionManager m_actions = new IActionManager();
    public IActionManager Actions
    {
        get { return m_actions; }
    }

    public System.Action m_finishCB;

    bool m_finishFlag;
    public bool IsFinished
    {
        get { return m_finishFlag; }
        protected set
        {
            m_finishFlag = value;
            // The callback runs once, on the set that makes the flag true, and is then cleared, so
            // setting true again won't repeat it.
            if (m_finishFlag && m_finishCB != null)
            {
                m_finishCB();
                m_finishCB = null;
            }
        }
    }

    protected virtual void OnModelLoaded()
    {
    }

    public virtual void Destroy()
    {
        m_actions.DestroyAllActions();
        GameObject.Destroy(Anim);
        GameObject.Destroy(ModelObj);
    }

    public virtual bool Update(float t)
    {
        // Actions stop being ticked once finished; the return value tells the caller whether the
        // actor is done.
        if (!IsFinished)
        {
            Actions.Update(t);
        }

        return IsFinished;
    }
}
