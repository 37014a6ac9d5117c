/*
 * An empty Unity component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Controllers
{
    public class MapFlowController : MonoBehaviour
    {
    }
}
