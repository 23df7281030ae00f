using UnityEngine;

/// <summary>
/// 路径管理类
/// </summary>
public class PathMgr
{
    /// <summary>
    /// 开始界面UI路径
    /// </summary>
    public const string pathMainUI = "UI/MainUI";
    /// <summary>
    /// Path that GameControl.BuildStone loads stones from.
    /// </summary>
    public const string pathStoneItem = "Game/Stone/StoneItem";
}
