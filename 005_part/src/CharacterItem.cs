/*
 * Shows one character's name, HP, current state and buff icons, and keeps a blood slider over it.
 * SetInfo takes its owner from the given CharacterMono and subscribes to HP callbacks, buff add
 * and remove events and state changes. From then on the display updates from those events. Update
 * only moves the slider and removes it once HP drops to zero or below.
 */
using System.Collections.Generic;
using Vector3 = UnityEngine.Vector3;
using UnityEngine;

public class CharacterItem : MonoBehaviour
{
    public DaldanexLabel m_name;
    public DaldanexLabel m_HpCur;
    public DaldanexSimpleGrid m_grid;
    private UIGrid m_uiGrid;
    public UISprite m_spritePrefab;
    public UILabel m_stateLabel;
    
    public CharacterMono m_characterMono;
    private Character m_owner;

    private DaldanexSlider m_bloodSlider;

    /// <summary>
    /// Maps buff id to its icon object, so that at most one icon exists per buff id.
    /// </summary>
    Dictionary<string,GameObject> m_buffIcon = new Dictionary<string, GameObject>(); 
    void Update()
    {
        // The slider follows a point 10 units above the character, mapped from the main camera to
        // the UI camera.
        if (m_bloodSlider != null)
        {
            Vector3 t = m_owner.TransformManager.Position;
            Vector3 offset = new Vector3(t.x, t.y + 10, t.z);
            Vector3 viewPos = Camera.main.WorldToScreenPoint(offset);
            viewPos.z = 0;
            Vector3 wPos=UICamera.mainCamera.ScreenToWorldPoint(viewPos);
            m_bloodSlider.transform.position = wPos;
        };

        // Runs every frame; after Destroy, Unity's null check on the destroyed slider fails, so it
        // is destroyed only once.
        if (m_owner.HpCur <= 0)
        {
            if(m_bloodSlider!=null)
                Destroy(m_bloodSlider.gameObject);
        }
    }

    /// <summary>
    /// The owner is taken from characterMono.m_owner, so the CharacterMono must already be linked
    /// to its Character.
    /// </summary>
    public void SetInfo(CharacterMono characterMono,DaldanexSlider bloodSlider)
    {
        m_characterMono = characterMono;
        m_owner = m_characterMono.m_owner;
        
        m_name.Text = m_characterMono.name; 
        
        m_uiGrid = m_grid.GetComponent<UIGrid>();

        m_HpCur.Text = characterMono.m_owner.HpCur.ToString();
        
        // The handlers are added without removing older ones, so calling SetInfo again on the same
        // item doubles them.
        m_characterMono.m_owner.BuffManager.m_addBuffAction += AddBuffIcon;
        m_characterMono.m_owner.BuffManager.m_removeBuffAction += RemoveBuffIcon;
        
        // Existing children of the buff grid are cleared before any icons are added through the
        // events.
        NGUITools.DestroyChildren(m_grid.transform);
        
        m_bloodSlider = Instantiate(bloodSlider);
        m_bloodSlider.gameObject.SetActive(true);
        m_bloodSlider.transform.localPosition =
            Camera.main.WorldToScreenPoint(m_owner.m_characterMono.transform.position);
        
        m_characterMono.m_owner.DataManager.HpCurCallback += (float HpCur) =>
        {
            m_HpCur.Text = HpCur.ToString();
        };
        
        m_characterMono.m_owner.DataManager.HpPercentCallback += (float HpPercent) =>
        {
            // The guard skips updates after the slider was destroyed at zero HP.
            if (m_bloodSlider != null)
                m_bloodSlider.m_value = HpPercent;
        };

        m_owner.StateManager.m_changeState += state => m_stateLabel.text = state.m_stateId.ToString();
    }

    private void AddBuffIcon(Buff buff)
    {
        var ib = NGUITools.AddChild(m_grid.gameObject, m_spritePrefab.gameObject);
        ib.SetActive(true);
        
        UISprite s = ib.GetComponent<UISprite>();
        if (s != null)
        {
            // The icon's fill follows the buff timer's fraction for as long as the timer raises
            // this event.
            buff.m_timer.OnUpdateWithTimePer += (float timePer) => s.fillAmount = timePer;    
            s.GetComponent<DemoBuffItem>().SetInfo(buff.m_buffData.m_buffName);
        }
        
        // A second buff with an id already shown makes Dictionary.Add throw.
        m_buffIcon.Add(buff.m_buffData.m_buffId,ib);
        m_uiGrid.Reposition();
    }

    private void RemoveBuffIcon(Buff buff)
    {
        // Removing a buff with no icon is a no-op. The entry is dropped even if its object was
        // already destroyed.
        if (m_buffIcon.ContainsKey(buff.m_buffData.m_buffId))
        {
            GameObject ib = m_buffIcon[buff.m_buffData.m_buffId];
            if (ib != null)
            {
                Destroy(ib);
                m_uiGrid.Reposition();
            }
            m_buffIcon.Remove(buff.m_buffData.m_buffId);
        }
    }
}
