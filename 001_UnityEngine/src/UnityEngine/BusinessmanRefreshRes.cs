/*
 * Reports the outcome of a refresh click as one of four results, set by
 * ObjBusinessmanSys.ClickRefreshBusinessman.
 */
namespace UnityEngine
{
    public class BusinessmanRefreshRes
    {
        public enum ERefreshRes
        {
            Success,//刷新成功
            NotEnoughResources,//没道具了
            WatchAd,//看广告
            Fail,//发生了错误
        }

        public ERefreshRes m_res;
    }
}
