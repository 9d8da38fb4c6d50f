// Sample model for trying the program: loads the start board from start.txt.
using ProbAstimator;
using ProbAstimator.Loaders;

namespace TicTacToe
{
    /// <summary>
    /// Reads three lines of three cells from start.txt.
    /// </summary>
    public class TicTacToeLoader : FileLoader
    {
        /// <summary>
        /// The board is read from start.txt in the working directory.
        /// </summary>
        public TicTacToeLoader()
        {
            FileName = "start.txt";
        }

        /// <summary>
        /// Joins the three lines into one board.
        /// </summary>
        protected override WorldState LoadState(string[] lines)
        {
            return new Board(string.Concat(lines));
        }
    }
}
