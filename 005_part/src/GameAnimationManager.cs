/*
 * Loads an animation clip by name from a fixed pet-model folder and adds a key-frame event at the
 * given time. Start registers one bird clip at 0.3 seconds; AddPigCallBack does the same for the
 * pig folder.
 */
using UnityEngine;

public class GameAnimationManager : Singleton<GameAnimationManager>
{
    public void Start()
    {
        AddBirdCallBack("Root_AttackNormal01", 0.3f);
    }

    void AddBirdCallBack(string animClipName,float time)
    {
        AnimationClip animClip = ResLoader.Load<AnimationClip>("Skills/Model/meshes/pets/birds/p_ba_001/" + animClipName);
        SkillAnimationFrameEditor.AddKeyFrame(animClip, time);
    }

    void AddPigCallBack(string animClipName, float time)
    {
        AnimationClip animClip = ResLoader.Load<AnimationClip>("Skills/Model/meshes/pets/pigs/p_da_001/" + animClipName);
        SkillAnimationFrameEditor.AddKeyFrame(animClip, time);
    }
}
