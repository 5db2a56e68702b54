/*
 * Adds an animation event to a clip at the given time. The event calls "AnimCallBack", which
 * CharacterMono implements, on the animated object.
 */
using UnityEngine;
using System;

public class SkillAnimationFrameEditor
{
    public static string m_methodName = "Callback";

    /// <summary>
    /// 动画播放相应的地方，添加响应方法
    /// </summary>
    /// <param name="animClip"></param>
    /// <param name="timing"></param>
    public static void AddKeyFrame(AnimationClip animClip, float timing)
    {
        AnimationEvent[] animEventArr = animClip.events;
        foreach (var item in animEventArr)
        {
            // The test is exact float equality and runs in a single pass in event order. Example:
            // with events at 0.3 and then 0.301, a timing of 0.3 becomes 0.301 and then 0.302.
            if (item.time.Equals(timing))
            {
                timing += 0.001f;
            }
        }

        //动画指定帧添加动画点
        AnimationEvent animationEvent = new AnimationEvent();
        animationEvent.time = timing;
        animationEvent.functionName = "AnimCallBack";//动画回调
        animClip.AddEvent(animationEvent);
    }
}
