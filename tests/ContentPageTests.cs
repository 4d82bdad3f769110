/*
 * Tests the content page view model against a real store file. Each test writes folder.json into
 * the data folder, or deletes it, and then builds OnlineCreatContentViewModel, which loads that
 * store into contentFolderList. Parallel running is off for the assembly because every test
 * rewrites the same file and shares the static DataPath and folderJObject. Tests drive the page
 * through its commands in the order the screen would: open a folder, check a file, build the rows,
 * then check all.
 */
using System.IO;
using System.Linq;
using Xunit;
using 문서생성기;
using 문서생성기.Helper;
using 문서생성기.Model;
using 문서생성기.ViewModel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 문서생성기.Tests
{
    /// <summary>
    /// The content page as the program builds it: the data folder first, then the view model,
    /// which loads the folder store. Only paths that show no window or message run here.
    /// </summary>
    public class ContentPageTests
    {
        /// <summary>
        /// One folder, keyed by its tick, with two files. a.txt has a line of two spaces between
        /// two text lines and isParse "False". b.txt has isParse "True" and one saved row of five
        /// alternatives. isParse is stored as a string.
        /// </summary>
        private const string Store = """
            {
              "638000000000000001": {
                "folderName": "set1",
                "fileCount": 2,
                "files": [
                  { "tick": "11", "fileName": "a.txt", "fileContent": "첫 줄\n  \n둘째 줄\n",
                    "parse": { "parseSetting": [], "isParse": "False" } },
                  { "tick": "12", "fileName": "b.txt", "fileContent": "하나\n",
                    "parse": { "isParse": "True", "parseSetting": [ { "insertKeyword": "하나",
                      "parseKeyword_1": "일", "parseKeyword_2": "1", "parseKeyword_3": "one",
                      "parseKeyword_4": "I", "parseKeyword_5": "ㅡ" } ] } }
                ]
              }
            }
            """;

        /// <summary>
        /// A null store deletes the file so the page starts with none. ReadEnvironmentInfo must run
        /// first because it sets DataPath. The view model gets null for its MainWindowViewModel.
        /// </summary>
        private static OnlineCreatContentViewModel OpenPage(string store)
        {
            Module_Main.ReadEnvironmentInfo();
            string path = Path.Combine(Module_Main.DataPath, "folder.json");
            if (store == null) File.Delete(path);
            else File.WriteAllText(path, store);
            return new OnlineCreatContentViewModel(null);
        }

        [Fact]
        public void StartLoadsSavedFoldersFromTheStore()
        {
            var page = OpenPage(Store);

            ContentFolder folder = Assert.Single(page.contentFolderList);
            // The folder's Idx is its place in the list, counted from one, so the only folder gets
            // "1".
            Assert.Equal(("638000000000000001", "1", "set1", 2), (folder.Tick, folder.Idx, folder.Name, folder.FileCount));
            Assert.Equal(new[] { "a.txt", "b.txt" }, folder.FileList.Select(f => f.Name));
            Assert.Equal("첫 줄\n  \n둘째 줄\n", folder.FileList[0].Content);
            Assert.False(folder.FileList[0].IsParse);
            Assert.True(folder.FileList[1].IsParse);
            Parse row = Assert.Single(folder.FileList[1]._ParseList);
            Assert.Equal(new[] { "하나", "일", "1", "one", "I", "ㅡ" },
                new[] { row.InsertKeyword, row.ParseKeyword1, row.ParseKeyword2, row.ParseKeyword3, row.ParseKeyword4, row.ParseKeyword5 });
        }

        [Fact]
        public void NoStoreFileYetStartsAnEmptyStore()
        {
            var page = OpenPage(null);

            Assert.Empty(page.contentFolderList);
            // With no file, LoadFolderJson gives an empty JObject and no folders are listed.
            Assert.Empty(JsonControllder.folderJObject);
        }

        [Fact]
        public void FolderDetailListsItsFilesNumberedFromOne()
        {
            var page = OpenPage(Store);

            // The detail command takes the folder as its parameter and fills contentFileList from
            // that folder's FileList.
            page.FolderDetailCommand.Execute(page.contentFolderList[0]);

            // Files are numbered from one in store order: a.txt gets "1" and b.txt gets "2".
            Assert.Equal(new[] { ("1", "a.txt"), ("2", "b.txt") }, page.contentFileList.Select(f => (f.Idx, f.Name)));
            Assert.Equal("일", page.contentFileList[1]._ParseList[0].ParseKeyword1);
        }

        [Fact]
        public void ReadyBuildsOneEmptyRowPerNonBlankLineOfTheCheckedFile()
        {
            var page = OpenPage(Store);
            page.FolderDetailCommand.Execute(page.contentFolderList[0]);
            page.contentFileList[0].IsChecked = true;

            page.WorkParseReadyCommend.Execute(null);

            // a.txt splits into "첫 줄", "  ", "둘째 줄" and a trailing empty piece. The line of spaces
            // and the empty piece are dropped, so two rows are left, each with empty alternatives.
            Assert.Equal(new[] { "첫 줄", "둘째 줄" }, page.contentParseList.Select(p => p.InsertKeyword));
            Assert.All(page.contentParseList, p => Assert.Equal("", p.ParseKeyword1 + p.ParseKeyword2 + p.ParseKeyword3 + p.ParseKeyword4 + p.ParseKeyword5));
        }

        [Fact]
        public void CheckAllSetsEveryFolderFileAndRow()
        {
            var page = OpenPage(Store);
            page.FolderDetailCommand.Execute(page.contentFolderList[0]);
            page.contentFileList[0].IsChecked = true;
            page.WorkParseReadyCommend.Execute(null);

            // Each check-all command reads its flag, so the flag is set before the command runs.
            page.checkedFolderAll = true;
            page.CheckedFolderAllCommand.Execute(null);
            page.checkedContentAll = true;
            page.CheckedContentAllCommand.Execute(null);
            page.checkedParseAll = true;
            page.CheckedParseAllCommand.Execute(null);

            Assert.All(page.contentFolderList, f => Assert.True(f.IsChecked));
            Assert.All(page.contentFileList, f => Assert.True(f.IsChecked));
            Assert.All(page.contentParseList, p => Assert.True(p.IsChecked));
        }
    }
}
