/*
 * Shows an NPC's icon, name and description: SetNPCIntro loads the icon texture from the row's
 * ICON path and copies its text fields to the labels. The event hooks are empty.
 */
using UnityEngine;
using TelmeDex;

public class UINPCIntro : MonoBehaviour 
{
	public UITexture m_icon;
	public DaldanexLabel m_name;
	public DaldanexLabel m_detail;
	
	void Awake() 
	{
		SystemAddEvents();
	}
	void Start ()
	{
		UIEvents();
	}
	
	void OnDestroy()
	{
		SystemDetachEvents();
	}
	
	void UIEvents()
	{
		
	}
	
	void SystemAddEvents()
	{
		
	}
	
	void SystemDetachEvents()
	{
		
	}
	
	public void SetNPCIntro(NPC_DATA npc)
	{
		m_icon.mainTexture = ResLoader.Load<Texture>(npc.ICON);
		m_name.Text = npc.NAME;
		m_detail.Text = npc.DESCRIPTION;
	}
}
