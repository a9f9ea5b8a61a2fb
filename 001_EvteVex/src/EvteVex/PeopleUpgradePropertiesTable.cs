
/*
 * Holds a per-id model radius, attack skill id and move speed.
 */
namespace EvteVex
{
public class PeopleUpgradePropertiesTable
{
    public int id;
    public float role_model_radius;
    public int attack_skillid;
    public float model_speed;
}
}
