/// <summary>
/// Conditions such as monster kills, jelly pickups by colour, combos, hero spawn, death or time.
/// </summary>
public enum HEROSKILLCONDITION
{
    NONE,          
    MONSTERKILL,   
    FILL,          
    GETJELLY,      
    GETJELLYRED,   
    GETJELLYGREEN, 
    GETJELLYBLUE,  
    GETJELLYYELLOW,
    GETJELLYRAINBOW,
    HEROSPAWN,     
    GETCOMBO,
    HERODEAD,
    TIME,
};
