/*
 * Empty component that adds no behaviour of its own.
 */
using UnityEngine;

namespace EvteVex
{
    public class BuffEffect : MonoBehaviour {
    }
}
