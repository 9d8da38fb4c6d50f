namespace ProbAstimator
{
    /// <summary>
    /// A state of the modelled world. Equal states are merged, so models override Equals and
    /// GetHashCode.
    /// </summary>
    public abstract class WorldState
    {
        /// <summary>
        /// Names of the final state types; a type is an index into this array. The model sets it.
        /// </summary>
        public static string[] TypeNames { get; set; }

        /// <summary>
        /// Probability of reaching this state.
        /// </summary>
        public double Probability { get; set; } = 1;
    }
}
