/*
 * Season reward panel. Init fills the gift list from the rank-system entry response and enables
 * the receive button only when customLevelRewards is non-empty. The button's request is answered
 * in OnRespReceiveSeasonReward, which opens the received-rewards dialog on success. The response
 * listener is added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using csproto;

public class UIRankReward : MonoBehaviour
{
	#region MyRegion
	public UIButton m_receiveBtn;
	public DaldanexScrollGrid m_reward;
	public DaldanexLabel m_noReward;
	#endregion

	CSResEnterRankSys m_enterRankResp;

	void Awake ()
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

	public void Init(CSResEnterRankSys enterRankResp)
	{
		// The button starts disabled, so a null response leaves it off and returns before the
		// lists are touched.
		m_receiveBtn.GetComponent<UIButton>().isEnabled = false;
		m_enterRankResp = enterRankResp;
		if (enterRankResp == null) {
			return;
		}
		
		m_receiveBtn.GetComponent<UIButton>().isEnabled = (m_enterRankResp.customLevelRewards.Count > 0 ? true : false);
		
		List<CSSeasonGiftInfo> rewards = m_enterRankResp.seasonInfo.seasonGifts;
		
		if(rewards != null && rewards.Count > 0)
		{
			m_reward.CreateChildren<UIRankRewardPackage>(rewards);
			// The grid is repositioned at the end of the frame, after the created children are in
			// place.
			StartCoroutine(DelayResetPosition());
			m_noReward.gameObject.SetActive(false);
		}
		else
		{
			// An empty or null gift list removes rows left from an earlier Init and shows the
			// no-reward label.
			NGUITools.DestroyChildren(m_reward.m_grid.transform);
			m_noReward.gameObject.SetActive(true);
		}
	}

	private IEnumerator DelayResetPosition()
	{
		yield return new WaitForEndOfFrame();
		m_reward.m_grid.Reposition();
		m_reward.m_scrollView.ResetPosition();
	}
	
	void UIEvents()
	{
		UIEventListener.Get(m_receiveBtn.gameObject).onClick = OnClick_ReceiveSeasonReward;
	}
	
	void OnClick_ReceiveSeasonReward(GameObject go)
	{
		CSMsgReqBody reqBody = new CSMsgReqBody();
		int protoId = CSProtoExtension.Construct(reqBody, typeof(CSReqReceiveCustomMapReward));
		GameSystem.NetSys.SendMsg(reqBody, protoId);
	}

	void SystemAddEvents()
	{
		GameSystem.EventMgr.AddListener
		(
			(int)CSProtoExtension.GetProtocolID(typeof(CSResReceiveCustomMapReward)),  
			OnRespReceiveSeasonReward
		);
	}
	
	void SystemDetachEvents()
	{
		GameSystem.EventMgr.DetachListener
		(
			(int)CSProtoExtension.GetProtocolID(typeof(CSResReceiveCustomMapReward)),  
			OnRespReceiveSeasonReward
		);
	}

	bool OnRespReceiveSeasonReward(IEvent evt)
	{
		if(evt.GetKey() == (int)CSProtoExtension.GetProtocolID(typeof(CSResReceiveCustomMapReward)))
		{
			CSMsgResBody resBody = (evt.GetParam1() as CSMsgResponse).Body;
			CSResReceiveCustomMapReward info = resBody.ReceiveCustomMapReward;

			if(info.result == Result.SUCCESS)
			{
				Debugger.LogWarning("[tovan] 赛季奖励领取成功");
				List<csproto.CSItemInfo> rewards = info.rewards;
				GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_MAPEDITOR_RANK_REWARD_RECEIVE_DIALOG_SHOW, rewards));
			}
			else
			{
				Debugger.LogWarning("[tovan] 赛季奖励领取失败");
			}
			// Disabled after every answer, success or failure.
			m_receiveBtn.GetComponent<UIButton>().isEnabled = false;
		}
		
		return false;
	}
}
