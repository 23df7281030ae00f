/*
 * A view whose Init is empty, so showing it builds no interface.
 */
using UnityEngine;

public class GamePlayView : ViewBase
{
    GameObject m_GamePlayUI;

    public override void Init()
    {
    }
}
