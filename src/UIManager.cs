/*
 * Tracks open UI views by name and creates each one at most once. Show initializes and registers a
 * view and makes it current. CloseView unregisters it, exits it and forgets it, then forces
 * garbage collection, unloads unused assets and cancels every timer. Init, or GetCanvas on demand,
 * finds the scene's Canvas and EventSystem by name. m_Preview keeps the previous view, except that
 * Main is never stored there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIManager
{
    /// <summary>
    /// viewdata栈对象
    /// </summary>
    private Stack<ViewData> m_StackView= new Stack<ViewData>();

    /// <summary>
    /// ViewBase字典
    /// </summary>
    private Dictionary<ViewName, ViewBase> m_DicView = new Dictionary<ViewName, ViewBase>() ;

    /// <summary>
    /// 当前的面板名
    /// </summary>
    private ViewName m_CurView;
    /// <summary>
    /// 前一个面板
    /// </summary>
    private ViewName m_Preview;
    private GameObject m_EventSystem;

    /// <summary>
    /// 作为每一个面板的父物体
    /// </summary>
    private Canvas m_Cavas;

    public UIManager()
    {
    }

    public void Init()
    {
        // Needs scene objects named Canvas and EventSystem; a missing Canvas makes this throw.
        m_Cavas = GameObject.Find("Canvas").GetComponent<Canvas>();
        m_EventSystem = GameObject.Find("EventSystem");
    }

    /// <summary>
    /// 返回Canvas方便挂载
    /// </summary>
    /// <returns></returns>
    public Canvas GetCanvas()
    {
        if (m_Cavas == null)
        {
            m_Cavas =GameObject.Find("Canvas").GetComponent<Canvas>();
        }
        return m_Cavas;
    }

    /// <summary>
    /// 按照名字跳转到指定页面
    /// </summary>
    /// <param name="viewName"></param>
    public void BackView(ViewName viewName)
    {
    }

    /// <summary>
    /// 显示页面
    /// 不添加到栈里面 直接显示
    /// </summary>
    /// <param name="viewName"></param>
    /// <param name="viewBase"></param>
    public void Show(ViewName viewName, ViewBase viewBase)
    {
        //如果字典有该面板 则不再生成新的面板
        if (m_DicView.ContainsKey(viewName))
        {
            // A second Show for an open view returns here, and the passed-in viewBase is never
            // initialized.
            return;
        }

        // Main is never stored as the previous view; e.g. going from Main to Result leaves
        // m_Preview unchanged.
        if (m_CurView != ViewName.Main)
        {
            m_Preview = m_CurView;
        }
        m_CurView = viewName;

        // Init runs before OnRegister, so event handlers can rely on anything Init creates.
        viewBase.Init();
        viewBase.OnRegister();
        //每次进入新创建的panel更新一下这个字典
        if (!m_DicView.ContainsKey(viewName))
        {
            m_DicView.Add(viewName, viewBase);
        }
    }

    /// <summary>
    /// 关闭页面 销毁界面
    /// </summary>
    /// <param name="viewName"></param>

    public void CloseView(ViewName viewName)
    {
        if (m_DicView.ContainsKey(viewName))
        {
            ViewBase closeViewBase = m_DicView[viewName];
            closeViewBase.OnUnRegister();
            closeViewBase.Exit();

            // Removing the entry lets a later Show create this view again.
            m_DicView.Remove(viewName);
            // 清除引用
            GC.Collect();
            // 清除未使用的资源
            Resources.UnloadUnusedAssets();

            //清理定时器
            Singleton.Instance.m_TimeUtil.CancelTimerAll();
        }
    }

    /// <summary>
    /// 获取View
    /// </summary>
    /// <param name="viewName"></param>
    public ViewBase GetView(ViewName viewName)
    {
        if(m_DicView.ContainsKey(viewName))
        {
            // Callers get null when the view is not open.
            return m_DicView[viewName];
        }
        return null;
    }

}
