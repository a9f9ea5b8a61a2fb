
/*
 * Holds movement-work and selection tuning; only the two select distances are preset, to 30 and
 * 60.
 */
namespace EvteVex
{
public class GlobalCfg
{
    public int observeChangePercent;
    public int observeWorkNum;
    public int halfSecOptimizeMoveWorkNum;
    public int doubleOptimizeMoveWorkNum;
    public int trebleOptimizeMoveWorkNum;
    public int normalSelectDistance = 30;
    public int instanceSelectDistance = 60;
};
}
