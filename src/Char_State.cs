/// <summary>
/// The hero's state. PlayerAI keeps it in State and PreState; new Char_State() gives Idle.
/// </summary>
public enum Char_State
{
    Idle,
    Run,
    Attack,
    Skill,
    Dead
}
