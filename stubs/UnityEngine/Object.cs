// Stand-in for Unity's engine (UnityEngine.Object): Unity is a host that is not rebuilt.
namespace UnityEngine
{
    public class Object
    {
        public string name;
    }
}
