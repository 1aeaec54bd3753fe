// Stand-in for the phone's cloud saved games (Google Play saved games): one save per player, kept as a file
// in the host's persistent data folder.
using System.IO;

namespace StandIn.Phone
{
    public static class SavedGames
    {
        static string FilePath(string playerId) { return Path.Combine(Host.PersistentDataPath, "savedgame_" + playerId + ".txt"); }

        public static string Load(string playerId)
        {
            string path = FilePath(playerId);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public static void Save(string playerId, string data)
        {
            Directory.CreateDirectory(Host.PersistentDataPath);
            File.WriteAllText(FilePath(playerId), data);
        }
    }
}
