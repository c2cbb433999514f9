/*
 * Keeps the high score as a string shared through static fields. ReadHighScore loads it from
 * isolated storage and, on success, turns storage on. After that, WriteOutHighScore saves
 * _highestScore to the file; with storage off it only keeps a copy in memory. Call ReadHighScore
 * first, because until then storage is off and writes never reach the file.
 */
using System.IO.IsolatedStorage;
using System.IO;

namespace LiftSkirts
{
    public class HighScore
    {
        private const string DefaultValue = "2,000";
        private static string inMemoryHighScore = DefaultValue;
        /// <summary>
        /// Starts false and only becomes true inside ReadHighScore.
        /// </summary>
        private static bool IsIsolatedStorageEnabled = false;
        public static readonly string _fileName = @"yukkuri02_highscore.txt";

        /// <summary>
        /// Title reads this directly, so it holds whatever ReadHighScore or another writer last
        /// set.
        /// </summary>
        public static string _highestScore;

        public static void WriteOutHighScore()
        {
            if (IsIsolatedStorageEnabled)
            {
                using (IsolatedStorageFile appStore = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // FileMode.Create replaces any earlier file, so only the latest score is kept.
                    using (IsolatedStorageFileStream isoFileStream = new IsolatedStorageFileStream(_fileName, FileMode.Create, appStore))
                    {
                        using (StreamWriter writer = new StreamWriter(isoFileStream))
                        {
                            writer.WriteLine(_highestScore);
                        }
                    }
                }
            }
            else
            {
                inMemoryHighScore = _highestScore;
            }
        }

        /// <summary>
        /// Any failure turns storage off and returns DefaultValue; with no file yet, as on the first
        /// run, an empty one is made, which also gives DefaultValue.
        /// </summary>
        public static string ReadHighScore()
        {
            try
            {
                // Set before opening the store, so a failure in any step below falls to the catch,
                // which sets it back to false.
                IsIsolatedStorageEnabled = true;
                using (IsolatedStorageFile appStore = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    using (IsolatedStorageFileStream isoFileStream = new IsolatedStorageFileStream(_fileName, FileMode.OpenOrCreate, appStore))
                    {
                        using (StreamReader reader = new StreamReader(isoFileStream))
                        {
                            // Only the first line is read; an empty file gives null here.
                            string str = reader.ReadLine();
                            if (str != null)
                            {
                                _highestScore = str;
                            }
                            else
                            {
                                _highestScore = DefaultValue;
                            }
                        }
                    }
                }
            }
            catch
            {
                IsIsolatedStorageEnabled = false;
                _highestScore = DefaultValue;
            }
            return _highestScore;
        }


    }

}
