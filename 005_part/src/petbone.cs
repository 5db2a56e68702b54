using UnityEngine;

/// <summary>
/// The bones and animation of a pet model, added to each model instance (GameResourcesManager.InstantiateModel,
/// BoneEditorTest). The bone file named after the model belongs to the model's art; with none shipped the model keeps
/// its own transforms and every animation state plays on the whole model.
/// </summary>
public class petbone : MonoBehaviour
{
    public string m_modelName;
    public GameObject m_model;
    public Animation m_animation;

    /// <summary>
    /// 加载骨骼: takes the model the bones belong to and its Animation.
    /// </summary>
    public void ImportBoneFile(string modelName, GameObject model)
    {
        m_modelName = modelName;
        m_model = model;
        m_animation = model.GetComponent<Animation>();
    }

    /// <summary>
    /// 初始化动作: every state is enabled for mixing on the whole model, so nothing is to set up without a bone file.
    /// </summary>
    public void InitMixingAnimation()
    {
    }

    /// <summary>
    /// Plays the model's default clip; a model without an Animation or default clip stays still.
    /// </summary>
    public void PlayDefaultAnimation()
    {
        if (m_animation != null && m_animation.clip != null)
        {
            m_animation.Play();
        }
    }
}
