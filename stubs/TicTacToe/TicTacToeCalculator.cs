// Sample model for trying the program: the rules of tic-tac-toe with random moves.
using System.Collections.Generic;
using System.Linq;
using ProbAstimator;

namespace TicTacToe
{
    /// <summary>
    /// Both players choose uniformly among the free cells; X moves when both have as many marks.
    /// </summary>
    public class TicTacToeCalculator : IStateCalculator
    {
        private static readonly int[][] Lines =
        {
            new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 },
            new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 },
            new[] { 0, 4, 8 }, new[] { 2, 4, 6 }
        };

        /// <summary>
        /// Sets the type names: X wins, O wins, draw.
        /// </summary>
        public TicTacToeCalculator()
        {
            WorldState.TypeNames = new[] { "Победа X", "Победа O", "Ничья" };
        }

        /// <summary>
        /// 0 when X has a line, 1 when O has one, 2 for a full board, -1 otherwise.
        /// </summary>
        public int GetStateType(WorldState state)
        {
            string cells = ((Board)state).Cells;
            foreach (int[] line in Lines)
            {
                char mark = cells[line[0]];
                if (mark != '.' && mark == cells[line[1]] && mark == cells[line[2]])
                {
                    return mark == 'X' ? 0 : 1;
                }
            }
            return cells.Contains('.') ? -1 : 2;
        }

        /// <summary>
        /// The boards after each free cell is marked, all equally likely.
        /// </summary>
        public IEnumerable<WorldState> GetNextStates(WorldState state)
        {
            string cells = ((Board)state).Cells;
            char mark = cells.Count(c => c == 'X') == cells.Count(c => c == 'O') ? 'X' : 'O';
            int free = cells.Count(c => c == '.');
            for (int i = 0; i < cells.Length; i++)
            {
                if (cells[i] == '.')
                {
                    yield return new Board(cells.Substring(0, i) + mark + cells.Substring(i + 1))
                    {
                        Probability = 1.0 / free
                    };
                }
            }
        }
    }
}
