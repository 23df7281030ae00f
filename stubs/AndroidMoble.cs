// Stand-in for the Android bridge, which is not rebuilt here: Singleton creates it and calls
// none of its members.
using UnityEngine;

public class AndroidMoble : MonoBehaviour
{
}
