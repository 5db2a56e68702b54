/*
 * Fills one achievement entry from a server achievement record and the achievement table, then
 * places the entry under the given grid. Only an id found in the table sets the texts and the
 * icon, activates the object and parents it.
 */
using UnityEngine;
using csproto;

public class UIPlayerDataInfo : MonoBehaviour {
	public DaldanexLabel m_title;
	public DaldanexLabel m_value;
	public UITexture  m_icon;
	public UISprite   m_item;
	public UITexture  m_icon_lock;

	public void FillData( CSArenaAchievementInfo info, UIGrid grid ) {
		int id = (int)info.id;
		ARENA_ACHIEVEMENT_DATA achieveData;
		if( DICT_ARENA_ACHIEVEMENT.Para.TryGetValue( id, out achieveData ) )
		{
			m_title.Text = achieveData.NAME;
			m_value.Text = string.Format( "{0}/{1}", info.value, achieveData.VALUE );
			// State 1 hides the value text and fills the icon completely. Any other state fills by
			// progress, so value 3 of VALUE 10 gives 0.3.
			if( info.state == 1 )
			{
				m_value.gameObject.SetActive( false );
				m_icon.fillAmount = 1.0f;
			}
			else
			{
				m_icon.fillAmount = (float)info.value / achieveData.VALUE;
			}
			var icon = ResLoader.Load<Texture>( achieveData.ICON );
			m_icon.mainTexture = icon;
			m_icon_lock.mainTexture = icon;
			gameObject.SetActive( true );
			// The local scale is reset to one after reparenting, so the entry does not keep its
			// scale from before.
			transform.parent = grid.transform;
			transform.localScale = Vector3.one;
		}
	}
}
