/*
 * Requests the ask-dialog popout with its text and icon data, whether to show a confirm button,
 * and an optional confirm callback.
 */
using System;

    public class ShowAskDialog_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public DialogData m_dialogData;
        public bool m_showComfirmBtn;
        /// <summary>
        /// 确认返回true则会隐藏界面，否则仍然显示
        /// </summary>
        public Func<bool> m_func;

        public ShowAskDialog_HandlerEventArgs(DialogData dialogData,bool showComfirmBtn,Func<bool> func = null) : base(EPopoutType.AskDialog)
        {
            m_dialogData = dialogData;
            m_showComfirmBtn = showComfirmBtn;
            // Left null when no callback is given.
            m_func = func;
        }


        public class DialogData
        {
            public string m_title;
            public string m_content;
            public string m_iconPath;
            public string m_iconAltas;

            /// <summary>
            /// All four strings start empty rather than null, so a caller may set only the ones it
            /// needs.
            /// </summary>
            public DialogData()
            {
                m_title = "";
                m_content = "";
                m_iconPath = "";
                m_iconAltas = "";
            }
        }
    }
