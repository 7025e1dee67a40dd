/// <summary>
/// Carries no settings of its own; its type is what the idle state looks for.
/// </summary>
public class MeltingStickySymbolBuff : Buff {
}
