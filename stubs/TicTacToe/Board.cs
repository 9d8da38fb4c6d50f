// Sample model for trying the program: a tic-tac-toe board.
using ProbAstimator;

namespace TicTacToe
{
    /// <summary>
    /// A board of nine cells, row by row, each 'X', 'O' or '.'.
    /// </summary>
    public class Board : WorldState
    {
        /// <summary>
        /// Creates a board from its nine cells.
        /// </summary>
        public Board(string cells)
        {
            Cells = cells;
        }

        /// <summary>
        /// The nine cells, row by row.
        /// </summary>
        public string Cells { get; }

        /// <summary>
        /// Boards with the same cells are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Board other && other.Cells == Cells;
        }

        /// <summary>
        /// Hash of the cells.
        /// </summary>
        public override int GetHashCode()
        {
            return Cells.GetHashCode();
        }
    }
}
