/// <summary>
/// Two states: searching for a target, or locked on to it.
/// </summary>
public enum LockOnState
{
    search, lockon
};
