/// <summary>
/// The six icon layers of a UIItemSlot, by index; layer 0 holds the quality frame.
/// </summary>
public enum PHASE_LAYER
{
    PHASE_LAYER_0 = 0,
    PHASE_LAYER_1 = 1,
    PHASE_LAYER_2 = 2,
    PHASE_LAYER_3 = 3,
    PHASE_LAYER_4 = 4,
    PHASE_LAYER_5 = 5,
}
