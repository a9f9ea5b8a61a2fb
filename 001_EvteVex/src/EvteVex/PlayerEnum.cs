/*
 * Player gender, profession and bound-type codes; GENDER_MAX and PROF_NUM equal the count of real
 * values, and PROT_TYPE has no zero member.
 */
namespace EvteVex
{
    public enum PLAYER_GENDER
    {
        GENDER_MALE = 0,
        GENDER_FEMALE = 1,
        GENDER_MAX = 2,
    };

    public enum PROFESSION
    {
        PROF_DWARF = 0,
        PROF_HUMANWAR = 1,
        PROF_ELFASS = 2,
        PROF_ELFARC = 3,
        PROF_HUMANMAG = 4,
        PROF_HUBBAR = 5,
        PROF_NUM = 6,
    };

    public enum PROT_TYPE
    {
        PROC_EQUIP_BOUND = 1,
        PROC_BOUND = 2,
    };
}
