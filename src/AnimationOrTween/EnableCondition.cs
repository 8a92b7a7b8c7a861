/*
 * Either do nothing, or enable the target and then play.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay
    }
}
