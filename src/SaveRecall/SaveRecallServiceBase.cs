using System.IO;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>What the save and recall pages share about the folder the file browser opens in.</summary>
    public static class SaveRecallServiceBase
    {
        /// <summary>The folder of the last recalled file; null until a file is recalled.</summary>
        public static string CurrentDirectory { get; private set; }

        /// <summary>
        /// Makes the folder of a recalled file the current folder; a file name without a folder leaves
        /// the serializer's own folder current.
        /// </summary>
        public static void ResetCurrentDirectory(string fileName, string autoFileDirectory)
        {
            string directory = Path.GetDirectoryName(fileName);
            CurrentDirectory = string.IsNullOrEmpty(directory) ? autoFileDirectory : directory;
        }
    }
}
