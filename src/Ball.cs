/*
 * Spawns the ball prefab as a child carrying a ballMove component, shrinks it to quarter scale,
 * and passes each per-frame update on to it.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public ballMove m_BallMove;

    public void Init()
    {
        m_BallMove = Gutil.InstanceGameObject("Perfabs/ball", gameObject).AddComponent<ballMove>();
        m_BallMove.transform.localScale= new Vector3(0.25f, 0.25f, 0.25f);
    }
    
    public void OnUpdate()
    {
        m_BallMove.OnUpdate();
    }

}
