/// <summary>
/// 记录每个栈元素的数据类
/// </summary>
public class ViewData
{
    /// <summary>
    /// 当前Panel的枚举
    /// </summary>
    public ViewName m_ViewName;
    /// <summary>
    /// 当前面板的基类 可以调用里面的方法
    /// </summary>
    public ViewBase m_ViewBase;
    /// <summary>
    /// 前一个Panel的属性
    /// </summary>
    public ViewName m_PreView;
}
