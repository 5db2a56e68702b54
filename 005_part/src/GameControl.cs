/*
 * A Unity component that starts the animation manager once, then each frame passes Time.deltaTime
 * to the buff, character and skill managers in that order.
 */
using UnityEngine;

/// <summary>
/// 游戏流程控制
/// </summary>
public class GameControl : MonoBehaviour
{
    private void Start()
    {
        Singleton<GameAnimationManager>.Instance.Start();
    }

    private void Update()
    {
        float dt = Time.deltaTime;

        Singleton<GameBuffManager>.Instance.Update(dt);
        Singleton<GameCharacterManager>.Instance.Update(dt);
        Singleton<GameSkillManager>.Instance.Update(dt);
    }
}
