/*
 * Drives a WPF page that turns one imported text file into many reworded variants: each non-blank
 * line becomes a row with five further options, and one random pick per row is joined into a
 * distinct document. Stored folders are loaded from the JSON store in
 * JsonControllder.folderJObject when the page is built. FileSelect imports new folders from disk
 * and FolderJsonSave writes them back. GetFolderDetail copies a chosen folder's files into the
 * file list, and ContentParseReady fills contentParseList from the single checked file. ParseStart
 * needs those rows: it checks them, copies them into strSaveList and starts
 * Module_Main.workThread, which saves the rows with ModifyFolderJson and then builds the variants
 * in DocumentParse for ParseSave to write out on Module_Main.saveThread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using 문서생성기.Helper;
using 문서생성기.Model;
using 문서생성기.Utils;
using 문서생성기.WindowView;
using Application = System.Windows.Application;

namespace 문서생성기.ViewModel
{
    public class OnlineCreatContentViewModel : ObservableObject, IPageViewModel
    {
        /// <summary>
        /// Fixed page key for IPageViewModel, equal to the class name.
        /// </summary>
        public string Name
        {
            get
            {
                return "OnlineCreatContentViewModel";
            }
        }

        #region Value
        private MainWindowViewModel mainWindowViewModel;

        /// <summary>
        /// Replaced each time ContentDetail opens a dialog, and set as that dialog's DataContext.
        /// </summary>
        private ContentDetailBoxViewModel contentDetailBoxViewModel;

        public List<string> workProgressImageList;

        /// <summary>
        /// Folders shown in the folder list; LoadFolder fills it from the JSON store, FileSelect
        /// adds to it and FolderSelDelete removes from it.
        /// </summary>
        protected ObservableCollection<ContentFolder> _contentFolderList =
            new ObservableCollection<ContentFolder>();

        /// <summary>
        /// Copies of the selected folder's files built by GetFolderDetail; exactly one must be
        /// checked for ContentParseReady to proceed.
        /// </summary>
        protected ObservableCollection<ContentFile> _contentFileList =
            new ObservableCollection<ContentFile>();

        /// <summary>
        /// Generated variants, added one at a time by DocumentParse from the worker thread through
        /// DispatcherService and read by ParseSave.
        /// </summary>
        protected ObservableCollection<ParseContent> _resultParseList =
            new ObservableCollection<ParseContent>();

        /// <summary>
        /// Rows being edited, each holding a line of the chosen file plus five options; ParseStart
        /// turns them into strWorkList.
        /// </summary>
        protected ObservableCollection<Parse> _contentParseList =
            new ObservableCollection<Parse>();

        //원본파일 저장폴더
        private ContentFolder workContentFolder = null;

        //원본파일
        private ContentFile workContentFile = null;

        //선택한 원본 폴더
        protected ContentFolder _selectFolder = null;

        //선택한 원본 파일
        protected ContentFile _selectFile = null;

        /// <summary>
        /// Column widths are kept as strings for binding, and ChangeSize recomputes them from the
        /// window width.
        /// </summary>
        private string _parseKeywordWidth = "82";

        private string _insertKeywordWidth = "84";

        /// <summary>
        /// Colours of the three progress blocks: the first stays white, the second turns white when
        /// a run starts and the third when the worker finishes.
        /// </summary>
        private string _workProgressBarBlock1 = "White";

        private string _workProgressBarBlock2 = "#61677e";

        private string _workProgressBarBlock3 = "#61677e";

        /// <summary>
        /// The progress image moves from step01 to step02 at start and to step03 when the worker
        /// finishes; stopping a run resets it to step01.
        /// </summary>
        private string _workProgressBarSource = "/Resources/Img_process_step01_notText.png";

        private string _resultContentWidth = "460";

        /// <summary>
        /// Each command field stays null until its property is first read, which then creates one
        /// RelayCommand and keeps it.
        /// </summary>
        private ICommand _SelectFileCommand;

        private ICommand _FolderDetailCommand;

        private ICommand _ContentDetailCommand;

        private ICommand _WorkParseReadyCommend;

        private ICommand _CheckedFolderAllCommand;

        private ICommand _CheckedContentAllCommand;

        private ICommand _CheckedParseAllCommand;
        private ICommand _RowDeleteCommand;

        private ICommand _FolderDeleteCommand;

        //진행상태 숫자
        private string _parseOkStateNum = "0";

        /// <summary>
        /// While a run publishes, this holds how many variants are still to be added, not how many
        /// are in progress.
        /// </summary>
        private string _parsingStateNum = "0";

        /// <summary>
        /// Set only when a run is stopped, as the gap between the remaining and the published
        /// counts.
        /// </summary>
        private string _parseFaliedStateNum = "0";

        //작업 시작 버튼
        private ICommand _WorkParseStartCommand;

        private ICommand _WorkParseResetCommand;

        private ICommand _WorkParseSaveCommand;

        /// <summary>
        /// Hover colour, background, label and icon of the start button, swapped together by
        /// SetWorkStartBtnControl.
        /// </summary>
        private string _workStartOver = "#3f8772";

        private string _workStartBackground = "#38bb95";

        private string _workStartText = "문서 치환시작";

        private string _workStartSource = "/Resources/Ico_Play.png";

        //문서 치환 숫자
        private int createContentMaxCnt = 1000;

        /// <summary>
        /// One list of six strings per row, built by ParseStart; in every row but the last, each
        /// entry ends with a line break.
        /// </summary>
        private List<List<string>> strWorkList = new List<List<string>>();

        /// <summary>
        /// Read by DocumentParse; after ParseStart validates the rows, it refers to the same list
        /// object as strWorkList.
        /// </summary>
        private List<List<string>> strSaveList = new List<List<string>>();

        /// <summary>
        /// Set of variant strings already produced, so a repeated random pick is ignored.
        /// </summary>
        private Dictionary<string, bool> isSet = new Dictionary<string, bool>();
        /// <summary>
        /// Distinct variants in the order they were found; DocumentParse keeps sampling until this
        /// count reaches the cap.
        /// </summary>
        private List<string> allDocument = new List<string>();

        /// <summary>
        /// Product of the distinct option counts across rows, up to the cap, computed in
        /// DocumentParse.
        /// </summary>
        public int maxCount = 1;
        
        /// <summary>
        /// Check-all flags bound to the header boxes; the matching CheckAll method copies each flag
        /// to every row of its list.
        /// </summary>
        private bool _checkedParseAll;

        private bool _checkedFolderAll;

        private bool _checkedContentAll;
        #endregion

        #region ViewModel
        /// <summary>
        /// Loads stored folders at once, so a failing JSON store shows its message box while the
        /// page is being built.
        /// </summary>
        public OnlineCreatContentViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
            LoadFolder();
            workProgressImageList = new List<string>();
        }
        /// <summary>
        /// These setters replace the whole collection and raise a change so bindings follow the new
        /// instance, which LoadFolder relies on.
        /// </summary>
        public ObservableCollection<ContentFolder> contentFolderList
        {
            get { return _contentFolderList; }
            set
            {
                _contentFolderList = value;
                OnPropertyChanged(nameof(contentFolderList));
            }
        }

        public ObservableCollection<ContentFile> contentFileList
        {
            get { return _contentFileList; }
            set
            {
                _contentFileList = value;
                OnPropertyChanged(nameof(contentFileList));
            }
        }

        public ObservableCollection<ParseContent> resultParseList
        {
            get { return _resultParseList; }
            set
            {
                _resultParseList = value;
                OnPropertyChanged(nameof(resultParseList));
            }
        }

        public ObservableCollection<Parse> contentParseList
        {
            get { return _contentParseList; }
            set
            {
                _contentParseList = value;
                OnPropertyChanged(nameof(contentParseList));
            }
        }

        public ContentFolder selectFolder
        {
            get { return _selectFolder; }
            set
            {
                _selectFolder = value;
                OnPropertyChanged(nameof(selectFolder));
            }
        }

        public ContentFile selectFile
        {
            get { return _selectFile; }
            set
            {
                _selectFile = value;
                OnPropertyChanged(nameof(selectFile));
            }
        }

        //파일새로고침
        public ICommand SelectFileCommand
        {
            get
            {
                if (_SelectFileCommand == null)
                {
                    _SelectFileCommand = new RelayCommand((param) => FileSelect());
                }
                return _SelectFileCommand;
            }
        }

        public ICommand FolderDetailCommand
        {
            get
            {
                if (_FolderDetailCommand == null)
                {
                    _FolderDetailCommand = new RelayCommand(param => GetFolderDetail(param));
                }
                return _FolderDetailCommand;
            }
        }

        public ICommand ContentDetailCommand
        {
            get
            {
                if (_ContentDetailCommand == null)
                {
                    _ContentDetailCommand = new RelayCommand(param => ContentDetail(param));
                }
                return _ContentDetailCommand;
            }
        }

        public ICommand WorkParseReadyCommend
        {
            get
            {
                if (_WorkParseReadyCommend == null)
                {
                    _WorkParseReadyCommend = new RelayCommand((param) => ContentParseReady());
                }
                return _WorkParseReadyCommend;
            }
        }

        public ICommand CheckedFolderAllCommand
        {
            get
            {
                if (_CheckedFolderAllCommand == null)
                {
                    _CheckedFolderAllCommand = new RelayCommand((param) => FolderCheckAll());
                }
                return _CheckedFolderAllCommand;
            }
        }

        public ICommand CheckedContentAllCommand
        {
            get
            {
                if (_CheckedContentAllCommand == null)
                {
                    _CheckedContentAllCommand = new RelayCommand((param) => ContentCheckAll());
                }
                return _CheckedContentAllCommand;
            }
        }

        public ICommand CheckedParseAllCommand
        {
            get
            {
                if (_CheckedParseAllCommand == null)
                {
                    _CheckedParseAllCommand = new RelayCommand(param => ParseCheckAll());
                }
                return _CheckedParseAllCommand;
            }
        }
        public ICommand RowDeleteCommand
        {
            get
            {
                if (_RowDeleteCommand == null)
                {
                    _RowDeleteCommand = new RelayCommand((param) => ParseSelDelete());
                }
                return _RowDeleteCommand;
            }
        }
        public ICommand FolderDeleteCommand
        {
            get
            {
                if (_FolderDeleteCommand == null)
                {
                    _FolderDeleteCommand = new RelayCommand(param => FolderSelDelete());
                }
                return _FolderDeleteCommand;
            }
        }

        public ICommand WorkParseStartCommand
        {
            get
            {
                if (_WorkParseStartCommand == null)
                {
                    _WorkParseStartCommand = new RelayCommand((param) => ParseStart());
                }
                return _WorkParseStartCommand;
            }
        }

        public ICommand WorkParseResetCommand
        {
            get
            {
                if (_WorkParseResetCommand == null)
                {
                    _WorkParseResetCommand = new RelayCommand((param) => ParseReset());
                }
                return _WorkParseResetCommand;
            }
        }

        public ICommand WorkParseSaveCommand
        {
            get
            {
                if (_WorkParseSaveCommand == null)
                {
                    _WorkParseSaveCommand = new RelayCommand((param) => ParseSave());
                }
                return _WorkParseSaveCommand;
            }
        }

        public string parseKeywordWidth
        {
            get { return _parseKeywordWidth; }
            set
            {
                _parseKeywordWidth = value;
                RaisePropertyChanged(nameof(parseKeywordWidth));
            }
        }

        public string insertKeywordWidth
        {
            get { return _insertKeywordWidth; }
            set
            {
                _insertKeywordWidth = value;
                RaisePropertyChanged(nameof(insertKeywordWidth));
            }
        }

        public string workProgressBarBlock1
        {
            get { return _workProgressBarBlock1; }
            set
            {
                _workProgressBarBlock1 = value;
                RaisePropertyChanged(nameof(workProgressBarBlock1));
            }
        }

        public string workProgressBarBlock2
        {
            get { return _workProgressBarBlock2; }
            set
            {
                _workProgressBarBlock2 = value;
                RaisePropertyChanged(nameof(workProgressBarBlock2));
            }
        }

        public string workProgressBarBlock3
        {
            get { return _workProgressBarBlock3; }
            set
            {
                _workProgressBarBlock3 = value;
                RaisePropertyChanged(nameof(workProgressBarBlock3));
            }
        }
        public string workProgressBarSource
        {
            get { return _workProgressBarSource; }
            set
            {
                _workProgressBarSource = value;
                RaisePropertyChanged(nameof(workProgressBarSource));
            }
        }
        public string resultContentWidth
        {
            get { return _resultContentWidth; }
            set
            {
                _resultContentWidth = value;
                RaisePropertyChanged(nameof(resultContentWidth));
            }
        }
        /// <summary>
        /// Progress counters are strings for binding, and ParseStart reads them back with int.Parse
        /// when a run is stopped.
        /// </summary>
        public string parseOkStateNum
        {
            get
            {
                return _parseOkStateNum;

            }
            set
            {
                _parseOkStateNum = value;
                RaisePropertyChanged(nameof(parseOkStateNum));
            }
        }

        public string parsingStateNum
        {
            get
            {
                return _parsingStateNum;
            }
            set
            {
                _parsingStateNum = value;
                RaisePropertyChanged(nameof(parsingStateNum));
            }
        }

        public string parseFaliedStateNum
        {
            get
            {
                return _parseFaliedStateNum;
            }
            set
            {
                _parseFaliedStateNum = value;
                RaisePropertyChanged(nameof(parseFaliedStateNum));
            }
        }
        public bool checkedParseAll
        {
            get { return _checkedParseAll; }
            set
            {
                _checkedParseAll = value;
                RaisePropertyChanged(nameof(checkedParseAll));
            }
        }
        public string workStartOver
        {
            get { return _workStartOver; }
            set
            {
                _workStartOver = value;
                OnPropertyChanged(nameof(workStartOver));
            }
        }

        public string workStartBackground
        {
            get { return _workStartBackground; }
            set
            {
                _workStartBackground = value;
                OnPropertyChanged(nameof(workStartBackground));
            }
        }

        public string workStartText
        {
            get { return _workStartText; }
            set
            {
                _workStartText = value;
                OnPropertyChanged(nameof(workStartText));
            }
        }
        public string workStartSource
        {
            get { return _workStartSource; }
            set
            {
                _workStartSource = value;
                OnPropertyChanged(nameof(workStartSource));
            }
        }

        public bool checkedFolderAll
        {
            get { return _checkedFolderAll; }
            set
            {
                _checkedFolderAll = value;
                RaisePropertyChanged(nameof(checkedFolderAll));
            }
        }
        public bool checkedContentAll
        {
            get { return _checkedContentAll; }
            set
            {
                _checkedContentAll = value;
                RaisePropertyChanged(nameof(checkedContentAll));
            }
        }
        #endregion
        #region ICommand
        //치환문서 저장
        private void ParseSave()
        {
            // Saving needs neither thread running and at least one generated variant; otherwise a
            // message explains which condition failed.
            if (Module_Main.IsWorking())
            {
                Module_Main.ShowMessageBox("", "작업 중입니다.");
            }
            else if(Module_Main.IsSaveWorking())
            {
                Module_Main.ShowMessageBox("", "치환문서 저장 중입니다.");
            }
            else if (resultParseList.Count == 0)
            {
                Module_Main.ShowMessageBox("", "저장할 치환문서가 없습니다.");
            }
            else
            {
                try
                {
                    // The snapshot and the save run on a background thread; the catch below covers
                    // only creating and starting the thread, not exceptions thrown inside this
                    // body.
                    Module_Main.saveThread = new Thread(new ThreadStart(() => {
                        List<ParseContent> saveList = resultParseList.ToList().Clone();
                        // Built from the current date in yyyy.MM.dd form, workContentFile's name
                        // and the snapshot size, so the count matches the list handed to
                        // Module_Main.ParseSave.
                        string saveFileName = DateTime.Now.ToString("yyyy.MM.dd") + "_" + workContentFile.Name + "_치환문서_" + saveList.Count.ToString()+"개";
                        Module_Main.ParseSave(saveList, saveFileName);
                    }));

                    Module_Main.saveThread.IsBackground = true;
                    Module_Main.saveThread.Start();
                }
                catch (Exception)
                {
                    Module_Main.ShowMessageBox("", "치환문서 저장 실패하였습니다.");
                }
            }
        }

        //문서치환 준비
        private void ContentParseReady()
        {
            // Preparation needs both threads idle and exactly one checked file: a second checked
            // file stops the scan at once with a message, and none leaves workContentFile null.
            if (Module_Main.IsWorking())
            {
                Module_Main.ShowMessageBox("", "작업 중입니다.");
            }
            else if (Module_Main.IsSaveWorking())
            {
                Module_Main.ShowMessageBox("", "치환문서 저장 중입니다.");
            }
            else
            {
                workContentFile = null;
                int checkedCount = 0;
                foreach (var contentFile in contentFileList)
                {
                    if (contentFile.IsChecked)
                    {
                        checkedCount++;
                        if (checkedCount > 1)
                        {
                            Module_Main.ShowMessageBox("", "치환하려는 문서는 1개 이상 선택할 수 없습니다.");
                            return;
                        }
                        workContentFile = contentFile;
                    }
                }

                if (workContentFile == null)
                {
                    Module_Main.ShowMessageBox("", "치환하려는 문서를 체크해주세요.");
                    return;
                }

                // Existing rows are only replaced after the user confirms; declining leaves
                // contentParseList as it is.
                if (contentParseList.Count > 0)
                {
                    Module_Main.ShowQuestionBox("", "현재 치환 문서 세팅 중입니다.\n초기화 후 선택된 문서를 세팅작업하시겠습니까?");
                    if (!Module_Main.IsYesNo)
                    {
                        return;
                    }
                }

                // The working folder is the one whose files are currently listed; ModifyFolderJson
                // later finds this folder and the file by tick.
                workContentFolder = selectFolder;
                contentParseList.Clear();
                //만약에 이미 세팅된 문서라면
                if (workContentFile.IsParse)
                {
                    // Declining a reset restores the saved rows as fresh Parse copies; accepting
                    // falls through and rebuilds the rows from the text.
                    Module_Main.ShowQuestionBox("", "해당 파일은 이미 세팅된 치환내역이 존재합니다.\n초기화 후 새로 세팅하시겠습니까?");

                    if (!Module_Main.IsYesNo)
                    {
                        foreach (var parse in workContentFile._ParseList)
                        {
                            Parse builder = new Parse();
                            builder.InsertKeyword = parse.InsertKeyword;
                            builder.ParseKeyword1 = parse.ParseKeyword1;
                            builder.ParseKeyword2 = parse.ParseKeyword2;
                            builder.ParseKeyword3 = parse.ParseKeyword3;
                            builder.ParseKeyword4 = parse.ParseKeyword4;
                            builder.ParseKeyword5 = parse.ParseKeyword5;
                            contentParseList.Add(builder);
                        }
                        return;
                    }
                }

                // Each line with visible text becomes one row whose five options are left unset,
                // to be filled in before ParseStart accepts it; content a, blank, b gives two
                // rows, a and b.
                foreach (var str in workContentFile.Content.strSplit("\n"))
                {
                    if (str.Trim().Equals(string.Empty))
                    {
                        continue;
                    }

                    Parse builder = new Parse();
                    builder.InsertKeyword = str;
                    contentParseList.Add(builder);
                }
            }
        }

        //창 크기 조정
        public void ChangeSize(Window window)
        {
            // Widths are fractions of 57% of the window width: a window 1000 units wide gives 570,
            // so 490.2 for results, 89.49 for insertKeywordWidth and 87.78 for parseKeywordWidth.
            double allWidth = window.ActualWidth * 0.57;
            resultContentWidth = (allWidth * 0.86).ToString();
            insertKeywordWidth = (allWidth * 0.157).ToString();
            parseKeywordWidth = (allWidth * 0.154).ToString();

        }

        private void FolderCheckAll()
        {
            // Copies checkedFolderAll to every folder; the file and row versions below do the same
            // with their own flags.
            foreach (var folder in contentFolderList)
            {
                folder.IsChecked = checkedFolderAll;
            }
        }

        private void ContentCheckAll()
        {
            foreach (var file in contentFileList)
            {
                file.IsChecked = checkedContentAll;
            }
        }

        private void ParseCheckAll()
        {
            foreach (var parse in contentParseList)
            {
                parse.IsChecked = checkedParseAll;
            }
        }

        //설정한 치환 중 이미 입력값이 들어있을 경우 초기화 하기 위한 버튼
        private void ParseReset()
        {
            // Clearing needs no worker running and asks first, while an empty list returns
            // silently; rows already saved in the JSON store are not touched.
            if (Module_Main.IsWorking())
            {
                Module_Main.ShowMessageBox("", "작업 중입니다.");
                return;
            }
            if (contentParseList.Count == 0)
            {
                return;
            }

            Module_Main.ShowQuestionBox("", "설정한 치환 문서 단어가 모두 삭제됩니다.\n초기화 하시겠습니까?");
            if(!Module_Main.IsYesNo)return;
            contentParseList.Clear();
        }

        private void ParseStart()
        {
            // Acts as a toggle: while a run is active, confirming stops it by aborting
            // Module_Main.workThread and resets the button, counters and progress image.
            if (Module_Main.IsWorking())
            {
                Module_Main.ShowQuestionBox("", "작업을 정지하시겠습니까?");
                if(!Module_Main.IsYesNo)return;
                Module_Main.workThread.Abort();
                SetWorkStartBtnControl(false);
                // Failed becomes the absolute gap between the remaining and published counts; a
                // cap of 216 stopped after 50 published leaves 166 remaining and records 116.
                if (int.Parse(parsingStateNum) > int.Parse(parseOkStateNum))
                {
                    parseFaliedStateNum = (int.Parse(parsingStateNum) - int.Parse(parseOkStateNum)).ToString();
                }
                else
                {
                    parseFaliedStateNum = (int.Parse(parseOkStateNum) - int.Parse(parsingStateNum)).ToString();
                }

                parsingStateNum = "0";
                workProgressBarSource = "/Resources/Img_process_step01_notText.png";
                workProgressBarBlock2 = "#61677e";
                workProgressBarBlock3 = "#61677e";
                Module_Main.ShowMessageBox("", "작업을 정지하였습니다.");
                return;
            }
            else if(contentParseList.Count == 0)
            {
                Module_Main.ShowMessageBox("", "치환할 문서를 설정해주세요.");
                return;
            }
            // A new run resets the counters and clears earlier results before the rows are
            // checked, so a rejected row also leaves the result list empty.
            SetWorkStartBtnControl(true);
            parseOkStateNum = "0";
            parsingStateNum = "0";
            parseFaliedStateNum = "0";
            resultParseList.Clear();
            //진행상태바 처리
            workProgressBarSource = "/Resources/Img_process_step02_notText.png";
            workProgressBarBlock2 = "White";
            workProgressBarBlock3 = "#61677e";
            //문서 치환 단어
            try
            {
                // Each start collects its own rows.
                strWorkList = new List<List<string>>();
                int row = 0;
                foreach (var parse in contentParseList)
                {
                    List<string> strList = new List<string>();
                    // Every row except the last gets a line break after each entry, so each chosen
                    // word ends its own line in the generated text, and the last row adds none so
                    // the text does not end with a break.
                    if (row + 1 == contentParseList.Count)
                    {
                        strList.Add(parse.InsertKeyword.Trim());
                        strList.Add(parse.ParseKeyword1.Trim());
                        strList.Add(parse.ParseKeyword2.Trim());
                        strList.Add(parse.ParseKeyword3.Trim());
                        strList.Add(parse.ParseKeyword4.Trim());
                        strList.Add(parse.ParseKeyword5.Trim());
                    }
                    else
                    {
                        strList.Add(parse.InsertKeyword.Trim()+"\r\n");
                        strList.Add(parse.ParseKeyword1.Trim()+"\r\n");
                        strList.Add(parse.ParseKeyword2.Trim()+"\r\n");
                        strList.Add(parse.ParseKeyword3.Trim()+"\r\n");
                        strList.Add(parse.ParseKeyword4.Trim()+"\r\n");
                        strList.Add(parse.ParseKeyword5.Trim()+"\r\n");
                    }

                    // Entries are checked after trimming, so one holding only the appended line
                    // break still counts as blank; the message gives a 1-based row and column,
                    // column 1 being the original line.
                    int coulmn = 0;
                    foreach (var str in strList)
                    {
                        if (str.Trim().Equals(string.Empty))
                        {
                            Module_Main.ShowMessageBox("", (row + 1) + "행 " + (coulmn + 1) + "열이 공란입니다. 재확인 해주세요.");
                            SetWorkStartBtnControl(false);
                            return;
                        }
                        coulmn++;
                    }
                    row++;
                    strWorkList.Add(strList);
                }

                // strSaveList now points to the list just built, which DocumentParse reads on the
                // worker thread.
                strSaveList.Clear();
                strSaveList = strWorkList;
            }
            catch (ThreadAbortException)
            {
                SetWorkStartBtnControl(false);
                return;
            }
            catch (Exception)
            {
                // Any other exception while reading the rows, such as Trim on a null keyword, ends
                // the start with this message.
                Module_Main.ShowMessageBox("", "문서를 치환하기 위한 값 세팅을 실패하였습니다.");
                SetWorkStartBtnControl(false);
                return;
            }

            try
            {
                // Order matters: the rows and the set flag are stored first, then the variants are
                // built, and only after that does progress move to step03 and the button return to
                // start.
                Module_Main.workThread = new Thread(new ThreadStart(() => {
                    ModifyFolderJson();
                    DocumentParse();
                    workProgressBarSource = "/Resources/Img_process_step03_notText.png";
                    workProgressBarBlock2 = "White";
                    workProgressBarBlock3 = "White";
                    SetWorkStartBtnControl(false);
                }));

                Module_Main.workThread.IsBackground = true;
                Module_Main.workThread.Start();
            }
            catch (ThreadAbortException)
            {
                SetWorkStartBtnControl(false);
                return;
            }
            catch (Exception)
            {
                Module_Main.ShowMessageBox("", "문서치환 중 예외상황 발생하여 작업을 종료합니다.");
                parseFaliedStateNum = (int.Parse(parsingStateNum) - int.Parse(parseOkStateNum)).ToString();
                SetWorkStartBtnControl(false);
            }
        }
        
        private void ModifyFolderJson()
        {
            try
            {
                // Folder and file are matched by tick; a missing folder token or no matching file
                // raises an exception that ends in the failure message, and the store is not
                // saved.
                JToken jToken = JsonControllder.folderJObject[workContentFolder.Tick];
                // The folder's own file, which a reopened file list copies, keeps the rows too.
                ContentFile folderFile = workContentFolder.FileList.First(file => file.Tick.Equals(workContentFile.Tick));
                folderFile.IsParse = workContentFile.IsParse = true;
                // ToList makes a new list holding the same Parse objects, so later edits to these
                // rows also show in the folder's file.
                folderFile._ParseList = contentParseList.ToList();
                JArray parseArray = new JArray();
                foreach (var parse in contentParseList)
                {
                    JObject parseObj = new JObject();
                    parseObj.Add("insertKeyword", parse.InsertKeyword);
                    parseObj.Add("parseKeyword_1", parse.ParseKeyword1);
                    parseObj.Add("parseKeyword_2", parse.ParseKeyword2);
                    parseObj.Add("parseKeyword_3", parse.ParseKeyword3);
                    parseObj.Add("parseKeyword_4", parse.ParseKeyword4);
                    parseObj.Add("parseKeyword_5", parse.ParseKeyword5);
                    parseArray.Add(parseObj);
                }
                foreach (var file in jToken["files"])
                {
                    if (file["tick"].ToString().Equals(workContentFile.Tick))
                    {
                        file["parse"]["parseSetting"] = parseArray;
                        // isParse is stored as the text True, which LoadFolder reads back with
                        // bool.Parse.
                        file["parse"]["isParse"] = workContentFile.IsParse.ToString();
                        // Only the first entry with a matching tick is updated.
                        break;
                    }
                }
                JsonControllder.SaveFolderJson();
            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception)
            {
                Module_Main.ShowMessageBox("", "세팅된 치환문서를 로컬에 저장 실패하였습니다.");
            }
        }

        /// <summary>
        /// Rebuilds contentFolderList from the JSON store, one ContentFolder per top-level property
        /// keyed by tick; a missing key or malformed value aborts the load with one message,
        /// keeping the folders added so far.
        /// </summary>
        private void LoadFolder()
        {
            try
            {
                JsonControllder.LoadFolderJson();
                if (JsonControllder.folderJObject == null)
                {
                    return;
                }

                contentFolderList = new ObservableCollection<ContentFolder>();
                foreach (var folder in JsonControllder.folderJObject)
                {
                    ContentFolder folderBuilder = new ContentFolder();
                    folderBuilder.Tick = folder.Key;
                    // Idx is the 1-based position in load order.
                    folderBuilder.Idx = (contentFolderList.Count + 1).ToString();
                    folderBuilder.FileCount = int.Parse(JsonControllder.folderJObject[folder.Key]["fileCount"].ToString());
                    folderBuilder.Name = JsonControllder.folderJObject[folder.Key]["folderName"].ToString();
                    JArray fileArray = JsonControllder.folderJObject[folder.Key]["files"] as JArray;
                    int fileIdx = 0;
                    foreach (var subFile in fileArray)
                    {
                        ContentFile contentFile = new ContentFile();
                        contentFile.Tick = subFile["tick"].ToString();
                        contentFile.Name = subFile["fileName"].ToString();
                        contentFile.Content = subFile["fileContent"].ToString();
                        // bool.Parse accepts True or False in any letter case, the form written by
                        // IsParse.ToString().
                        contentFile.IsParse =
                            bool.Parse(subFile["parse"]["isParse"].ToString());
                        foreach (var parse in subFile["parse"]["parseSetting"] as JArray)
                        {
                            Parse builder = new Parse();
                            builder.InsertKeyword = parse["insertKeyword"].ToString();
                            builder.ParseKeyword1 = parse["parseKeyword_1"].ToString();
                            builder.ParseKeyword2 = parse["parseKeyword_2"].ToString();
                            builder.ParseKeyword3 = parse["parseKeyword_3"].ToString();
                            builder.ParseKeyword4 = parse["parseKeyword_4"].ToString();
                            builder.ParseKeyword5 = parse["parseKeyword_5"].ToString();
                            contentFile._ParseList.Add(builder);
                        }
                        // Each file gets an empty result placeholder, numbered within its folder
                        // from 1.
                        ParseContent parseContent = new ParseContent();
                        parseContent.Idx = (++fileIdx).ToString();
                        parseContent.Content = string.Empty;
                        parseContent.DisplayContent = string.Empty;
                        contentFile._ParseContent = parseContent;
                        folderBuilder.FileList.Add(contentFile);
                    }

                    contentFolderList.Add(folderBuilder);
                }

            }
            catch (Exception)
            {
                Module_Main.ShowMessageBox("", "PC로컬에 저장된 폴더내역을 불러올 수 없습니다.");
            }
        }

        /// <summary>
        /// true shows the stop look and false the start look; the worker thread also calls this
        /// when it finishes.
        /// </summary>
        private void SetWorkStartBtnControl(bool isWork)
        {
            if (isWork)
            {
                workStartText = "문서 치환정지";
                workStartBackground = "#585b6e";
                workStartOver = "#FF60647A";
                workStartSource = "/Resources/Ico_Pause.png";
            }
            else
            {
                workStartText = "문서 치환시작";
                workStartBackground = "#38bb95";
                workStartOver = "#3f8772";
                workStartSource = "/Resources/Ico_Play.png";
            }
        }
        /// <summary>
        /// Runs the action inline when there is no application dispatcher or the caller already
        /// owns it; otherwise it blocks on Dispatcher.Invoke until the UI thread has run it, since
        /// WPF expects a bound ObservableCollection to change on its dispatcher thread.
        /// </summary>
        public static class DispatcherService
        {
            public static void Invoke(Action action)
            {
                Dispatcher dispatchObject = Application.Current?.Dispatcher;
                if (dispatchObject == null || dispatchObject.CheckAccess()) action();
                else dispatchObject.Invoke(action);
            }
        }
        /// <summary>
        /// Generates the variants on the worker thread and then publishes them one at a time. The
        /// upper bound is the number of distinct combinations: the product of each row's distinct
        /// options (its original line plus five alternatives), up to the cap.
        /// </summary>
        private void DocumentParse()
        {
            // Each run starts from one combination, the cap of 1000 and no variants.
            maxCount = 1;
            createContentMaxCnt = 1000;
            isSet.Clear();
            allDocument.Clear();
            // Only distinct options make distinct variants, and the product stops at the cap so
            // that many rows cannot overflow it.
            for (int idx = 0; idx < strSaveList.Count; idx++)
            {
                maxCount = Math.Min(maxCount * strSaveList[idx].Distinct().Count(), createContentMaxCnt);
            }

            // Example: 3 rows of 6 distinct options give 6×6×6 = 216 combinations, so 216 variants
            // are built. 4 rows would give 1296, so the cap of 1000 applies.
            createContentMaxCnt = maxCount < createContentMaxCnt ? maxCount : createContentMaxCnt;
            // The remaining count starts at the full total before any variant is published.
            parsingStateNum = createContentMaxCnt.ToString();

            // Each pass builds one random combination, and a duplicate adds nothing, so the loop
            // repeats until the cap count of distinct variants exists; when the cap equals the
            // full product, that means every combination.
            while (createContentMaxCnt != allDocument.Count)
            {
                DocumentParse(0, "");
            }

            foreach (var row in allDocument)
            {
                ParseContent parseContent = new ParseContent();
                // Idx continues from the current list size, so variants are numbered 1, 2, 3 in
                // publish order.
                parseContent.Idx = (resultParseList.Count + 1).ToString();
                // Display text replaces each line break with a space, so a variant made of a
                // space, a, a line break, a space and b is shown as a, two spaces, b, with the
                // leading space kept.
                parseContent.DisplayContent = row.Replace("\r\n", " ");
                parseContent.Content = row;

                DispatcherService.Invoke(() =>
                {
                    resultParseList.Add(parseContent);
                });

                // After each add, the remaining count falls by one and the published count rises
                // by one; the 300 ms pause means 216 variants take about 65 seconds to appear.
                parsingStateNum = (createContentMaxCnt - resultParseList.Count).ToString();

                parseOkStateNum = resultParseList.Count.ToString();
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Recurses once per row, picking one option from each and appending it after a space, then
        /// records the string at the last row, so every result starts with a space and the depth
        /// equals the row count.
        /// </summary>
        public void DocumentParse(int index, string str)
        {
            string randWordStr = GetRandomWord(strSaveList[index]);

            if (strSaveList.Count - 1 == index)
            {
                InsertResultWord(str + " " + randWordStr);
            }
            else
                DocumentParse(index + 1, str + " " + randWordStr);
        }

        public string GetRandomWord(List<string> words)
        {
            // Each call makes a fresh generator seeded from a new Guid, so picks in quick
            // succession do not reuse a time-based seed; each of the six entries is equally
            // likely, so a repeated option is picked more often.
            Random rand = new Random(Guid.NewGuid().GetHashCode());
            int index = rand.Next(0, words.Count);
            return words[index];
        }

        public void InsertResultWord(string str)
        {
            // Duplicates return early, so allDocument grows only with new text.
            if (isSet.ContainsKey(str)) return;
            isSet.Add(str, true);
            allDocument.Add(str);
        }


        //폴더 삭제
        private void FolderSelDelete()
        {
            // An empty list does nothing; otherwise at least one checked folder and a confirmation
            // are needed.
            if (contentFolderList.Count == 0)
            {
            }
            else
            {
                var checkList = contentFolderList.Where(folder => folder.IsChecked).ToList().Clone();
                if (checkList.Count() == 0)
                {
                    Module_Main.ShowMessageBox("", "삭제할 항목을 선택하십시오.");
                    return;
                }

                Module_Main.ShowQuestionBox("", "삭제하시겠습니까?");
                if (!Module_Main.IsYesNo) return;
                
                for (int i = 0; i < contentFolderList.Count; i++)
                {
                    var folderOrigin = contentFolderList[i];
                    foreach (var folder in checkList)
                    {
                        if (folderOrigin.Tick.Equals(folder.Tick))
                        {
                            // The token's parent is the property keyed by the tick, so removing it
                            // drops the whole folder from the store; the null check skips folders
                            // absent from it.
                            JsonControllder.folderJObject[folderOrigin.Tick]?.Parent.Remove();
                            contentFolderList.Remove(folderOrigin);
                            // Stepping back keeps the next folder, which has moved into this
                            // index, from being skipped.
                            i--;
                            break;
                        }
                    }  
                }
                // Remaining folders are renumbered from 1 before the store is written once.
                for (int i = 0; i < contentFolderList.Count; i++)
                {
                    var folderOrigin = contentFolderList[i];
                    folderOrigin.Idx = (i + 1).ToString();
                }
                JsonControllder.SaveFolderJson();
            }
        }

        /// <summary>
        /// Deletes checked rows by keeping the unchecked ones: if every row is unchecked, nothing
        /// is selected; otherwise the list is cleared and the unchecked rows are added back in
        /// their order.
        /// </summary>
        private void ParseSelDelete()
        {
            if (Module_Main.IsWorking())
            {
                Module_Main.ShowMessageBox("", "작업 중입니다.");
                return;
            }

            if (contentParseList.Count == 0)
            {
                Module_Main.ShowMessageBox("", "삭제하려는 치환문서가 없습니다.");
                return;
            }
            var checkList = contentParseList.Where(parse => !parse.IsChecked).ToList().Clone();
            if (checkList.Count() == contentParseList.Count)
            {
                Module_Main.ShowMessageBox("", "삭제할 항목을 선택하십시오.");
                return;
            }

            Module_Main.ShowQuestionBox("", "삭제하시겠습니까?");
            if(!Module_Main.IsYesNo)return;
            contentParseList.Clear();

            foreach (var parse in checkList)
            {
                contentParseList.Add(parse);
            }
        }

        /// <summary>
        /// A non-null parameter becomes the selected file, and anything that is not a ContentFile
        /// turns into null and gets the read-error message; the dialog is modal, owned by the main
        /// window, and shows the file's name and content.
        /// </summary>
        private void ContentDetail(object p)
        {

            if (p != null)
            {
                selectFile = p as ContentFile;
            }
            if (selectFile == null)
            {
                Module_Main.ShowMessageBox("", "해당 파일의 내용을 읽어올 수 없습니다.");
                return;
            }

            Module_Main._DetailWindow = new Win_ContentDetailBox();
            contentDetailBoxViewModel = new ContentDetailBoxViewModel(selectFile.Name,selectFile.Content);
            Module_Main._DetailWindow.DataContext = contentDetailBoxViewModel;
            Module_Main._DetailWindow.Owner = Module_Main._MainWindow;
            Module_Main._DetailWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Module_Main._DetailWindow.ShowDialog();
        }

        /// <summary>
        /// Fills contentFileList with copies of the folder's files, numbered from 1 and skipping
        /// null entries; rows are copied into new Parse objects, so the folder's own rows change
        /// only through ModifyFolderJson.
        /// </summary>
        private void GetFolderDetail(object p)
        {
            if (p != null)
            {
                selectFolder = p as ContentFolder;
            }

            if (selectFolder == null)
            {
                Module_Main.ShowMessageBox("", "해당 폴더의 파일을 읽어올 수 없습니다.");
                return;
            }

            contentFileList.Clear();
            int idx = 0;
            foreach (var file in selectFolder.FileList)
            {
                if (file == null)
                {
                    continue;
                }

                ContentFile builder = new ContentFile();
                builder.Tick = file.Tick;
                builder.Idx = (++idx).ToString();
                builder.Name = file.Name;
                builder.Content = file.Content;
                builder.IsParse = file.IsParse;
                foreach (var parse in file._ParseList)
                {
                    Parse parseBuilder = new Parse();
                    parseBuilder.InsertKeyword = parse.InsertKeyword;
                    parseBuilder.ParseKeyword1 = parse.ParseKeyword1;
                    parseBuilder.ParseKeyword2 = parse.ParseKeyword2;
                    parseBuilder.ParseKeyword3 = parse.ParseKeyword3;
                    parseBuilder.ParseKeyword4 = parse.ParseKeyword4;
                    parseBuilder.ParseKeyword5 = parse.ParseKeyword5;
                    builder._ParseList.Add(parseBuilder);
                }
                builder._ParseContent = file._ParseContent;
                contentFileList.Add(builder);
            }
        }

        /// <summary>
        /// Reads the file as UTF-8 when the check finds no replacement character, otherwise with
        /// Encoding.Default, and keeps only lines with visible text, each ended by a newline; lines
        /// a, blank and b give a and b each followed by a newline.
        /// </summary>
        private string GetFileContent(string fileName)
        {
            string allString = string.Empty;
            Encoding encoding = Encoding.Default;
            if (ValidateUTF8WithoutBOM(fileName))
            {
                encoding = Encoding.UTF8;
            }
            FileStream stream =
                new FileStream(fileName, FileMode.Open, FileAccess.Read);

            StreamReader reader = new StreamReader(
                stream,
                encoding
            );

            string str = "";
            List<string> getStr = new List<string>();
            while (str != null)
            {
                str = reader.ReadLine();
                if (str != null) getStr.Add(str);
            }
            reader.Close();
            foreach (var line in getStr)
            {
                try
                {
                    if (!line.Split(new Char[] { '\n' })[0].Trim().Equals(string.Empty))
                    {
                        allString += line.Split(new Char[] { '\n' })[0] + "\n";
                    }

                }
                catch (Exception)
                {
                    Module_Main.ShowMessageBox("", "[ " + fileName + " ]의 내용을 읽어올 수 없습니다.");
                    // An error while joining the lines shows a message and makes the whole result
                    // empty.
                    allString = string.Empty;
                    break;
                }
            }

            return allString;
        }

        /// <summary>
        /// Writes a new folder under its tick with every file's name, content and a starting row
        /// list, then saves the store; a null folder does nothing.
        /// </summary>
        private void FolderJsonSave(ContentFolder contentFolder)
        {
            if (contentFolder == null)
            {
                return;
            }

            JObject folder = new JObject();
            folder.Add("folderName", contentFolder.Name);
            folder.Add("fileCount", contentFolder.FileCount);
            JArray fileArray = new JArray();
            foreach (var file in contentFolder.FileList)
            {
                JObject objectFile = new JObject();
                objectFile.Add("tick", file.Tick);
                objectFile.Add("fileName", file.Name);
                objectFile.Add("fileContent", file.Content);
                JObject parseObj = new JObject();
                JArray parseArray = new JArray();
                // Content with line breaks becomes one row per non-empty piece, keeping pieces of
                // only spaces, while content without any becomes a single row, even when it is
                // empty.
                if (file.Content.Contains("\n"))      //하나이상
                {
                    foreach (var str in file.Content.strSplit("\n"))
                    {
                        if (str.Equals(string.Empty))
                        {
                            continue;
                        }

                        JObject parseTemplete = new JObject();
                        parseTemplete.Add("insertKeyword", str);
                        parseTemplete.Add("parseKeyword_1", string.Empty);
                        parseTemplete.Add("parseKeyword_2", string.Empty);
                        parseTemplete.Add("parseKeyword_3", string.Empty);
                        parseTemplete.Add("parseKeyword_4", string.Empty);
                        parseTemplete.Add("parseKeyword_5", string.Empty);
                        parseArray.Add(parseTemplete);
                    }
                }
                else
                {
                    JObject parseTemplete = new JObject();
                    parseTemplete.Add("insertKeyword", file.Content);
                    parseTemplete.Add("parseKeyword_1", string.Empty);
                    parseTemplete.Add("parseKeyword_2", string.Empty);
                    parseTemplete.Add("parseKeyword_3", string.Empty);
                    parseTemplete.Add("parseKeyword_4", string.Empty);
                    parseTemplete.Add("parseKeyword_5", string.Empty);
                    parseArray.Add(parseTemplete);
                }

                parseObj.Add("parseSetting", parseArray);
                // isParse is written as text for LoadFolder to parse back.
                parseObj.Add("isParse", file.IsParse.ToString());
                objectFile.Add("parse", parseObj);
                fileArray.Add(objectFile);
            }
            folder.Add("files", fileArray);
            // JObject.Add throws if the tick already names a property, so each folder tick must be
            // new.
            JsonControllder.folderJObject.Add(new JProperty(contentFolder.Tick.ToString(), folder));
            JsonControllder.SaveFolderJson();
        }
        /// <summary>
        /// Decodes with the StreamReader default of UTF-8 and returns false once a U+FFFD
        /// replacement character appears, which is what invalid UTF-8 bytes decode to; files under
        /// 1,024,000 bytes are read whole and larger ones line by line.
        /// </summary>
        private static bool ValidateUTF8WithoutBOM(string filePath)
        {
            using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            using (var bufferedStream = new BufferedStream(fileStream))
            using (var reader = new StreamReader(bufferedStream))
            {
                if (fileStream.Length < 1024 * 1000)
                {
                    // Small file Fast scenario
                    if (reader.ReadToEnd().Contains('�')) return false;
                }
                else
                {
                    // Large file Memory saver scenario
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Contains('�')) return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Imports the .txt files of a chosen folder as one new folder: if it has subfolders, only
        /// files directly inside them are read and its own files are skipped; otherwise its own
        /// files are read.
        /// </summary>
        private void FileSelect()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Files directly inside its subfolders count too, so a folder that holds only
                // subfolders of files is accepted and imported by the subfolder branch below.
                if (Directory.GetFiles(folderBrowserDialog.SelectedPath).Length < 1
                    && Directory.GetDirectories(folderBrowserDialog.SelectedPath).All(dir => Directory.GetFiles(dir).Length < 1))
                {
                    Module_Main.ShowMessageBox("", "선택한 폴더 내에 파일이 없습니다.");
                    return;
                }

                DirectoryInfo di = new DirectoryInfo(folderBrowserDialog.SelectedPath);
                //하위 디렉토리 정보 가져 오기 
                DirectoryInfo[] subDirs = di.GetDirectories();

                ContentFolder originFolder = new ContentFolder();
                // The folder's tick comes from the current time and becomes its key in the JSON
                // store; Idx follows the current list size.
                originFolder.Tick = DateTime.Now.Ticks.ToString();
                originFolder.Idx = (contentFolderList.Count + 1).ToString();
                string folderName = string.Empty;
                // Keeps the text after the last backslash, so C:\docs\letters gives letters.
                foreach (var s in folderBrowserDialog.SelectedPath)
                {
                    folderName += s.ToString();
                    if (folderName.Contains(@"\"))
                    {
                        folderName = string.Empty;
                    }
                }
                originFolder.Name = folderName;
                int folderIdx = 1;
                if (subDirs.Length > 0)
                {
                    foreach (var subFolder in subDirs) //하위 폴더가 있는 경우
                    {
                        var subfiles = subFolder.GetFiles(); //파일리스트를 얻어온다.
                        foreach (var file in subfiles)
                        {
                            // The extension match is exact, so .TXT files are skipped, and
                            // non-text files pass the emptiness check above without being
                            // imported, which can leave FileCount at 0.
                            if (file.Extension.Equals(".txt"))
                            {
                                ContentFile contentFile = new ContentFile();
                                // Numbering runs on across subfolders, so files get 1 to n in
                                // reading order.
                                contentFile.Idx = (folderIdx++).ToString();
                                contentFile.Tick = DateTime.Now.Ticks.ToString();
                                string str = string.Empty;
                                foreach (var s in file.FullName)
                                {
                                    str += s.ToString();
                                    if (str.Contains(@"\"))
                                    {
                                        str = string.Empty;
                                    }
                                }
                                contentFile.Name = str;
                                contentFile.Content =
                                    GetFileContent(file.FullName);
                                originFolder.FileList.Add(contentFile);
                                // The pause spaces out DateTime.Now.Ticks values so each file gets
                                // its own tick, which ModifyFolderJson uses to find it.
                                Thread.Sleep(50);
                            }
                        }
                    }
                }
                else
                {
                    //파일리스트를 받아와서
                    var files = di.GetFiles();
                    foreach (var file in files)
                    {
                        if (file.Extension.Equals(".txt"))
                        {
                            ContentFile contentFile = new ContentFile();
                            contentFile.Idx = (folderIdx++).ToString();
                            contentFile.Tick = DateTime.Now.Ticks.ToString();
                            string str = string.Empty;
                            foreach (var s in file.FullName)
                            {
                                str += s.ToString();
                                if (str.Contains(@"\"))
                                {
                                    str = string.Empty;
                                }
                            }
                            contentFile.Name = str;
                            contentFile.Content =
                                GetFileContent(file.FullName);
                            originFolder.FileList.Add(contentFile);
                            Thread.Sleep(50);
                        }
                    }
                }
                originFolder.FileCount = originFolder.FileList.Count;
                // The folder goes into the JSON store before the list, so an exception from saving
                // leaves it out of the list too.
                FolderJsonSave(originFolder);
                contentFolderList.Add(originFolder);
            }
        }
        #endregion

    }
}
