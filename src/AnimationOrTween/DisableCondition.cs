/*
 * When to disable after playing: after reverse (-1), never (0), after forward (1).
 */
namespace AnimationOrTween
{
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable,
        DisableAfterForward
    }
}
