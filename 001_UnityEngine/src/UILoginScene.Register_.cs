using UnityEngine;
using UnityEngine.UI;

public partial class UILoginScene {


    bool isAccountRegisterToggle = false;

    void Register_Show() {

    }

    void Register_Hide() {

    }


    /// <summary>
    /// 每次游戏启动的时候 将上次登录后所缓存的 电话号码/账户号 读取出来，自动填充输入框
    /// </summary>
    void RegisterPage_Open() {

    }

    /// <summary>
    /// 前往协议网页
    /// </summary>
    void RegisterPage_GotoFacilitarAgreement() {

    }

    /// <summary>
    /// 点击 注册确认 按钮
    /// </summary>
    void RegisterPage_ConfirmRegister() {

    }
}
