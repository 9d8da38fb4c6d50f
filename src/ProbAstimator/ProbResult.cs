using System.Linq;

namespace ProbAstimator
{
    /// <summary>
    /// Result of an estimation: counts and probabilities of the final states, [type][round].
    /// </summary>
    public class ProbResult
    {
        /// <summary>
        /// Creates a result from its counts and probabilities, both [type][round].
        /// </summary>
        public ProbResult(int[][] resultDs, double[][] resultProbs)
        {
            ResultDs = resultDs;
            ResultProbs = resultProbs;
        }

        /// <summary>
        /// Number of final states of each type found in each round.
        /// </summary>
        public int[][] ResultDs { get; }

        /// <summary>
        /// Probability of the final states of each type found in each round.
        /// </summary>
        public double[][] ResultProbs { get; }

        /// <summary>
        /// [type][round]: the probability of each type summed up to and including that round.
        /// </summary>
        public double[][] CalculateFullProbabilities()
        {
            return ResultProbs.Select(row =>
            {
                double sum = 0;
                return row.Select(p => sum += p).ToArray();
            }).ToArray();
        }

        /// <summary>
        /// [type]: the total probability of each type.
        /// </summary>
        public double[] CalculateResultProbabilities()
        {
            return ResultProbs.Select(row => row.Sum()).ToArray();
        }

        /// <summary>
        /// [type]: the total number of final states of each type.
        /// </summary>
        public int[] CalculateResultStateCounts()
        {
            return ResultDs.Select(row => row.Sum()).ToArray();
        }
    }
}
