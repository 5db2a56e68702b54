using UnityEngine;
using UnityEngine.UI;

public partial class UILoginScene {

    /// <summary>
    /// 激活按键 辅助闪烁
    /// </summary>
    void Login_Open() {

    }

    /// <summary>
    /// 点击按键
    /// </summary>
    void OnBtnSeldelixClicked() {

    }
    void OnBtnSDKClicked() {

    }
}
