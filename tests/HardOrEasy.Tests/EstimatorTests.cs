/*
 * Runs the estimator on the tic-tac-toe model from a board written to a temporary file, and checks
 * the totals per type, the number of rounds and the states left after each round.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProbAstimator;
using TicTacToe;
using Xunit;

namespace HardOrEasy.Tests
{
    public class EstimatorTests
    {
        private static ProbResult Estimate(string board, List<int> restCounts)
        {
            var calculator = new TicTacToeCalculator();
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, board);
            var loader = new TicTacToeLoader { FileName = fileName };
            var estimator = new ParallelProbabilityEstimator
            {
                DelIterationDone = (t, ds, ps, names, rest) =>
                {
                    // Rounds arrive numbered from 1 and in order, so round t comes when t - 1
                    // counts are stored.
                    Assert.Equal(restCounts.Count + 1, t);
                    restCounts.Add(rest);
                }
            };
            return estimator.Estimate(loader.LoadStartState(), calculator);
        }

        [Fact]
        public void EmptyBoardGivesExactResult()
        {
            var restCounts = new List<int>();
            ProbResult result = Estimate("...\n...\n...\n", restCounts);

            double[] probs = result.CalculateResultProbabilities();
            Assert.Equal(new[] { 0.5849, 0.2881, 0.1270 }, probs.Select(p => Math.Round(p, 4)));
            // Counts are of distinct boards, since equal boards are merged each round.
            Assert.Equal(new[] { 626, 316, 16 }, result.CalculateResultStateCounts());
            // From the empty board, round t holds boards with t - 1 marks, so round 10 holds the
            // full boards and leaves no state: ten entries per type.
            Assert.All(result.ResultProbs, row => Assert.Equal(10, row.Length));
            Assert.Equal(10, restCounts.Count);
            Assert.Equal(0, restCounts.Last());
            double[][] full = result.CalculateFullProbabilities();
            for (int k = 0; k < probs.Length; k++)
            {
                Assert.Equal(probs[k], full[k].Last(), 10);
            }
        }

        [Fact]
        public void FinalStartStateEndsInOneRound()
        {
            var restCounts = new List<int>();
            ProbResult result = Estimate("XXX\nOO.\n...\n", restCounts);

            // The start board already has an X line, so round 1 counts it as type 0 with
            // probability 1 and yields no next state.
            Assert.Equal(new[] { 0 }, restCounts);
            Assert.Equal(new[] { new[] { 1 }, new[] { 0 }, new[] { 0 } }, result.ResultDs);
            Assert.Equal(new[] { 1.0, 0, 0 }, result.CalculateResultProbabilities());
        }
    }
}
