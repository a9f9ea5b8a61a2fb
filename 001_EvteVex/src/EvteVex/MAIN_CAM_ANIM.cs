/*
 * Twelve camera animations for role creation, CREAT_ROLE_1 to CREAT_ROLE_12 at values 0 to 11; NUM
 * is 12 and can serve as the count.
 */
using UnityEngine;
namespace EvteVex
{
    public enum MAIN_CAM_ANIM
    {
        CREAT_ROLE_1,
        CREAT_ROLE_2,
        CREAT_ROLE_3,
        CREAT_ROLE_4,
        CREAT_ROLE_5,
        CREAT_ROLE_6,
        CREAT_ROLE_7,
        CREAT_ROLE_8,
        CREAT_ROLE_9,
        CREAT_ROLE_10,
        CREAT_ROLE_11,
        CREAT_ROLE_12,
        NUM,
    }
}
