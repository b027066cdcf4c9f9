// Stand-in for the Unity engine: the empty component base and [SerializeField].
using System;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class SerializeFieldAttribute : Attribute
    {
    }
}
