/// <summary>
/// Selects between two input schemes, named type1 and type2.
/// </summary>
public enum INPUTTYPE
{
    type1,
    type2
};
