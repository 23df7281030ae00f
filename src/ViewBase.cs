using UnityEngine;

/// <summary>
/// Lifecycle hooks, all empty by default: UIManager.Show calls Init then OnRegister, CloseView
/// calls OnUnRegister then Exit.
/// </summary>
public abstract class ViewBase
{
    protected ViewBase()
    {

    }
    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init( )
    {
      
    }
    /// <summary>
    /// 初始化事件 读取数据
    /// </summary>
    public virtual void OnRegister()
    {

    }
    /// <summary>
    /// 注销事件
    /// </summary>
    public virtual void OnUnRegister()
    {

    }
    /// <summary>
    /// panel重新回到栈顶中执行的方法体
    /// </summary>
    public virtual void BackToMe()
    {

    }
    /// <summary>
    /// 退出当前界面
    /// </summary>
    public virtual void Exit()
    {

    }

}
