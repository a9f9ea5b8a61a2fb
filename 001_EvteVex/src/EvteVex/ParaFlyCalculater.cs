/*
 * Adds nothing to SkillFlyCalculater, so its Update runs only the base checks and moves no object.
 */
using UnityEngine;

namespace EvteVex {
    class ParaFlyCalculater : SkillFlyCalculater
    {
    }
}
