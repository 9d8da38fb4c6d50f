using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ProbAstimator
{
    /// <summary>
    /// Follows the world round by round from its start state, in parallel, and sums up with what
    /// probability it ends in each type of final state.
    /// </summary>
    public class ParallelProbabilityEstimator
    {
        /// <summary>
        /// Percent of this round's states done: a few times a round and 100 at its end.
        /// </summary>
        public Action<double> Print { get; set; }

        /// <summary>
        /// Called with the number of next states before equal ones are merged.
        /// </summary>
        public Action<int> ReduceStarted { get; set; }

        /// <summary>
        /// Called with the number of states at the start of a round.
        /// </summary>
        public Action<int> IterateStarted { get; set; }

        /// <summary>
        /// Called after each round with the round number, the counts and probabilities of the
        /// states that ended in it by type, the type names and the number of states left.
        /// </summary>
        public Action<int, int[], double[], string[], int> DelIterationDone { get; set; }

        /// <summary>
        /// Runs rounds until no state is left. The first round holds the start state.
        /// </summary>
        public ProbResult Estimate(WorldState startState, IStateCalculator calculator)
        {
            int typeCount = WorldState.TypeNames.Length;
            var dsByRound = new List<int[]>();
            var psByRound = new List<double[]>();
            List<WorldState> states = new List<WorldState> { startState };
            for (int t = 1; states.Count > 0; t++)
            {
                IterateStarted?.Invoke(states.Count);
                int[] ds = new int[typeCount];
                double[] ps = new double[typeCount];
                var nextStates = new ConcurrentBag<WorldState>();
                object sync = new object();
                int done = 0;
                int step = Math.Max(1, states.Count / 4);
                Parallel.ForEach(states, state =>
                {
                    int type = calculator.GetStateType(state);
                    if (type >= 0)
                    {
                        lock (sync)
                        {
                            ds[type]++;
                            ps[type] += state.Probability;
                        }
                    }
                    else
                    {
                        foreach (WorldState next in calculator.GetNextStates(state))
                        {
                            next.Probability *= state.Probability;
                            nextStates.Add(next);
                        }
                    }
                    int count = Interlocked.Increment(ref done);
                    if (count % step == 0 && count < states.Count)
                    {
                        Print?.Invoke(100.0 * count / states.Count);
                    }
                });
                Print?.Invoke(100);

                ReduceStarted?.Invoke(nextStates.Count);
                states = nextStates.GroupBy(s => s).Select(group =>
                {
                    WorldState merged = group.Key;
                    merged.Probability = group.Sum(s => s.Probability);
                    return merged;
                }).ToList();

                dsByRound.Add(ds);
                psByRound.Add(ps);
                DelIterationDone?.Invoke(t, ds, ps, WorldState.TypeNames, states.Count);
            }
            return new ProbResult(
                Enumerable.Range(0, typeCount).Select(k => dsByRound.Select(round => round[k]).ToArray()).ToArray(),
                Enumerable.Range(0, typeCount).Select(k => psByRound.Select(round => round[k]).ToArray()).ToArray());
        }
    }
}
