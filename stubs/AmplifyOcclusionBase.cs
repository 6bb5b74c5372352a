// Stand-in for the ambient-occlusion image effect's base class (AmplifyOcclusionBase): draws nothing.
public class AmplifyOcclusionBase : UnityEngine.MonoBehaviour
{
}
