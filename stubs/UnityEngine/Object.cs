// Stand-in for UnityEngine.Object (to be completed by the engine stand-in).
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
    }
}
