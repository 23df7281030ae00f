/*
 * Stone component that caches the prefab's Rigidbody in Init; the field stays null if the prefab
 * has none.
 */
using UnityEngine;

public class StoneItem : MonoBehaviour
{
    private Rigidbody m_RigidBody;
    private Vector3 AddForce;
    public void Init()
    {
       m_RigidBody= gameObject.GetComponent<Rigidbody>();
    }

    public void Init(Vector3 targentPos)
    {

    }
}
