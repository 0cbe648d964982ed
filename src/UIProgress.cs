/*
 * A MonoBehaviour with no members; it adds no behaviour of its own.
 */
using UnityEngine;

namespace Norneria
{
    public class UIProgress : MonoBehaviour
    {
    }
}
