using System.IO;

namespace ProbAstimator.Loaders
{
    /// <summary>
    /// Loads the start state from the lines of a text file.
    /// </summary>
    public abstract class FileLoader : StateLoader
    {
        /// <summary>
        /// Path of the file, relative to the working directory or absolute.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Reads the file and hands its lines to LoadState.
        /// </summary>
        public override WorldState LoadStartState()
        {
            return LoadState(File.ReadAllLines(FileName));
        }

        /// <summary>
        /// Builds the start state from the lines of the file.
        /// </summary>
        protected abstract WorldState LoadState(string[] lines);
    }
}
