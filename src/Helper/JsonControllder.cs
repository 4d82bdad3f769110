using System.IO;
using Newtonsoft.Json.Linq;

namespace 문서생성기.Helper
{
    /// <summary>
    /// The local folder store: one JSON file in the data folder, keyed by folder tick.
    /// </summary>
    public static class JsonControllder
    {
        public static JObject folderJObject;

        private static string FolderJsonPath
        {
            get { return Path.Combine(Module_Main.DataPath, "folder.json"); }
        }

        /// <summary>
        /// Reads the store; with no store file yet it starts empty.
        /// </summary>
        public static void LoadFolderJson()
        {
            folderJObject = File.Exists(FolderJsonPath)
                ? JObject.Parse(File.ReadAllText(FolderJsonPath))
                : new JObject();
        }

        public static void SaveFolderJson()
        {
            File.WriteAllText(FolderJsonPath, folderJObject.ToString());
        }
    }
}
