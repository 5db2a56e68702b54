using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class UILoginScene {

    /// <summary>
    /// 公告界面打开
    /// </summary>
    void LoginNotice_Show() {

    }

    /// <summary>
    /// 公告界面关闭
    /// </summary>
    void LoginNotice_Hide() {

    }
}
