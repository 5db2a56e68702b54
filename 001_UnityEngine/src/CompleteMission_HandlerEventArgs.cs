/*
 * Holds a list of reward items; it derives from no GameEvent, unlike most of these types.
 */
using csproto;
using System.Collections.Generic;
    public class CompleteMission_HandlerEventArgs
    {
        public List<CSGameItem> m_rewards;

        public CompleteMission_HandlerEventArgs(List<CSGameItem> rewards)
        {
            m_rewards = rewards;
        }
    }
