using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class UILoginScene {

    /// <summary>
    /// 展示服务器列表面板
    /// </summary>
    void ServerList_Show() {

    }

    /// <summary>
    /// 隐藏服务器列表面板
    /// </summary>
    void ServerList_Hide() {

    }

    /// <summary>
    /// 服务器列表 点击刷新
    /// </summary>
    void ServerList_Refresh() {

    }

    /// <summary>
    /// 服务器列表 点击关闭按钮
    /// </summary>
    void ServerList_Hide_BtnClick() {

    }

    /// <summary>
    /// 点击进入服务器
    /// </summary>
    /// <param name="ID">服务器的id</param>
    public void SelectServer(int ID) {

    }

    /// <summary>
    /// 更新服务器列表
    /// </summary>
    public void UpdateServerList() {

    }

    /// <summary>
    /// 切换登录账号
    /// </summary>
    void Account_Show() {

    }

    void Account_Hide() {
    }

    /// <summary>
    /// 切换账号界面，更新帐号
    /// </summary>
    void Account_Update_AccountChanged() {

    }

    void Account_Refresh() {
        //账号界面
    }

    /// <summary>
    /// 账号登录确认按钮
    /// </summary>
    public void Account_Hide_BtnConfirm() {

    }
}
