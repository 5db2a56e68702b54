/*
 * Runs one strolling person on screen. Init binds the data, places the person at home, builds the
 * model, wires a fresh state graph and starts it in idle. Update then ticks that graph every
 * frame. The component also loads and releases the model through ObjectManager, toggles its
 * colliders, and drives the animator. It swaps the shared normal material for a per-instance
 * translucent one, and turns the first click into a sign event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class StrollPeopleObj : MonoBehaviour, IPointerClickHandler {

    /// <summary>
    /// Starts as an empty array, so ColliderEnabled does nothing until a model has been loaded.
    /// </summary>
    Collider[] m_colliders = new Collider[0];

    private bool isInit;

    public StrollPeopleData m_stateData;
    private StrollPeopleStateMgr m_stateMgr;
    public AnimatorController m_animatorController;
    private GameObject m_obj;
    public EPeopleMaterialType m_materialType;
    private SkinnedMeshRenderer m_meshRenderer;

    void Update()
    {
        // Nothing is ticked before Init has run.
        if (isInit)
        {
            if (m_stateMgr != null)
            {
                m_stateMgr.Update();
            }
        }
    }

    public void Init(StrollPeopleData data)
    {
        isInit = true;
        m_stateData = data;
        // The back reference is how the states reach this component, its transform and its model.
        m_stateData.m_uiMiniPeople = this;
        transform.localPosition = m_stateData.m_homeCell.m_pos.m_localPosition;
        // Must follow the data assignment, because InitModel reads the home cell and state type
        // from m_stateData.
        InitModel();

        m_stateMgr = new StrollPeopleStateMgr(m_stateData);

        // Every person gets its own state and condition instances, so per-state fields such as
        // paths, timers and the random wait are never shared between people.
        StateBase idle = new MiniPeopleStateIdle();
        ConditionBase idleToRun = new MiniPeopleConditionHaveWork();
        StateBase run = new MiniPeopleStateRun();
        ConditionBase runToWork = new MiniPeopleConditionRunFinish();
        StateBase work = new MiniPeopleStateWork();
        ConditionBase workToGoHome = new MiniPeopleConditionWorkFinish();
        ConditionBase workToDeath = new MiniPeopleConditionDontHaveJob();
        StateBase goHome = new MiniPeopleStateGoHome();
        // goHome is reached after finished work, and goHome02 when there is no job; goHome03 is
        // given transitions like the others.
        StateBase goHome02 = new MiniPeopleStateGoHome();
        StateBase goHome03 = new MiniPeopleStateGoHome();
        ConditionBase goHomeToRest = new MiniPeopleConditionGoHomeFinish();
        StateBase rest = new MiniPeopleStateRest();
        ConditionBase restToIdle = new MiniPeopleConditionRestFinish();
        StateBase death = new MiniPeopleStateDeath();
        // This one instance also serves as the death check of all three go-home states; that works
        // because it keeps no state of its own beyond the data reference.
        ConditionBase idleToDeath = new MiniPeopleConditionDeath();
        StateBase holdUpASign01 = new MiniPeopleStateHoldUpASign();
        ConditionBase idleToHoldUpASign = new MiniPeopleConditionCanHoldUpASign();
        ConditionBase holdUpASignToIdle = new MiniPeopleConditionHoldUpASignFinish();

        // Idle can lead to death, to holding a sign or to running to work. Run leads to work, and
        // work leads home, to rest and back to idle, while holding a sign returns to idle.
        idle.SetConditions(new Dictionary<ConditionBase, StateBase>() { { idleToDeath, death }, { idleToHoldUpASign, holdUpASign01 }, { idleToRun, run } });
        run.SetConditions(new Dictionary<ConditionBase, StateBase>() { { runToWork, work } });
        work.SetConditions(new Dictionary<ConditionBase, StateBase>() { { workToGoHome, goHome }, { workToDeath, goHome02 } });
        goHome.SetConditions(new Dictionary<ConditionBase, StateBase>() { { goHomeToRest, rest }, { idleToDeath, death } });
        goHome02.SetConditions(new Dictionary<ConditionBase, StateBase>() { { goHomeToRest, rest }, { idleToDeath, death } });
        goHome03.SetConditions(new Dictionary<ConditionBase, StateBase>() { { goHomeToRest, rest }, { idleToDeath, death } });
        rest.SetConditions(new Dictionary<ConditionBase, StateBase>() { { restToIdle, idle } });
        holdUpASign01.SetConditions(new Dictionary<ConditionBase, StateBase>() { { holdUpASignToIdle, idle } });

        m_stateMgr.SetStartState(idle);
        m_stateMgr.StartState();
    }

    public void InitModel()
    {
        // The current model is always released first, so the null check below passes whenever the
        // release ran.
        DestroyModel();
        if (m_obj == null)
        {
            string assetBundle = string.Empty;
            assetBundle = m_stateData.m_homeCell.m_BUILDING_DATA.m_PEOPLE_DATA.ASSETBUNDLE;
            // A person in the HoldUpASign state uses the building's people-data asset bundle;
            // every other state type uses the home cell's people prefab.
            switch (m_stateData.m_stateType)
            {
                case EMiniPeopleStateType.HoldUpASign:
                    assetBundle = m_stateData.m_homeCell.m_BUILDING_DATA.m_PEOPLE_DATA.ASSETBUNDLE;
                    break;
                default:
                    assetBundle = m_stateData.m_homeCell.m_peoplePrefab;
                    break;
            }
            m_obj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(assetBundle, true);
            // If instantiation returns null, nothing is parented and the previous collider and
            // renderer references are kept.
            if (m_obj != null)
            {
                m_obj.transform.SetParent(transform);
                m_obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                m_obj.transform.localPosition = Vector3.zero;
                // The search includes inactive children, so that every collider can be switched
                // later; all of them are disabled right after, until the sign phase enables them.
                m_colliders = m_obj.GetComponentsInChildren<Collider>(true);
                m_meshRenderer = m_obj.GetComponentInChildren<SkinnedMeshRenderer>(true);
            }
            ColliderEnabled(false);
        }
        // Searched again after the new model is parented, because the old model's controller went
        // with the old model.
        m_animatorController = GetComponentInChildren<AnimatorController>();
        // Has no effect when m_materialType is already Normal, so the freshly instantiated model
        // then keeps its prefab's material.
        ChangePeopleMaterial(EPeopleMaterialType.Normal);
    }

    public void DestroyModel()
    {
        if (m_obj != null)
        {
            // The model is handed back to ObjectManager rather than destroyed, and the reference
            // is cleared so a later InitModel loads a new one.
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(m_obj, 3, false, true);
            m_obj = null;
        }
    }

    public void ColliderEnabled(bool enabled) {
        foreach (Collider col in m_colliders)
        {
            // Writes only the colliders whose state differs from the one requested.
            if (col.enabled != enabled)
            {
                col.enabled = enabled;
            }
        }
    }

    public void SetAnimState(EAnimatorState state, float speed = 1f) {
        // Found lazily; if there is still no controller, the call does nothing.
        if (m_animatorController == null)
        {
            m_animatorController = GetComponentInChildren<AnimatorController>();
        }
        if (m_animatorController != null)
        {
            m_animatorController.SetState(state);
            m_animatorController.SetSpeed(speed);
        }
        
    }

    public void ChangePeopleMaterial(EPeopleMaterialType materialType)
    {
        // The early return lets the go-home and run states call this every frame without building
        // a new Material each time.
        if (m_materialType == materialType)
        {
            return;
        }
        m_materialType = materialType;
        if (m_meshRenderer != null)
        {
            switch (m_materialType)
            {
                case EPeopleMaterialType.Normal:
                    // The current first material gets full alpha and is replaced by the manager's
                    // shared material. It is destroyed unless it already is that shared material.
                    Material fadeMaterial = m_meshRenderer.materials[0];
                    fadeMaterial.SetFloat("_AlphaScale", 1f);
                    m_meshRenderer.materials = new Material[] { TT2ControlCenter.Instance.m_peopleMgr.m_tt2Material };
                    if (fadeMaterial != TT2ControlCenter.Instance.m_peopleMgr.m_tt2Material)
                        Destroy(fadeMaterial);
                    break;
                case EPeopleMaterialType.Lucency:
                    Material oldMaterial = m_meshRenderer.materials[0];
                    Texture tex = oldMaterial.mainTexture;
                    // A per-instance material is built from the named shader with the old main
                    // texture, and SetLucency then adjusts its _AlphaScale.
                    Material newMaterial = new Material(Shader.Find("UnityShaderBook/AlphaBlendingZWrite"));
                    newMaterial.mainTexture = tex;
                    m_meshRenderer.materials = new Material[] { newMaterial };
                    if (oldMaterial != TT2ControlCenter.Instance.m_peopleMgr.m_tt2Material)
                        Destroy(oldMaterial);
                    break;
                default:
                    break;
            }
        }
    }

    public void SetLucency(float alphaValue)
    {
        if (m_meshRenderer != null)
        {
            // Writes alpha on whatever material is first, which after a switch to Lucency is the
            // per-instance translucent material.
            m_meshRenderer.materials[0].SetFloat("_AlphaScale", alphaValue);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only the first click counts until the sign-holding state resets clickSign on its next
        // entry. That state reads the flag to end its sign phase.
        if (!m_stateData.clickSign)
        {
            m_stateData.clickSign = true;
            GameSystem.EventMgr.TriggerEvent(new ClickSign_HandlerEventArgs(m_stateData));
        }
    }
}
