/*
 * Carries the chosen shop type in a SelectShopType game event.
 */
using UnityEngine;

    public class SelectShopType_HandlerEventArgs : GameEvent
    {
        public EShopType m_shopType;

        public SelectShopType_HandlerEventArgs(EShopType type) : base(EEventType.SelectShopType)
        {
            m_shopType = type;
        }
    }
