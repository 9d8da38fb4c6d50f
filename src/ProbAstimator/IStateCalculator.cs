using System.Collections.Generic;

namespace ProbAstimator
{
    /// <summary>
    /// The rules of the modelled world.
    /// </summary>
    public interface IStateCalculator
    {
        /// <summary>
        /// Index into WorldState.TypeNames for a final state, -1 for a state that goes on.
        /// </summary>
        int GetStateType(WorldState state);

        /// <summary>
        /// The states that follow, each with its probability relative to its parent.
        /// </summary>
        IEnumerable<WorldState> GetNextStates(WorldState state);
    }
}
