namespace ProbAstimator
{
    /// <summary>
    /// Gives the state that the estimation starts from.
    /// </summary>
    public abstract class StateLoader
    {
        /// <summary>
        /// Loads the start state.
        /// </summary>
        public abstract WorldState LoadStartState();
    }
}
