/// <summary>
/// Holds one assembly-wide static map from string keys to integer counts.
/// </summary>
internal class CounterRegistry {
    /// <summary>
    /// Static, so all code in the assembly shares this one dictionary.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, int> Counts;
}
