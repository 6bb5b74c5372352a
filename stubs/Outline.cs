// Stand-in for the outline image effect (cakeslice.Outline): draws nothing; enabled says whether the
// outline would be drawn.
namespace cakeslice
{
    public class Outline : UnityEngine.MonoBehaviour
    {
    }
}
