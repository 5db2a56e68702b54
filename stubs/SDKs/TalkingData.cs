// Stand-in for the TalkingData Game Analytics SDK: analytics are not sent anywhere; each call is accepted and
// written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace TalkingData
{
    public enum AccountType { ANONYMOUS = 0, REGISTERED = 1, SINA_WEIBO = 2, QQ = 3, QQ_WEIBO = 4, ND91 = 5, WEIXIN = 6 }

    public enum Gender { UNKNOW = 0, MALE = 1, FEMALE = 2 }

    public static class TalkingDataGA
    {
        internal static void Log(string message) { Debug.Log("[TalkingData] " + message); }

        public static void OnStart(string appId, string channelId) { Log("start " + appId + " " + channelId); }

        /// <summary>This machine's name stands for the device.</summary>
        public static string GetDeviceId() { return System.Environment.MachineName; }

        public static void OnEvent(string eventId, Dictionary<string, object> eventData)
        {
            Log("event " + eventId + (eventData == null ? "" : " (" + eventData.Count + " values)"));
        }
    }

    public class TDGAAccount
    {
        readonly string m_accountId;

        TDGAAccount(string accountId) { m_accountId = accountId; }

        public static TDGAAccount SetAccount(string accountId)
        {
            TalkingDataGA.Log("account " + accountId);
            return new TDGAAccount(accountId);
        }

        public void SetAccountType(AccountType type) { TalkingDataGA.Log(m_accountId + " type " + type); }
        public void SetAccountName(string accountName) { TalkingDataGA.Log(m_accountId + " name " + accountName); }
        public void SetLevel(int level) { TalkingDataGA.Log(m_accountId + " level " + level); }
        public void SetAge(int age) { TalkingDataGA.Log(m_accountId + " age " + age); }
        public void SetGender(Gender gender) { TalkingDataGA.Log(m_accountId + " gender " + gender); }
        public void SetGameServer(string gameServer) { TalkingDataGA.Log(m_accountId + " server " + gameServer); }
    }

    public static class TDGAVirtualCurrency
    {
        public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
        {
            TalkingDataGA.Log("charge request " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
        }

        public static void OnChargeSuccess(string orderId) { TalkingDataGA.Log("charge success " + orderId); }

        public static void OnReward(double virtualCurrencyAmount, string reason) { TalkingDataGA.Log("reward " + virtualCurrencyAmount + " " + reason); }
    }

    public static class TDGAItem
    {
        public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { TalkingDataGA.Log("purchase " + item + " x" + itemNumber + " " + priceInVirtualCurrency); }

        public static void OnUse(string item, int itemNumber) { TalkingDataGA.Log("use " + item + " x" + itemNumber); }
    }

    public static class TDGAMission
    {
        public static void OnBegin(string missionId) { TalkingDataGA.Log("mission begin " + missionId); }

        public static void OnCompleted(string missionId) { TalkingDataGA.Log("mission completed " + missionId); }

        public static void OnFailed(string missionId, string cause) { TalkingDataGA.Log("mission failed " + missionId + " " + cause); }
    }
}
