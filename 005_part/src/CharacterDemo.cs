/*
 * Drives a per-character test panel. Start fills a popup with every skill file found in the skill
 * directory, and picking an entry makes the owner cast that skill. Start also sets a repeating
 * timer that rebuilds the buff list display. Update writes current stats into labels each frame
 * and keeps the panel's blood slider above the character on screen. SetInfo must be called to bind
 * the owner and create that slider, which is destroyed once HP reaches zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Vector3 = UnityEngine.Vector3;
using UnityEngine;
using Random = UnityEngine.Random;

public class CharacterDemo : MonoBehaviour
{
    public Character m_owner;

    public DaldanexLabel m_hp;
    public DaldanexLabel m_def;
    public DaldanexLabel m_atk;
    public DaldanexLabel m_luck;
    public DaldanexLabel m_atkSpd;
    public DaldanexLabel m_shi;
    
    public UIPopupList m_uiPopupList;
    
    public DaldanexButton m_attackBtn;
    public DaldanexButton m_stopAttackBtn;
    public DaldanexButton m_resetBtn;

    //Buff List
    public UIGrid m_grid;
    public BuffItem m_buffItem;
    
    public Camera m_camera;
    public Camera m_UICamera;
    
    private DaldanexSlider m_bloodSlider;
    void Start()
    {
        string path = GameResPath.m_skillFileDir;
        var temp = "*.bytes";
        
        m_uiPopupList.Clear();
        Dictionary<string,string> skillMap = new Dictionary<string, string>();
        DirectoryInfo root = new DirectoryInfo(path);
        // Each .bytes file name, without extension, is used as the key for loading its SkillData
        // from "Skills/SkillData/".
        foreach (FileInfo f in root.GetFiles(temp))
        {
            string fileName = Path.GetFileNameWithoutExtension(f.Name);
            SkillData data = DataLoaderCommon.Load<SkillData>("Skills/SkillData/", fileName);
            // Skill names must be unique, since Dictionary.Add throws on a duplicate key.
            skillMap.Add(data.m_skillName,data.m_skillID);
            m_uiPopupList.AddItem(data.m_skillName);
        }
        
        // An unknown name leaves curSkillId null, and nothing is cast.
        EventDelegate.Add(m_uiPopupList.onChange,()=>
        {
            // 根据选项抛出技能
            string curStr = UIPopupList.current.value;
            String curSkillId = null;
            skillMap.TryGetValue(curStr, out curSkillId);
            if (curSkillId != null)
            {
                m_owner.StartSkill(curSkillId);
            }
        });

        SkillTimer timer = new SkillTimer();
        // On each tick, all buff items are destroyed and rebuilt from the current BuffList, so the
        // panel needs no add or remove bookkeeping.
        timer.CountDownForever(0.1f, 0f, false, null, null, () =>
        {
            NGUITools.DestroyChildren(m_grid.transform);
            
            foreach (Buff buff in m_owner.BuffManager.BuffList)
            {
                var ib =NGUITools.AddChild(m_grid.gameObject, m_buffItem.gameObject);
                ib.GetComponent<BuffItem>().SetInfo(buff);
                ib.SetActive(true);
            }
            
            m_grid.Reposition();
        });
    }

    public void Update()
    {
        if(m_owner!=null)
        {
            // Stats are shown as base+extra, HP as current/max.
            m_hp.Text = string.Format("{0}/{1}", m_owner.DataManager.HpCur, m_owner.DataManager.HpMaxTotal);
            m_def.Text = string.Format("{0}+{1}", m_owner.DataManager.DefenceBase, m_owner.DataManager.DefenceExtra);
            m_atk.Text = string.Format("{0}+{1}", m_owner.DataManager.AttackBase, m_owner.DataManager.AttackExtra);
            m_luck.Text = string.Format("{0}+{1}", m_owner.DataManager.LuckBase, m_owner.DataManager.LuckExtra);
            m_atkSpd.Text = string.Format("{0}+{1}", m_owner.DataManager.AttackSpeedBase, m_owner.DataManager.AttackSpeedExtra);
            m_shi.Text = string.Format("{0}",m_owner.DataManager.ShieldCur);
        }
        
        // The slider is placed 10 units above the character: the point is projected to the screen
        // through m_camera, its depth set to 0, and mapped back into the UI camera's world space.
        if (m_bloodSlider != null)
        {
            Vector3 t = m_owner.TransformManager.Position;
            Vector3 offset = new Vector3(t.x, t.y + 10, t.z);
            Vector3 viewPos = m_camera.WorldToScreenPoint(offset);
            viewPos.z = 0;
            Vector3 wPos=m_UICamera.ScreenToWorldPoint(viewPos);
            m_bloodSlider.transform.position = wPos;
        };
    }

    /// <summary>
    /// A copy of the template slider is made, so each panel owns and destroys its own.
    /// </summary>
    public void SetInfo(Character character,DaldanexSlider bloodSlider)
    {
        m_owner = character;
        m_bloodSlider = Instantiate(bloodSlider);
        m_bloodSlider.gameObject.SetActive(true);
        m_bloodSlider.transform.localPosition =
            UnityEngine.Camera.main.WorldToScreenPoint(m_owner.m_characterMono.transform.position);
        // 死亡 销毁
        character.DataManager.HpPercentCallback += (float per) =>
        {
            // Unity's overloaded null check also treats an already destroyed slider as null, so
            // repeated calls at zero do not destroy it twice.
            if (per <= 0 && m_bloodSlider != null)
            {
                Destroy(m_bloodSlider.gameObject);
            }
        };
    }
}
