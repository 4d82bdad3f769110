using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using 문서생성기.Model;

namespace 문서생성기
{
    /// <summary>
    /// Program-wide state: sign-in, the open windows, the worker threads, the data folder, and
    /// the message boxes.
    /// </summary>
    public static class Module_Main
    {
        public static bool IsLogin;

        /// <summary>
        /// The answer of the last ShowQuestionBox: true for Yes.
        /// </summary>
        public static bool IsYesNo;

        public static Window _MainWindow;
        public static Window _SubWindow;
        public static Window _ExtendWindow;
        public static Window _DetailWindow;

        public static Thread workThread;
        public static Thread saveThread;

        /// <summary>
        /// The data folder beside the program, holding the store file and the saved documents.
        /// </summary>
        public static string DataPath;

        public static void ReadEnvironmentInfo()
        {
            DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Directory.CreateDirectory(DataPath);
        }

        public static void ShowMessageBox(string title, string text)
        {
            MessageBox.Show(text, title);
        }

        public static void ShowQuestionBox(string title, string text)
        {
            IsYesNo = MessageBox.Show(text, title, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        public static void WindowMiniMize(Window window)
        {
            window.WindowState = WindowState.Minimized;
        }

        public static void WindowClose(Window window)
        {
            window.Close();
        }

        public static bool IsWorking()
        {
            return workThread != null && workThread.IsAlive;
        }

        public static bool IsSaveWorking()
        {
            return saveThread != null && saveThread.IsAlive;
        }

        /// <summary>
        /// Writes each variant to "Idx.txt" in a new folder of the given name under the data folder.
        /// </summary>
        public static void ParseSave(List<ParseContent> saveList, string saveFolderName)
        {
            try
            {
                string saveFolder = Path.Combine(DataPath, saveFolderName);
                Directory.CreateDirectory(saveFolder);
                foreach (var parseContent in saveList)
                {
                    File.WriteAllText(Path.Combine(saveFolder, parseContent.Idx + ".txt"), parseContent.Content, Encoding.UTF8);
                }
                ShowMessageBox("", "[ " + saveFolder + " ]에 치환문서를 저장하였습니다.");
            }
            catch (Exception)
            {
                ShowMessageBox("", "치환문서 저장 실패하였습니다.");
            }
        }
    }
}
