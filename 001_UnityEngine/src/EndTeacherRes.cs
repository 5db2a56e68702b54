/*
 * Holds the reward items returned when teaching ends; Reset empties the list for reuse.
 */
using System.Collections.Generic;

// 请求服务端结束教学 服务端会返回对应的奖励物品（比如注册账号的奖励钻石和宝箱，商品上架任务的钻石和时装等）
public class EndTeacherRes {
    public List<ItemData> m_rewards = new List<ItemData>();

    public void Reset() {
        m_rewards.Clear();
    }
}
