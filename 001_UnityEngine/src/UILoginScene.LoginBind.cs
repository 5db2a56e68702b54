using UnityEngine;

/// <summary>
/// 绑定手机号码的类
/// </summary>
public partial class UILoginScene {

    /// <summary>
    /// 显示绑定手机号码界面
    /// </summary>
    void LoginBind_Show() {

    }

    /// <summary>
    /// 隐藏绑定手机号码界面
    /// </summary>
    void LoginBind_Hide() {

    }

}
