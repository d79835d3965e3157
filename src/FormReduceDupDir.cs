/*
 * A Windows Forms tool that finds subdirectories whose name repeats their parent's name (or, when
 * partial matching is on, appears inside it) and moves each one up into its parent. The user
 * registers root directories. Check runs CheckLv, which takes the data through these steps: it
 * scans every root into a temporary ListView with DirLoad and GetAllDirectories; it can remove
 * empty directories, delete files named in a word list, and rename items that hold characters on
 * the replacement list; DirCheck then keeps only the matching rows, which are copied into the
 * owner-drawn listViewDisp. Execute goes through the checked rows and calls DirectoryMove on each.
 * The static pd, allCount and nowCount are shared by every long step, and a ProgressDialog shows
 * its window on its own thread and reports Cancel through a flag that the loops poll. Settings are
 * an XmlSerializer singleton loaded in Load and saved in FormClosing; the replacement rules and
 * delete words live in text files next to the executable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using Microsoft.VisualBasic.FileIO;
using System.Text;

namespace ReduceDupDir
{
    public class FormReduceDupDir : System.Windows.Forms.Form
    {
        /// <summary>
        /// Header captions indexed by EditMode values 0 to 4; SetEditMode uses its argument
        /// directly as the index, so the order here must follow the enum.
        /// </summary>
        string[] emStr = new string[] { "Start:", "Select:", "Check:", "Execute:", "Reduce Directory: Success" };
        /// <summary>
        /// Header gradient colours indexed by editModeNow in DrawColumnHeader; the array needs one
        /// entry per EditMode value, in the same order as emStr.
        /// </summary>
        Color[] emColor = new Color[] { Color.LightGray, Color.Aquamarine, Color.YellowGreen, Color.LightCoral, Color.RoyalBlue };
        /// <summary>
        /// Start folder for the folder dialog in ButtonAdd_Click; FormClosing stores it in
        /// Settings.LastDirectory and Load restores it, so it survives restarts.
        /// </summary>
        string lastSelectDir = "";
        /// <summary>
        /// Shared by every long step: CheckLv and ButtonExec_Click create a new dialog for each run
        /// because Show throws on a second call, and DirLoad, GetAllDirectories, DirEraseCheck,
        /// DeleteFiles and the name checks read pd.Canceled, so pd must exist before any of them
        /// runs.
        /// </summary>
        static private ProgressDialog pd;
        /// <summary>
        /// Time of the last unforced progress update; PdMessUpdate skips updates that come less
        /// than one second after it.
        /// </summary>
        DateTime lastMessageUpdate = DateTime.Now;
        /// <summary>
        /// Denominator for the progress percentage; DirLoad starts it at the number of roots, and
        /// GetAllDirectories adds the number of descendants it finds as it recurses.
        /// </summary>
        static private int allCount = 0;
        /// <summary>
        /// Numerator for the progress percentage; each step resets it to zero before it starts
        /// counting.
        /// </summary>
        static private int nowCount = 0;
        /// <summary>
        /// Index into emStr and emColor that DrawColumnHeader reads each time it paints the header.
        /// </summary>
        int editModeNow = (int)EditMode.emStart;
        /// <summary>
        /// Guards against re-entry: long work pumps messages with Application.DoEvents, so a second
        /// click on Check, Execute or Option could otherwise start a run inside one that is still
        /// going.
        /// </summary>
        bool bExecute = false;
        /// <summary>
        /// Words filled by LoadDeleteFiles; DeleteFiles removes each file whose name contains any
        /// of them, ignoring case.
        /// </summary>
        List<string> strDeleteList = new List<string>();

        /// <summary>
        /// Double-buffered list that stands in for the designer's ListViewDupList; the constructor
        /// hides the designer list and lays this one over the same bounds, and all results are
        /// shown here.
        /// </summary>
        BufferedListView listViewDisp = null;

        /// <summary>
        /// Replacement rules applied in list order to names; null until ReadReplaceString runs in
        /// Load, which fills it from the rules file or from defConvertCharTable.
        /// </summary>
        List<ReplaceClass> replaceString;

        /// <summary>処理の進捗表示スキップ用(処理数が少ないと処理中表示スキップ)/// </summary>
        DateTime lastProgressDispTime;


        /// <summary>ディレクトリアクセスエラー通知用(Catch発生でTrue)/// </summary>
        bool getdir_accesserrflag = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSelDir;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonDelete;
        private System.Windows.Forms.Button ButtonCheck;
        private System.Windows.Forms.Button ButtonExec;
        private System.Windows.Forms.Button ButtonClose;
        private System.Windows.Forms.GroupBox GroupBoxOption;
        private System.Windows.Forms.CheckBox checkBoxEraseDir;
        private System.Windows.Forms.ListBox ListBoxLog;
        private System.Windows.Forms.Label labelDupeDir;
        private System.Windows.Forms.ListView ListViewDupList;
        private System.Windows.Forms.ListBox ListBoxOwnDir;
        private System.Windows.Forms.ColumnHeader columnHeader;
        private System.Windows.Forms.CheckBox checkBoxUseTrashBox;
        private System.Windows.Forms.CheckBox checkBoxDeleteFile;
        private System.Windows.Forms.Button ButtonList;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxPartialMatch;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.CheckBox checkBoxDirNameCheck;
        private System.Windows.Forms.Button ButtonOption;


        /// <summary>
        /// Sets up the form, then swaps in listViewDisp with the same placement, anchors, check
        /// boxes and owner-draw handlers as the hidden designer list, so both paint the same way.
        /// </summary>
        public FormReduceDupDir()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // ダブルバッファ有効
            this.DoubleBuffered = true;

            // Added to the form's controls before its bounds are copied, so it sits where the
            // hidden list was and, through the anchor set below, resizes with the window.
            listViewDisp = new BufferedListView();
            this.Controls.Add(listViewDisp);

            // The designer list stays in the form only for its bounds and header text; SetEditMode
            // and ReduceDupDir_Load still update its columns.
            ListViewDupList.Hide();
            listViewDisp.Bounds = ListViewDupList.Bounds;
            // Two columns, both empty: column 0 holds the path and the mode caption, column 1 the
            // match text. The draw handlers read SubItems[1], so every row needs a second subitem.
            listViewDisp.Columns.Add("");
            listViewDisp.Columns.Add("");

            listViewDisp.MouseEnter += new System.EventHandler(this.ListViewDupList_MouseEnter);

            listViewDisp.CheckBoxes = true;
            listViewDisp.GridLines = false;
            listViewDisp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            listViewDisp.MultiSelect = false;
            listViewDisp.TabStop = false;
            listViewDisp.FullRowSelect = true;
            listViewDisp.View = View.Details;
            listViewDisp.OwnerDraw = true;
            // Owner drawing goes through the same two handlers the designer wires to
            // ListViewDupList, so both lists share one look.
            listViewDisp.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.ListViewDupList_DrawColumnHeader);
            listViewDisp.DrawSubItem += new DrawListViewSubItemEventHandler(this.ListViewDupList_DrawSubItem);
        }

        /// <summary>
        /// Full path of the replacement rules file in the startup directory. It is UTF-16 text with
        /// one rule per line, written by SaveReplaceString and read by ReadReplaceString.
        /// </summary>
        string GetReplaceListFullname()
        {
            string strReturn = null;
            try
            {
                strReturn = Path.Combine(Application.StartupPath, "ReduceReplaceFiles.txt");
            }
            catch
            {
            }
            return strReturn;
        }
        /// <summary>
        /// Backup path for the rules file; SaveReplaceString deletes any old backup and renames the
        /// current file to this path before it writes a new one.
        /// </summary>
        string GetReplaceListOldName()
        {
            string strReturn = null;
            try
            {
                strReturn = Path.Combine(Application.StartupPath, "ReduceReplaceFiles.old");
            }
            catch
            {
            }
            return strReturn;
        }

        /// <summary>
        /// Default replacement rules, one row per rule as {source text, replacement, info text}.
        /// MakeReplaceString copies the rows in order when no rules file exists, and OptionInit
        /// lists them in FormOption. The rules are applied one after another, so a later row sees
        /// the output of earlier ones. No field may contain a comma, because the rules file is
        /// joined and split on commas.
        /// </summary>
        string[,] defConvertCharTable = new string[,]{
                                  {"🅊","[HV]", "def Arib:HDTV"},
                                  {"🅌","[SD]", "def Arib:SDTV"},
                                  {"🄿","[P]", "def Arib:プログレッシブ放送"},
                                  {"🅆","[W]", "def Arib:ワイド放送"},
                                  {"🅋","[MV]", "def Arib:マルチビューテレビ "},
                                  {"🈐","[手]", "def Arib:手話通訳放送"},
                                  {"🈑","[字]", "def Arib:字幕放送"},
                                  {"🈒","[双]", "def Arib:双方向放送"},
                                  {"🈓","[デ]", "def Arib:番組連動データ放送"},
                                  {"🅂","[S]", "def Arib:ステレオ放送 "},
                                  {"🈔","[二]", "def Arib:二ヶ国語放送"},
                                  {"🈕","[多]", "def Arib:音声多重放送"},
                                  {"🈖","[解]", "def Arib:音声解説"},
                                  {"🅍","[SS]", "def Arib:サラウンドステレオ"},
                                  {"🄱","[B]", "def Arib:圧縮Bモードステレオ "},
                                  {"🄽","[N]", "def Arib:ニュース"},
                                  {"🈗","[天]", "def Arib:天気予報"},
                                  {"🈘","[交]", "def Arib:交通情報"},
                                  {"🈙","[映]", "def Arib:劇映画"},
                                  {"🈚","[無]", "def Arib:無料放送 "},
                                  {"🈛","[料]", "def Arib:有料放送"},
                                  {"⚿","[鍵]", "def Arib:パレンタルロック"},
                                  {"🈜","[前]", "def Arib:前編"},
                                  {"🈝","[後]", "def Arib:後編"},
                                  {"🈞","[再]", "def Arib:再放送 "},
                                  {"🈟","[新]", "def Arib:新番組"},
                                  {"🈠","[初]", "def Arib:初回放送"},
                                  {"🈡","[終]", "def Arib:最終回"},
                                  {"🈢","[生]", "def Arib:生放送"},
                                  {"🈣","[販]", "def Arib:通販 "},
                                  {"🈤","[声]", "def Arib:声優・声の出演"},
                                  {"🈥","[吹]", "def Arib:吹き替え"},
                                  {"🅎","[PPV]", "def Arib:ペーパービュー"},
                                  {"㊙","(秘)", "def Arib:マル秘"},
                                  {"🈀","他", "def Arib:def Arib: ほか"},
                                  {"\u03A2","□", "def:ギリシャ文字"},
                                  {"〜","～", "def:チルダ"},
                                  {"·","・", "def:ドット半角→全角"},
                                  {"－","-", "def:マイナス半角→全角"},
                                  {"\u3000"," ", "def:スペース全角→半角"},
                                  {"（","(", "def:全角括弧→半角"},
                                  {"）",")", "def:全角括弧→半角"},
                                  {"🄐","(A)", "def:Arib文字"},
                                  {"🄑","(B)", "def:Arib文字"},
                                  {"🄒","(C)", "def:Arib文字"},
                                  {"🄓","(D)", "def:Arib文字"},
                                  {"🄔","(E)", "def:Arib文字"},
                                  {"🄕","(F)", "def:Arib文字"},
                                  {"🄖","(G)", "def:Arib文字"},
                                  {"🄗","(H)", "def:Arib文字"},
                                  {"🄘","(I)", "def:Arib文字"},
                                  {"🄙","(J)", "def:Arib文字"},
                                  {"🄚","(K)", "def:Arib文字"},
                                  {"🄛","(L)", "def:Arib文字"},
                                  {"🄜","(M)", "def:Arib文字"},
                                  {"🄝","(N)", "def:Arib文字"},
                                  {"🄞","(O)", "def:Arib文字"},
                                  {"🄟","(P)", "def:Arib文字"},
                                  {"🄠","(Q)", "def:Arib文字"},
                                  {"🄡","(R)", "def:Arib文字"},
                                  {"🄢","(S)", "def:Arib文字"},
                                  {"🄣","(T)", "def:Arib文字"},
                                  {"🄤","(U)", "def:Arib文字"},
                                  {"🄥","(V)", "def:Arib文字"},
                                  {"🄦","(W)", "def:Arib文字"},
                                  {"🄧","(X)", "def:Arib文字"},
                                  {"🄨","(Y)", "def:Arib文字"},
                                  {"🄩","(Z)", "def:Arib文字"},
                                  {"Ⅰ","I", "def:ローマ数字"},
                                  {"Ⅱ","II", "def:ローマ数字"},
                                  {"Ⅲ","III", "def:ローマ数字"},
                                  {"Ⅳ","IV", "def:ローマ数字"},
                                  {"Ⅴ","V ", "def:ローマ数字"},
                                  {"Ⅵ","VI", "def:ローマ数字"},
                                  {"Ⅶ","VII", "def:ローマ数字"},
                                  {"Ⅷ","VIII", "def:ローマ数字"},
                                  {"Ⅸ","IX", "def:ローマ数字"},
                                  {"Ⅹ","X ", "def:ローマ数字"},
                                  {"Ⅺ","XI", "def:ローマ数字"},
                                  {"Ⅻ","XII", "def:ローマ数字"},
                                  {"①","(1)", "def:Arib文字円で囲んだ1"},
                                  {"②","(2)", "def:Arib文字円で囲んだ2"},
                                  {"③","(3)", "def:Arib文字円で囲んだ3"},
                                  {"④","(4)", "def:Arib文字円で囲んだ4"},
                                  {"⑤","(5)", "def:Arib文字円で囲んだ5 "},
                                  {"⑥","(6)", "def:Arib文字円で囲んだ6"},
                                  {"⑦","(7)", "def:Arib文字円で囲んだ7"},
                                  {"⑧","(8)", "def:Arib文字円で囲んだ8"},
                                  {"⑨","(9)", "def:Arib文字円で囲んだ9"},
                                  {"⑩","(10)", "def:Arib文字円で囲んだ10"},
                                  {"⑪","(11)", "def:Arib文字円で囲んだ11"},
                                  {"⑫","(12)", "def:Arib文字円で囲んだ12"},
                                  {"⑬","(13)", "def:Arib文字円で囲んだ13"},
                                  {"⑭","(14)", "def:Arib文字円で囲んだ14"},
                                  {"⑮","(15)", "def:Arib文字円で囲んだ15"},
                                  {"⑯","(16)", "def:Arib文字円で囲んだ16"},
                                  {"⑰","(17)", "def:Arib文字円で囲んだ17"},
                                  {"⑱","(18)", "def:Arib文字円で囲んだ18"},
                                  {"⑲","(19)", "def:Arib文字円で囲んだ19"},
                                  {"⑳","(20)", "def:Arib文字円で囲んだ20"},
                                  {"㉑","(21)", "def:Arib文字円で囲んだ21"},
                                  {"㉒","(22)", "def:Arib文字円で囲んだ22"},
                                  {"㉓","(23)", "def:Arib文字円で囲んだ23"},
                                  {"㉔","(24)", "def:Arib文字円で囲んだ24"},
                                  {"㉕","(25)", "def:Arib文字円で囲んだ25"},
                                  {"㉖","(26)", "def:Arib文字円で囲んだ26"},
                                  {"㉗","(27)", "def:Arib文字円で囲んだ27"},
                                  {"㉘","(28)", "def:Arib文字円で囲んだ28"},
                                  {"㉙","(29)", "def:Arib文字円で囲んだ29"},
                                  {"㉚","(30)", "def:Arib文字円で囲んだ30"},
                                  {"㉛","(31)", "def:Arib文字円で囲んだ31"},
                                  {"❶","(1)", "def:Arib文字●に白抜き1"},
                                  {"❷","(2)", "def:Arib文字●に白抜き2"},
                                  {"❸","(3)", "def:Arib文字●に白抜き3"},
                                  {"❹","(4)", "def:Arib文字●に白抜き4"},
                                  {"❺","(5)", "def:Arib文字●に白抜き5"},
                                  {"❻","(6)", "def:Arib文字●に白抜き6"},
                                  {"❼","(7)", "def:Arib文字●に白抜き7"},
                                  {"❽","(8)", "def:Arib文字●に白抜き8"},
                                  {"❾","(9)", "def:Arib文字●に白抜き9"},
                                  {"❿","(10)", "def:Arib文字●に白抜き10"},
                                  {"⓫","(11)", "def:Arib文字●に白抜き11"},
                                  {"⓬","(12)", "def:Arib文字●に白抜き12"},
                                  {"㈪","(月)", "def:ARIB外字"},
                                  {"㈬","(水)", "def:ARIB外字"},
                                  {"㈭","(木)", "def:ARIB外字"},
                                  {"㈮","(金)", "def:ARIB外字"},
                                  {"㈯","(土)", "def:ARIB外字"},
                                  {"㈰","(日)", "def:ARIB外字"},
                                  {"㈷","(祝)", "def:ARIB外字"},
                                  {"㍾","明治", "def:ARIB外字"},
                                  {"㍽","大正", "def:ARIB外字"},
                                  {"㍼","昭和", "def:ARIB外字"},
                                  {"㍻","平成", "def:ARIB外字"},
                                  {"_・","_・", "def:複合"},
                                  {"♠","◆", "def:トランプなど"},
                                  {"♥","◆", "def:トランプなど"},
                                  {"♦","◆", "def:トランプなど"},
                                  {"♣","◆", "def:トランプなど"},
                                  {"♤","◇", "def:トランプなど"},
                                  {"♡","◇", "def:トランプなど"},
                                  {"♢","◇", "def:トランプなど"},
                                  {"♧","◇", "def:トランプなど"},
                                  {"❤","◆", "def:トランプなど"},
                                  {"❁","●", "def:トランプなど"},
                                  {"ƒ","f", "def:"},
                                  {"Š","s", "def:"},
                                  {"‚",".", "def:"},
                                  {"–","-", "def:"},
                                  {"³","3", "def:"},
                                  {"\u00a0"," ", "def:"},
                                  {"¦","l", "def:記号"},
                                  {"`","'", "def:記号"},
                                  {"»","-", "def:記号"},
                                  {"¿","_", "def:記号"},
                                  {"１","1", "def:全角数字"},
                                  {"２","2", "def:全角数字"},
                                  {"３","3", "def:全角数字"},
                                  {"４","4", "def:全角数字"},
                                  {"５","5", "def:全角数字"},
                                  {"６","6", "def:全角数字"},
                                  {"７","7", "def:全角数字"},
                                  {"８","8", "def:全角数字"},
                                  {"９","9", "def:全角数字"},
                                  {"０","0", "def:全角数字"},
                                  {"Ａ","A", "def:全角英字"},
                                  {"Ｂ","B", "def:全角英字"},
                                  {"Ｃ","C", "def:全角英字"},
                                  {"Ｄ","D", "def:全角英字"},
                                  {"Ｅ","E", "def:全角英字"},
                                  {"Ｆ","F", "def:全角英字"},
                                  {"Ｇ","G", "def:全角英字"},
                                  {"Ｈ","H", "def:全角英字"},
                                  {"Ｉ","I", "def:全角英字"},
                                  {"Ｊ","J", "def:全角英字"},
                                  {"Ｋ","K", "def:全角英字"},
                                  {"Ｌ","L", "def:全角英字"},
                                  {"Ｍ","M", "def:全角英字"},
                                  {"Ｎ","N", "def:全角英字"},
                                  {"Ｏ","O", "def:全角英字"},
                                  {"Ｐ","P", "def:全角英字"},
                                  {"Ｑ","Q", "def:全角英字"},
                                  {"Ｒ","R", "def:全角英字"},
                                  {"Ｓ","S", "def:全角英字"},
                                  {"Ｔ","T", "def:全角英字"},
                                  {"Ｕ","U", "def:全角英字"},
                                  {"Ｖ","V", "def:全角英字"},
                                  {"Ｗ","W", "def:全角英字"},
                                  {"Ｘ","X", "def:全角英字"},
                                  {"Ｙ","Y", "def:全角英字"},
                                  {"Ｚ","Z", "def:全角英字"},
                                  {"ａ","a", "def:全角英字"},
                                  {"ｂ","b", "def:全角英字"},
                                  {"ｃ","c", "def:全角英字"},
                                  {"ｄ","d", "def:全角英字"},
                                  {"ｅ","e", "def:全角英字"},
                                  {"ｆ","f", "def:全角英字"},
                                  {"ｇ","g", "def:全角英字"},
                                  {"ｈ","h", "def:全角英字"},
                                  {"ｉ","i", "def:全角英字"},
                                  {"ｊ","j", "def:全角英字"},
                                  {"ｋ","k", "def:全角英字"},
                                  {"ｌ","l", "def:全角英字"},
                                  {"ｍ","m", "def:全角英字"},
                                  {"ｎ","n", "def:全角英字"},
                                  {"ｏ","o", "def:全角英字"},
                                  {"ｐ","p", "def:全角英字"},
                                  {"ｑ","q", "def:全角英字"},
                                  {"ｒ","r", "def:全角英字"},
                                  {"ｓ","s", "def:全角英字"},
                                  {"ｔ","t", "def:全角英字"},
                                  {"ｕ","u", "def:全角英字"},
                                  {"ｖ","v", "def:全角英字"},
                                  {"ｗ","w", "def:全角英字"},
                                  {"ｘ","x", "def:全角英字"},
                                  {"ｙ","y", "def:全角英字"},
                                  {"ｚ","z", "def:全角英字"},
                                  {"Á","A", "def:アキュートアクセント"},
                                  {"É","E", "def:アキュートアクセント"},
                                  {"Í","I", "def:アキュートアクセント"},
                                  {"Ó","O", "def:アキュートアクセント"},
                                  {"Ú","U", "def:アキュートアクセント"},
                                  {"Ý","Y", "def:アキュートアクセント"},
                                  {"á","a", "def:アキュートアクセント"},
                                  {"é","e", "def:アキュートアクセント"},
                                  {"í","i", "def:アキュートアクセント"},
                                  {"ó","o", "def:アキュートアクセント"},
                                  {"ú","u", "def:アキュートアクセント"},
                                  {"ý","y", "def:アキュートアクセント"},
                                  {"À","A", "def:グレイヴアクセント"},
                                  {"È","E", "def:グレイヴアクセント"},
                                  {"Ì","I", "def:グレイヴアクセント"},
                                  {"Ò","O", "def:グレイヴアクセント"},
                                  {"Ù","U", "def:グレイヴアクセント"},
                                  {"à","a", "def:グレイヴアクセント"},
                                  {"è","e", "def:グレイヴアクセント"},
                                  {"ì","i", "def:グレイヴアクセント"},
                                  {"ò","o", "def:グレイヴアクセント"},
                                  {"ù","u", "def:グレイヴアクセント"},
                                  {"Â","A", "def:サーカムフレックス"},
                                  {"Ê","E", "def:サーカムフレックス"},
                                  {"Î","I", "def:サーカムフレックス"},
                                  {"Ô","O", "def:サーカムフレックス"},
                                  {"Û","U", "def:サーカムフレックス"},
                                  {"â","a", "def:サーカムフレックス"},
                                  {"ê","e", "def:サーカムフレックス"},
                                  {"î","i", "def:サーカムフレックス"},
                                  {"ô","o", "def:サーカムフレックス"},
                                  {"û","u", "def:サーカムフレックス"},
                                  {"Ä","A", "def:ウムラウト/トレマ"},
                                  {"Ë","E", "def:ウムラウト/トレマ"},
                                  {"Ï","I", "def:ウムラウト/トレマ"},
                                  {"Ö","O", "def:ウムラウト/トレマ"},
                                  {"Ü","U", "def:ウムラウト/トレマ"},
                                  {"Ÿ","Y", "def:ウムラウト/トレマ"},
                                  {"ä","a", "def:ウムラウト/トレマ"},
                                  {"ë","e", "def:ウムラウト/トレマ"},
                                  {"ï","i", "def:ウムラウト/トレマ"},
                                  {"ö","o", "def:ウムラウト/トレマ"},
                                  {"ü","u", "def:ウムラウト/トレマ"},
                                  {"ÿ","y", "def:ウムラウト/トレマ"},
                                  {"Ç","C", "def:セディーユ"},
                                  {"Ş","S", "def:セディーユ"},
                                  {"ç","c", "def:セディーユ"},
                                  {"ş","s", "def:セディーユ"},
                                  {"Ã","A", "def:ティルデ"},
                                  {"Õ","O", "def:ティルデ"},
                                  {"Ñ","N", "def:ティルデ"},
                                  {"ã","a", "def:ティルデ"},
                                  {"õ","o", "def:ティルデ"},
                                  {"ñ","n", "def:ティルデ"},
                                  {"Ą","A", "def:オゴネク"},
                                  {"Ę","E", "def:オゴネク"},
                                  {"Į","I", "def:オゴネク"},
                                  {"Ų","U", "def:オゴネク"},
                                  {"ą","a", "def:オゴネク"},
                                  {"ę","e", "def:オゴネク"},
                                  {"į","i", "def:オゴネク"},
                                  {"ų","u", "def:オゴネク"},
                                  {"Æ","AE", "def:合字"},
                                  {"Œ","CE", "def:合字"},
                                  {"Ø","0", "def:合字"},
                                  {"Ĳ","IJ", "def:合字"},
                                  {"ẞ","B", "def:合字"},
                                  {"æ","ae", "def:合字"},
                                  {"œ","ce", "def:合字"},
                                  {"ø","0", "def:合字"},
                                  {"ĳ","ij", "def:合字"},
                                  {"ß","b", "def:合字"},
                                  {"Þ","D", "def:ルーン文字由来"},
                                  {"Ƿ","P", "def:ルーン文字由来"},
                                  {"þ","d", "def:ルーン文字由来"},
                                  {"ƿ","p", "def:ルーン文字由来"}
                                  };

        /// <summary>
        /// Writes replaceString to the rules file after moving the previous file to the backup
        /// name. It returns false if there are no rules, if the backup step fails, or if the write
        /// fails; the write is still tried after a failed backup. Each rule becomes one line
        /// source,dest,info.
        /// </summary>
        private bool SaveReplaceString()
        {
            bool fReturn = true;
            WriteLog(">> SaveReplaceString");

            if(replaceString == null)
            {
                WriteLog("置き換え文字が登録されていません(null)");
                return false;
            }
            string filename = GetReplaceListFullname();
            try
            {
                // The backup is made only when a rules file already exists; on the first save the
                // new file is simply created.
                if (File.Exists(filename) == true)
                {
                    string bakname = GetReplaceListOldName();
                    if (File.Exists(bakname))
                    {
                        File.Delete(bakname);
                    }
                    if(File.Exists(filename))
                    {
                        File.Move(filename, bakname);
                    }
                }
            }
            catch
            {
                WriteLog("ReplaceTextのバックアップ作成に失敗しました。");
                fReturn = false;
            }
            try
            {
                // Encoding.Unicode must match the reader in ReadReplaceString; changing only one
                // side would make the next load split garbage.
                using (StreamWriter sr = new StreamWriter(filename, false, Encoding.Unicode))
                {
                    foreach (ReplaceClass r in replaceString)
                    {
                        // Example: the rule {"Ａ","A","def:全角英字"} is written as Ａ,A,def:全角英字. A
                        // comma inside any field adds fields, and ReadReplaceString then drops the
                        // line.
                        sr.WriteLine(string.Join(",", r.SourceString, r.DestString, r.InfoMessage));
                    }
                    sr.Close();
                }
            }
            catch
            {
                WriteLog("ReplaceTextの書き込み中にエラーが発生しました。");
                fReturn = false;
            }
            Application.DoEvents();
            if (fReturn == true)
            {
                // Reached only when both the backup and the write succeeded.
                WriteLog(">> Save Success: " + replaceString.Count.ToString());
            }

            return fReturn;
        }
        /// <summary>
        /// Loads the rules into a new replaceString when the file exists; otherwise it builds the
        /// defaults. A line with two fields gets an empty info text, a line with three fields uses
        /// all of them, and any other line is logged and skipped. A parse error partway through
        /// keeps the rules read so far, and the method still returns true.
        /// </summary>
        private bool ReadReplaceString()
        {
            bool fReturn = true;
            WriteLog(">> ReadReplaceString");
            string filename = GetReplaceListFullname();
            try
            {
                if (File.Exists(filename) == true)
                {
                    // The list is replaced only when the file exists, so a missing file never
                    // leaves an earlier set of rules in place.
                    replaceString = new List<ReplaceClass>();
                    try
                    {
                        using (StreamReader sr = new StreamReader(filename, Encoding.Unicode))
                        {
                            string[] words;
                            // Peek returns -1 at the end of the stream, which ends the loop.
                            while (!(sr.Peek() < 0))
                            {
                                // Example: "a,b" splits into two fields (rule a→b with empty
                                // info); an empty line splits into one empty field and falls into
                                // the default case.
                                words = sr.ReadLine().Split(new char[] { ',' });
                                ReplaceClass rs = new ReplaceClass();
                                switch (words.Length)
                                {
                                    case 2:
                                        rs.SourceString = words[0];
                                        rs.DestString = words[1];
                                        rs.InfoMessage = "";
                                        break;
                                    case 3:
                                        rs.SourceString = words[0];
                                        rs.DestString = words[1];
                                        rs.InfoMessage = words[2];
                                        break;
                                    default:
                                        WriteLog("ReplaceTextError(Line): " + words[0]);
                                        // Skips adding a rule for a line that does not have two or
                                        // three fields.
                                        continue;
                                }
                                replaceString.Add(rs);
                            }
                            sr.Close();
                        }
                    }
                    catch
                    {
                        WriteLog("ReplaceTextのテキスト処理中にエラーが発生しました。");
                    }
                }
                else
                {
                    WriteLog("make ReplaceString...");
                    // The defaults are only held in memory; in this form they reach the file only
                    // when OptionInit saves after the user edits the rules.
                    MakeReplaceString(); // ライブラリ作成
                }
            }
            catch
            {
                WriteLog("ReplaceTextの読込中にエラーが発生しました。");
                fReturn = false;
            }
            WriteLog(">> ReadReplaceString...fin");
            return fReturn;
        }
        /// <summary>
        /// Copies each row of defConvertCharTable into a new replaceString in table order: column 0
        /// becomes the source, column 1 the replacement and column 2 the info text.
        /// </summary>
        private void MakeReplaceString()
        {
            // 初めて起動したときに内容がないとき

            replaceString = new List<ReplaceClass>();
            for (int i = 0; i < defConvertCharTable.GetLength(0); i++)
            {
                ReplaceClass rs = new ReplaceClass();
                rs.SourceString = defConvertCharTable[i, 0];
                rs.DestString = defConvertCharTable[i, 1];
                rs.InfoMessage = defConvertCharTable[i, 2];
                replaceString.Add(rs);
            }
        }

        /// <summary>
        /// Stores the new mode and writes its caption into column 0 of both lists; imode must lie
        /// within 0 to 4 because it indexes emStr directly. The column widths are recomputed
        /// afterwards, since the header text changes.
        /// </summary>
        private void SetEditMode(int imode)
        {
            editModeNow = imode;

            ListViewDupList.Columns[0].Text = emStr[imode];
            listViewDisp.Columns[0].Text = emStr[imode];
            ListViewDispColumsUpdate();
        }

        /// <summary>
        /// Appends a message to the log box and scrolls it into view. When log saving is off, the
        /// box is trimmed once it reaches 2100 entries: the oldest entries are removed until 1999
        /// remain, so the new message makes 2000. When saving is on, nothing is trimmed, because
        /// FormClosing writes the whole box to the log file.
        /// </summary>
        private void WriteLog(string mes)
        {
            if (Settings.Instance.CheckBoxSaveLog == false)
            {
                if (ListBoxLog.Items.Count >= 2100)
                {
                    // Pumps pending messages around the trimming so the window keeps repainting
                    // during a long batch of removals.
                    Application.DoEvents();
                    // 低ログレベル(保存しない)時は2000件を超えるとログを間引く
                    ListBoxLog.BeginUpdate();
                    while (ListBoxLog.Items.Count >= 2000)
                    {
                        ListBoxLog.Items.RemoveAt(0);
                    }
                    ListBoxLog.EndUpdate();
                    Application.DoEvents();
                }
            }
            // Items.Add returns the index of the new entry; making it the top index scrolls the
            // latest message into view.
            ListBoxLog.TopIndex = ListBoxLog.Items.Add(mes);
        }

        /// <summary>
        /// Shows a folder dialog and registers the chosen directory unless it is already listed, or
        /// is an ancestor or descendant of one that is. Comparison ignores case. A new entry clears
        /// both result lists, since the earlier results no longer match the directory list.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            SetEditMode((int)EditMode.emSelect);
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "ディレクトリを指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                // The dialog opens at the last directory added while it still exists, and
                // otherwise at the user's documents folder.
                if (lastSelectDir != "")
                {
                    // 前回指定文字は初期ディレクトリにする
                    if(System.IO.Directory.Exists(lastSelectDir))
                    {
                        fbd.SelectedPath = lastSelectDir;
                    }
                    else
                    {
                        // 前回ディレクトリが現在消えている時
                        fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                else
                {
                    // 初期フォルダ
                    fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                // 「新しいフォルダ」ボタンを表示しない
                fbd.ShowNewFolderButton = false;

                // ダイアログを表示する
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {

                    int i;
                    int listMax;
                    string strPath;
                    listMax = ListBoxOwnDir.Items.Count;
                    strPath = fbd.SelectedPath.ToString();
                    // Upper-cased only for comparing; the original spelling is read again before
                    // it is stored.
                    strPath = strPath.ToUpper();


                    /// 問題点:新しいディレクトリと下位ディレクトリが追加されてしまう
                    /// ディレクトリの右に\を追加して比較



                    i = 0;
                    // The loop exits with i == listMax only when no entry conflicts; any conflict
                    // breaks out early and so blocks the add below.
                    if (listMax > 0)
                    {
                        for (; i < listMax; i++)
                        {
                            // A trailing directory separator is added before prefix comparison so
                            // that C:\AB is not treated as a parent of C:\ABC. Comparison is on
                            // upper-case text, so case is ignored.
                            string strCheck = ListBoxOwnDir.Items[i].ToString().ToUpper() + Path.DirectorySeparatorChar;
                            string strPathCheck = strPath + Path.DirectorySeparatorChar;
                            if (strCheck == strPathCheck)
                            {
                                WriteLog("既に登録されています。(" + ListBoxOwnDir.Items[i].ToString() + ")");
                                break;
                            }
                            else if (strCheck.Length > strPathCheck.Length)
                            {
                                // Example: with C:\DATA\SUB registered, adding C:\DATA compares
                                // "C:\DATA\SUB\" with "C:\DATA\"; the registered path is longer
                                // and starts with the new one, so a lower directory is reported.
                                if (strCheck.StartsWith(strPathCheck))
                                {
                                    WriteLog("下位ディレクトリが登録されています。[" + ListBoxOwnDir.Items[i].ToString() + "](add: " + strPathCheck + ")");
                                    break;
                                }
                            }
                            else
                            {
                                // Example: with C:\DATA registered, adding C:\DATA\SUB gives a
                                // registered path that is not longer, and "C:\DATA\SUB\" starts
                                // with "C:\DATA\", so an upper directory is reported.
                                if (strPathCheck.StartsWith(strCheck))
                                {
                                    WriteLog("上位ディレクトリが登録されています。[" + ListBoxOwnDir.Items[i].ToString() + "](add: " + strPathCheck + ")");
                                    break;
                                }
                            }
                        }
                    }
                    // Restores the spelling from the dialog so the list shows the path as the user
                    // picked it.
                    strPath = fbd.SelectedPath.ToString();
                    if (i == listMax)
                    {
                        ListBoxOwnDir.Items.Add(strPath);
                        ListBoxOwnDir.SelectedItem = strPath;
                        lastSelectDir = strPath;
                        WriteLog("追加: " + strPath.ToString());
                        ListViewDupList.Items.Clear();
                        listViewDisp.Items.Clear();
                    }
                }
            }
            // Enables Delete and Check whenever the list has entries, including when this pick was
            // rejected.
            if (ListBoxOwnDir.Items.Count > 0)
            {
                ButtonDelete.Enabled = true;
                ButtonCheck.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes a directory only when it exists, does not begin with a $ name at the drive root,
        /// has none of the Hidden, Offline, ReparsePoint, System or Temporary attributes, and holds
        /// no entries at all. It returns true after calling DeleteEmptyDirectory and false in every
        /// other case.
        /// </summary>
        private bool DirErase(string dir)
        {
            // Directoryの存在チェック
            try
            {
                // A directory can vanish after the scan listed it, for example when an earlier
                // step moved or removed its parent.
                if (System.IO.Directory.Exists(dir) == false)
                {
                    // 親ディレクトリを移動/処理された
                    // Dir内容削除済みの場合

                    WriteLog("ディレクトリが見つかりません(実行中に変更または削除された可能性があります): " + dir);
                    return false;
                }

            }
            catch
            {
                WriteLog("ディレクトリのアクセスに失敗しました: " + dir);
            }



            // Directoryの属性情報を取得
            FileAttributes attributes = File.GetAttributes(dir);

            // The test matches a $ right after the drive root. Example: "C:\$Recycle.Bin\X"
            // contains ":\$" and is skipped; "C:\Data\$tmp" does not, because its $ comes after
            // another directory name.
            if (dir.IndexOf(":\\$") >= 0)
            {
                // ごみ箱等ルートの数字ディレクトリは除外
                return false;
            }

            // 非表示属性系は除外
            if ((attributes & FileAttributes.Hidden) == FileAttributes.Hidden ||
                (attributes & FileAttributes.Offline) == FileAttributes.Offline ||
                (attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint ||
                (attributes & FileAttributes.System) == FileAttributes.System ||
                (attributes & FileAttributes.Temporary) == FileAttributes.Temporary)
            {
                return false;
            }
            else
            {
                if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // Counts files and subdirectories alike, so only directories with no contents
                    // at all are removed; a directory that holds only empty subdirectories stays.
                    if (Directory.EnumerateFileSystemEntries(dir).Count() == 0)
                    {
                        // 空ディレクトリなので処分する
                        DeleteEmptyDirectory(dir);
                        return true;
                    }

                }
            }
            return false;
        }
        /// <summary>
        /// Tries DirErase on each scanned row and drops the rows whose directory was removed. Rows
        /// come in scan order, with each parent before its descendants, so a parent emptied only by
        /// deleting its children has already been checked and stays until the next run. Afterwards
        /// it also removes registered roots that no longer exist.
        /// </summary>
        private void DirEraseCheck(ListView tempLv)
        {
            WriteLog("◆ 空きディレクトリの削除処理を開始します。");
            long headcount = 0;
            for (int i = 0; i < tempLv.Items.Count; i++)
            {
                if (pd.Canceled == true)
                    break;
                if (DirErase(tempLv.Items[i].Text) == true)
                {
                    headcount++;
                    // Removing the row at i moves the next row into slot i; stepping i back makes
                    // the loop visit that row instead of skipping it.
                    tempLv.Items.RemoveAt(i);
                    if (tempLv.Items.Count > 0)
                        i--;
                    else
                        break;
                }
            }

            // Addディレクトリ自体が消える場合への対応
            for (int i = 0; i < ListBoxOwnDir.Items.Count; i++)
            {
                // A registered root that was itself empty can be deleted by the pass above;
                // removing it from the list keeps later scans from reporting it as missing.
                string dir = ListBoxOwnDir.Items[i].ToString();
                if (pd.Canceled == true)
                    break;
                if (!Directory.Exists(dir))
                {
                    ListBoxOwnDir.Items.RemoveAt(i);
                    if (ListBoxOwnDir.Items.Count > 0)
                        i--;
                    else
                        break;
                }
            }
            if (pd.Canceled == false)
                WriteLog("空きディレクトリ削除数(EraceCount)【 " + headcount.ToString() + " 】");
        }
        /// <summary>
        /// Builds the progress text, clamping the current count to the total when it runs past it.
        /// Example: now=12, all=10 gives "10 番目を処理中...(総処理数 10)".
        /// </summary>
        static string GetProgMes(int now, int all) => now > all ? (now = all).ToString() + " 番目を処理中...(総処理数 " + all.ToString() + ")" : now.ToString() + " 番目を処理中...(総処理数 " + all.ToString() + ")";

        /// <summary>
        /// Updates the dialog's gauge and text at most once per second unless force is true. The
        /// percentage is now*100/all while now &lt; all and 100 otherwise, so all = 0 never
        /// divides. Example: now=3, all=8 gives 37.
        /// </summary>
        void PdMessUpdate(int now, int all, bool force)
        {
            if (force == false)
            {
                TimeSpan sa;
                sa = DateTime.Now - lastMessageUpdate;
                if (sa.TotalSeconds < (1) /* 1秒ごとにメッセージ表示 */)
                    return;

            }

            // Updated only when the update actually happens, so skipped calls do not push the next
            // one back.
            lastMessageUpdate = DateTime.Now;

            // A negative count is shown as 1.
            if (now < 0) { now = 1; }
            int percent = 100;
            if (now < all) percent = now * 100 / all;

            pd.Value = percent; // ゲージ進める
            pd.Message = GetProgMes(now, all);
        }
        /// <summary>進捗表示は処理数が少ないとTimeSpanを使用してスキップ処理/// </summary>
        void GetAllDirectoryDisp()
        {
            // 進捗表示は処理数が少ないとTimeSpanを使用してスキップ処理
            TimeSpan sa;
            // Pumps the UI thread's messages at most once every five seconds during the recursive
            // scan, so the main window repaints without paying DoEvents on every directory.
            // lastProgressDispTime is first set in Load.
            sa = DateTime.Now - lastProgressDispTime;
            if (sa.TotalSeconds < (5 /* 5秒ごとにメッセージ表示 */))
                return;

            lastProgressDispTime = DateTime.Now;
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>List用のチェック(DirPath & !ownflag)/// </summary>
        bool ListaddcheckDir(string dir, System.Windows.Forms.ListView lv, bool ownflag)
        {
            // Directoryの属性情報を取得
            if (dir.IndexOf(":\\$") >= 0)
            {
                // ごみ箱等ルートの数字ディレクトリは除外
                return false;
            }
            // Adds a row for a directory that can be read and has none of the excluded attributes,
            // and returns true for it; other paths and failures return false. The row is added
            // only when ownflag is false, which is what every caller in this file passes.
            FileAttributes attributes;
            try
            {
                // The attributes also decide below whether the path is a directory at all; a
                // failure here means the path cannot be used, so it is logged and refused.
                attributes = File.GetAttributes(dir);
            }
            catch (IOException)
            {
                // A path too long to read or a directory gone since the scan listed it.
                WriteLog("ディレクトリにアクセスできません(権限がない場合など): " + dir);
                return false;
            }

            // 非表示属性系は除外
            if ((attributes & FileAttributes.Hidden) == FileAttributes.Hidden || (attributes & FileAttributes.Offline) == FileAttributes.Offline || (attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint || (attributes & FileAttributes.System) == FileAttributes.System || (attributes & FileAttributes.Temporary) == FileAttributes.Temporary)
                return false;

            if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                // The empty second subitem is needed because DirCheck writes its match text into
                // SubItems[1] and the draw handlers read it.
                if (ownflag == false)
                    lv.Items.Add(dir).SubItems.Add("");
                return true;
            }
            return false;
        }

        /// <summary>指定されたディレクトリ以下の全てのディレクトリから条件に合うディレクトリを返す</summary>
        List<string> GetAllDirectories(string dirPath)
        {
            //条件に合致するディレクトリを保持するためのArrayList
            List<string> list = new List<string>();
            // Returns every descendant of dirPath in depth-first order, each child followed by its
            // own descendants. Example: a root holding A (with A\X) and B gives [A, A\X, B]. A
            // directory whose children cannot be listed sets getdir_accesserrflag and returns an
            // empty list, and its caller then leaves that directory out.
            if (pd.Canceled == true)
                return list;

            // 処理可能なディレクトリ階層を探す
            // System Volume Informationは探さない
            if (dirPath.IndexOf("System Volume Information") >= 0)
            {
                return list;
            }
            if (dirPath.IndexOf(":\\$") >= 0)
            {
                // ごみ箱等ルートの数字ディレクトリは除外
                return list;
            }
            string[] dirs;
            try
            {
                // 2018-11-23 ネットワークドライブの瞬断対策
                if (System.IO.Directory.Exists(dirPath) == false)
                {
                    return list;
                }

                // Lists the immediate children only; the recursion below covers the deeper levels.
                dirs = System.IO.Directory.GetDirectories(dirPath);
            }
            // A path too long to read or a directory gone since Exists is skipped like a denied one.
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                //アクセスが拒否されたとき。
                WriteLog("ディレクトリにアクセスできません(権限がない場合など): " + dirPath);         
                // Read by the caller, which omits this directory from its own list.
                getdir_accesserrflag = true;
                return list;
            }
            try
            {
                // The flag is cleared before each child and read right after that child's
                // recursion, so it tells only whether that one child could be listed.
                foreach (string p in dirs)
                {
                    // 検索キャンセル
                    if (pd.Canceled == true)
                    {
                        break;
                    }

                    // アクセスチェック用フラグを初期化
                    getdir_accesserrflag = false;

                    //このディレクトリ配下のすべてのディレクトリを取得
                    List<String> list2 = GetAllDirectories(p);

                    // アクセス不可でなければ追加
                    if (getdir_accesserrflag == false)
                        list.Add(p);

                    //戻ってきたリストをすべて追加する
                    // 全体のディレクトリ総数
                    allCount += list2.Count;

                    // Each level adds its descendants to both counters, so nowCount keeps pace
                    // with a growing allCount; the percentage shown is a rough figure, not a
                    // fraction of a known total.
                    foreach (String s in list2)
                    {
                        // 処理中のアニメーション表示

                        nowCount++;
                        PdMessUpdate(nowCount, allCount, false);
                        // 検索キャンセル
                        if (pd.Canceled == true)
                        {
                            break;
                        }


                        list.Add(s);
                    }
                }
                // This directory was listed, whatever its last child's recursion left in the flag.
                getdir_accesserrflag = false;
                // 進捗表示スキップ
                GetAllDirectoryDisp();
            }
            catch (UnauthorizedAccessException)
            {
                //アクセスが拒否されたとき。
                WriteLog("UnauthorizedAccessException[GetAllDirectories]: ");
            }
            // On cancel the list holds whatever was gathered up to that point.
            return list;
        }

        /// <summary>
        /// Removes the selected root, clears the results, and selects the entry that moved into the
        /// same index, or the last entry if the removed one was last. Example: with three entries,
        /// removing index 2 selects index 1. With nothing left, Delete and Check are disabled.
        /// </summary>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            int listMax;
            SetEditMode((int)EditMode.emSelect);
            listMax = ListBoxOwnDir.Items.Count;
            if (listMax <= 0)
            {
                WriteLog("ディレクトリが登録されていません。");
                ButtonDelete.Enabled = false;
                return;
            }

            if (ListBoxOwnDir.SelectedItems.Count <= 0)
            {
                WriteLog("ディレクトリが選択されていません。");
                return;
            }
            int i = ListBoxOwnDir.SelectedIndex;
            WriteLog("削除: " + ListBoxOwnDir.Items[i].ToString());
            ListBoxOwnDir.Items.RemoveAt(i);
            listViewDisp.Items.Clear();
            ListViewDupList.Items.Clear();

            if (ListBoxOwnDir.Items.Count <= 0)
            {
                ButtonDelete.Enabled = false;
                ButtonCheck.Enabled = false;
            }
            else
            {
                if (i < ListBoxOwnDir.Items.Count)
                {
                    ListBoxOwnDir.SelectedIndex = i;
                }
                else
                {
                    ListBoxOwnDir.SelectedIndex = ListBoxOwnDir.Items.Count - 1;
                }
            }
        }
        // +++++++++++++++++++ !check_dir! +++++++++++++++++++
        void ListViewCopy(ListView baseLv, ListView copyLv)
        {
            // Copies each row's path, checked state and match text. The row colour depends on the
            // first character of the match text: "All Same" starts with 'A' and shows dark blue,
            // and the partial-match text shows dark red. The match text must not be empty; rows
            // kept by DirCheck always have one.
            foreach (ListViewItem lvi in baseLv.Items)
            {
                ListViewItem lvii = copyLv.Items.Add(lvi.Text);
                lvii.Checked = lvi.Checked;
                lvii.SubItems.Add(lvi.SubItems[1].Text);
                if (lvi.SubItems[1].Text[0] == 'A')
                    lvii.ForeColor = Color.DarkBlue;
                else
                    lvii.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>ディレクトリの再帰検索 (ディレクトリを検索して一時リスト作成)</summary>
        private void DirLoad(ListView tempLv)
        {
            // Resets the dialog and the counters, shows the dialog, then adds each existing root
            // and all its descendants to tempLv. Each root is followed by its descendants in
            // depth-first order, and DirCheck's test against the previous row depends on that
            // order.
            pd.Title = "ディレクトリを読み込んでいます";
            pd.Minimum = 0;
            pd.Maximum = 100;
            pd.Value = 0;
            int dirOwnCount;
            // allCount starts at the number of roots; GetAllDirectories then adds each descendant
            // it finds.
            allCount = dirOwnCount = ListBoxOwnDir.Items.Count;
            if (dirOwnCount == 0)
            {
                WriteLog("ディレクトリが登録されていません。");
                return;
            }
            nowCount = 0;
            PdMessUpdate(nowCount, allCount, false);
            // Returns only once the dialog window is up, so later updates have a window to send
            // to.
            pd.Show(this);
            WriteLog("◆ ディレクトリ情報を取得します。(対象の数により時間がかかります)");
            for (int i = 0; i < dirOwnCount; i++)
            {
                string strPath = ListBoxOwnDir.Items[i].ToString();
                // ディレクトリ指定した時点のリスト
                // この下のディレクトリが検索対象になるようにする
                if (pd.Canceled == true)
                {
                    break;
                }
                try
                {
                    if (!System.IO.Directory.Exists(strPath))
                    {
                        WriteLog("ディレクトリが見つかりません: " + strPath);
                        continue;
                    }
                }
                catch
                {
                }
                // A root that fails the attribute check is logged but still scanned, so its
                // descendants can still be listed.
                if (!ListaddcheckDir(strPath, tempLv, false))
                {
                    WriteLog("Caution (System?): " + strPath);
                }


                // getdir_accesserrflag does not matter for a root, because the root was already
                // added above.
                List<String> list = GetAllDirectories(strPath);
                // list: 指定でヒットしたディレクトリリスト

                WriteLog(strPath + ": " + list.Count.ToString());
                foreach (String s in list)
                {
                    // 追加するときにもキャンセルチェック追加
                    if (pd.Canceled == true)
                    {
                        break;
                    }
                    ListaddcheckDir(s, tempLv, false);
                }
                PdMessUpdate(nowCount, allCount, false);
            }
            if (pd.Canceled == true)
            {
                WriteLog("キャンセルされました。");
            }
            else
                WriteLog("対象ディレクトリの検索が完了しました。 :(" + tempLv.Items.Count.ToString() + ")");

        }

        /// <summary> 重複チェック(相対パス) tempLv.チェックしたディレクトリ # lv.全リスト </summary>
        private void DirCheck(ListView tempLv)
        {

            // 一番上はArrayのひとつ前なし方式にしてみる
            // ディレクトリを検索して一時リスト作成

            WriteLog("◆ 重複チェックを開始します。(対象の数により時間がかかります)");
            // Keeps only the rows whose directory name equals its parent's name ("All Same") or,
            // when partial matching is on, appears inside the parent's name and is at least
            // PartialLimit characters long; all other rows are removed. Example: rows C:\W,
            // C:\W\A, C:\W\A\A and C:\W\A\A\A leave only C:\W\A\A. C:\W sits under the drive root,
            // C:\W\A differs from its parent, and C:\W\A\A\A has the kept row above it as an
            // ancestor.
            pd.Title = "連続重複ディレクトリ名チェック中・・・";
            nowCount = 0;
            allCount = tempLv.Items.Count;
            PdMessUpdate(nowCount, allCount, false);
            if (tempLv.Items.Count <= 0)
                WriteLog("Check : no item");
            for (int i = 0; i < tempLv.Items.Count; i++)
            {
                // Cleared first so that the Checked test below reflects only this pass.
                tempLv.Items[i].Checked = false;
                string strFile;
                string strDir;
                string strParentFile;
                bool skipflag = false;
                nowCount++;
                PdMessUpdate(nowCount, allCount, false);

                // The path is the row text; DirCheck works on the string alone and never touches
                // the disk.
                string FullPath = tempLv.Items[i].Text;

                /// 2018-10-31 リリース 0days (暫定対策 エラーを減らす)
                /// 2018-11-05 アクセスエラー対策版 ディレクトリ自体への処置対策
                try
                {
                    // Root Check
                    if (Path.GetPathRoot(FullPath) == FullPath)
                        skipflag = true;
                    // The same exclusions as the scan applies, repeated for paths that reach this
                    // list by other routes.
                    if (FullPath.IndexOf("System Volume Information") >= 0)
                    {
                        skipflag = true;
                    }
                    if (FullPath.IndexOf(":\\$") >= 0)
                    {
                        // ごみ箱等ルートの数字ディレクトリは除外
                        skipflag = true;
                    }
                    // Only rows that have not been excluded get their names and parent worked out.
                    if (skipflag == false)
                    {
                        // last(今回処理)対象(フルパスのファイル名)
                        strFile = Path.GetFileName(FullPath);

                        // 親ディレクトリ(今回処理)対象
                        strParentFile = System.IO.Directory.GetParent(FullPath).FullName;

                        // check(今回処理)対象
                        strDir = Path.GetFileName(strParentFile);

                        // Relative paths have no dependable parent to compare with, so they are
                        // dropped.
                        if (Path.IsPathRooted(FullPath) == false)
                        {
                            WriteLog("NoRootPath :(" + FullPath + ")");
                            skipflag = true;
                        }
                        // SubDirectory(親ディレクトリにRoot表示がある場合は"0")
                        if (Path.GetPathRoot(FullPath) == strParentFile)
                        {
                            skipflag = true;
                        }
                        // パス簡易比較(とりあえず上位ディレクトリをチェック、1つ前のパスが含まれている)
                        if (i > 0)
                        {
                            string b_FullPath = tempLv.Items[i - 1].Text; // 前のパスが含まれていたらバイパス処理
                            // This is a substring test against the previous entry, each with a
                            // separator appended. If the parent path contains the previous path,
                            // the entry is skipped, so nested chains are reported only once. For
                            // example, with C:\A\A already listed, C:\A\A\A is skipped but
                            // C:\A\AB\AB is not. Because entries are removed as they fail,
                            // "previous" means the previous entry still in the list.
                            if ((strParentFile + Path.DirectorySeparatorChar).IndexOf(b_FullPath + Path.DirectorySeparatorChar) >= 0)
                            {
                                skipflag = true;
                            }
                        }
                        if (skipflag == false)
                        {
                            // An exact, case-sensitive match: "Music\music" does not count as a
                            // repeat.
                            if (strDir == strFile)
                            {
                                tempLv.Items[i].Checked = true; // フルマッチ チェック 表示のみ
                                tempLv.Items[i].SubItems[1].Text = "All Same";

                            }
                            else if (checkBoxPartialMatch.Checked == true)
                            {
                                // PartialLimit is a decimal that the int length is compared
                                // against. Example: with a limit of 2 and parent "ABC", a child
                                // "B" (length 1) is not matched, while a child "BC" is.
                                if (strFile.Length >= Settings.Instance.PartialLimit)
                                { // 部分一致 最小指定
                                    // Contained anywhere in the parent's name, so a child "B" of
                                    // parent "ABC" matches when the limit allows it.
                                    if (strDir.IndexOf(strFile) >= 0)
                                    {
                                        tempLv.Items[i].Checked = true; // 部分一致チェック 表示のみ
                                        tempLv.Items[i].SubItems[1].Text = "◆Caution◆ Partial Match(" + Settings.Instance.PartialLimit.ToString() + ") ⇒ " + strFile;
                                    }
                                }
                            }
                        }
                    }
                    // Rows that did not match are removed here, so only flagged rows reach
                    // ListViewCopy.
                    if (tempLv.Items[i].Checked == false)
                    {
                        tempLv.Items.RemoveAt(i);
                        // After a removal the next row moves into slot i, so i is stepped back;
                        // the loop stops when the list is empty.
                        if (tempLv.Items.Count > 0)
                            i--;
                        else
                            break;
                    }
                }
                catch
                {
                }
            }
            // チェック済みのディレクトリだけ
            if (tempLv.Items.Count > 0)
            {
                // ButtonCheck_Click sets the Execute button again from the shown list after this
                // returns.
                ButtonExec.Enabled = true;
            }
            else
            {
                ButtonExec.Enabled = false;
            }
            WriteLog("連続重複ディレクトリ名の数 :(" + tempLv.Items.Count.ToString() + ")");
        }
        // +++++++++++++++++++++++ !FileCheck! ++++++++++++++++

        /// <summary>ディレクトリ名機種依存文字チェック v2</summary>
        private void CheckDirChar(ListView lv)
        {
            // Applies every replacement rule, in order, to the last segment of each listed
            // directory path. Directories whose name changes are logged as candidates with their
            // old and new paths, and after a confirmation each is renamed in place. Rows are not
            // updated afterwards, so renamed directories keep their old paths in the list.
            WriteLog("◆ [Replace Check(DirectoryName)]");
            WriteLog("[機種依存の文字・記号(音符やローマ数字他)・他言語などを置き換える場合に使います(すべての言語に対応できるわけではありません)]");
            WriteLog("サロゲートペア等(4バイト以上文字)は(変換できない文字を含む場合があるので手動でお願いします)");

            List<ReplaceSet> rlist = new List<ReplaceSet>();
            foreach (ListViewItem lvi in lv.Items)
            {
                // ディレクトリ対象・置き換え文字
                if (pd.Canceled == true)
                    break;
                string str = lvi.SubItems[0].Text;
                System.Globalization.StringInfo strInfo = new System.Globalization.StringInfo(str);
                // The text-element count is below the char count when the path holds surrogate
                // pairs or combining sequences. Example: one character outside the Basic
                // Multilingual Plane counts as 2 in Length but as 1 text element, so the whole
                // directory is skipped.
                if (strInfo.LengthInTextElements < str.Length)
                {
                    // 4ﾊﾞｲﾄ以上(Surrogate等)はスキップ
                    WriteLog("サロゲートペア等(skip)【" + str + "】(" + str.Length.ToString() + "Length/ " + strInfo.LengthInTextElements.ToString() + "Charactor)");
                    continue;
                }
                // Only the last segment changes; the parent part of the path is left as it is.
                var aName = System.IO.Path.GetFileName(str);

                //2018-1108 変数の初期化
                var after = aName;
                // Rules are applied one after another, so each sees the output of the ones before
                // it. Example: "Ａ１" becomes "A１" under the full-width letter rule and then "A1"
                // under the full-width digit rule.
                foreach (ReplaceClass r in replaceString)
                {
                    after = after.Replace(r.SourceString, r.DestString);
                }
                // A candidate only when at least one rule changed the name.
                if (after != aName)
                {
                    WriteLog("●[リスク高]機種依存文字チェック(該当ディレクトリ)：" + aName);
                    ReplaceSet rset = new ReplaceSet();
                    rset.before = str;
                    // Example: "D:\x\Ⅱ" becomes "D:\x\II".
                    rset.after = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(str), after);
                    rlist.Add(rset);
                }
            }
            if (rlist.Count > 0)
            {
                WriteLog("");
                WriteLog("【Unicodeに対応していない海外ソフトで比較的アクセスできない文字】：ギリシャ文字の18番目[\u03A2]、半角トランプ文字8種、機種依存文字[〜·]、全角エスケープ誤認[_·]など");
                WriteLog("---- 変換ディレクトリ名候補 ----");


                int i = 0;
                foreach (ReplaceSet rs in rlist)
                {
                    WriteLog("変換候補：" + (++i).ToString());
                    WriteLog("返還前『" + rs.before + "』");
                    WriteLog("＞＞後【" + rs.after + "】");
                }

                WriteLog("");
                WriteLog("【Unicodeに対応していない海外ソフトでエラーが起きやすい文字等を置き換えます】");
                WriteLog("※ディレクトリ名を変更処理が可能です。上記ディレクトリのファイルにアクセスしないでください。");
                WriteLog("※ディレクトリ名を変更したディレクトリは、今回のチェック対象から除外されます。再チェックを行ってください。");
                System.Media.SystemSounds.Asterisk.Play();
                // Nothing is renamed unless the user confirms with OK.
                if (MessageBox.Show("ディレクトリ名を変更しますか？\n(ログにリストがあります。確認前はキャンセルしてください。)\n\n" + "※ツールでは戻せません。戻す場合は手作業で修正してください。",
                "機種依存文字置換処理", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // 名称でも実処理する場合
                    foreach (ReplaceSet rs in rlist)
                    {
                        string before = rs.before;
                        string after = rs.after;
                        WriteLog("ディレクトリ名変更前[" + before + "]");
                        try
                        {
                            // Checked again just before renaming, because a directory renamed
                            // earlier can have moved this one.
                            if (Directory.Exists(before))
                            {
                                // With UICancelOption.DoNothing, cancelling in a shell dialog does
                                // not throw; the success message is logged either way.
                                FileSystem.MoveDirectory(before, after, UIOption.AllDialogs, UICancelOption.DoNothing);
                                WriteLog("ディレクトリ名変更後[" + after + "]");
                            }
                            else
                            {
                                WriteLog("ディレクトリにアクセスできません：" + before);
                            }
                        }
                        catch
                        {
                            WriteLog("ディレクトリ名変更でエラーが発生しました：" + before + "(" + before.Length.ToString() + ")");
                        }
                    }
                }
            }
        }

        /// <summary>ファイル再帰検索(強制対処)</summary>
        private List<String> GetFiles(string dirPath)
        {
            //条件に合致するディレクトリを保持するためのArrayList
            List<string> list = new List<string>();
            // Returns the files directly in dirPath, without recursing. The result is empty on
            // cancel, when the directory is missing, or when access is refused while the listing
            // starts; errors during the loop below reach the caller's catch instead.
            if (pd.Canceled == true)
                return list;

            IEnumerable<string> dirs;
            try
            {
                // (置換時に実行中)　2018-11-23 ネットワークドライブの瞬断対策
                if (System.IO.Directory.Exists(dirPath) == false)
                {
                    return list;
                }
                // The enumeration is lazy, so reading the entries happens in the loop below.
                dirs = System.IO.Directory.EnumerateFiles(dirPath, "*", System.IO.SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException)
            {
                //アクセスが拒否されたとき。
                WriteLog("ディレクトリにアクセスできません(権限がない場合など): " + dirPath);
                return list;
            }
            foreach (string p in dirs)
            {
                // 検索キャンセル
                if (pd.Canceled == true)
                {
                    break;
                }
                list.Add(p);
            }
            return list;
        }


        /// <summary>ファイル名機種依存文字チェック(ディレクトリ依存)</summary>
        private void CheckFileChar(ListView lv)
        {
            // Works like CheckDirChar, but on the files directly inside each listed directory:
            // rules are applied to each file name, changed names become candidates, and after a
            // confirmation each file is renamed.
            WriteLog("◆ [Replace Check(FileName)]");
            List<ReplaceSet> rlist = new List<ReplaceSet>();
            // Counts candidates so that messages are pumped every ten of them during long
            // listings.
            int wp = 0;
            foreach (ListViewItem lvi in lv.Items)
            {
                // ディレクトリ対象・置き換え文字
                if (pd.Canceled == true)
                    break;
                string str = lvi.SubItems[0].Text;
                System.Globalization.StringInfo strInfo = new System.Globalization.StringInfo(str);
                if (strInfo.LengthInTextElements < str.Length)
                {
                    // 4ﾊﾞｲﾄ以上(Surrogate等)はスキップ
                    WriteLog("サロゲートペア等(skip)【" + str + "】(" + str.Length.ToString() + "Length/ " + strInfo.LengthInTextElements.ToString() + "Charactor)");
                    continue;
                }
                try
                {
                    // 対象がフォルダ以外なら
                    if (System.IO.Directory.Exists(str) == false)
                    {
                        WriteLog("ディレクトリが見つかりません：" + str);
                        continue;
                    }

                    foreach (string fileStr in GetFiles(str))
                    {
                        if (pd.Canceled == true)
                            break;
                        string filename = System.IO.Path.GetFileName(fileStr);
                        string path = System.IO.Path.GetDirectoryName(fileStr);

                        // The same ordered application of the rules as in CheckDirChar.
                        foreach (ReplaceClass r in replaceString)
                        {
                            filename = filename.Replace(r.SourceString, r.DestString);
                        }
                        filename = System.IO.Path.Combine(path, filename);
                        // Comparing full paths works because the directory part is unchanged; only
                        // a change to the name can make them differ.
                        if (filename != fileStr)
                        {
                            wp++;
                            ReplaceSet rset = new ReplaceSet();
                            rset.before = fileStr;
                            rset.after = filename;
                            rlist.Add(rset);
                            if ((wp % 10) == 0)
                                System.Windows.Forms.Application.DoEvents();
                        }

                    }

                }
                catch
                {
                }
            }
            if (rlist.Count > 0)
            {
                WriteLog("");
                WriteLog("【Unicodeに対応していない海外ソフトで比較的アクセスできない文字】：ギリシャ文字の18番目[\u03A2]、半角トランプ文字8種、機種依存文字[〜·]、全角エスケープ誤認[_·]など");
                WriteLog("---- 変換ファイル名候補 ----");
                // Numbering starts at 1 with a post-increment, matching CheckDirChar's
                // pre-increment from 0.
                int i = 1;
                foreach (ReplaceSet rs in rlist)
                {
                    WriteLog("変換候補：" + (i++).ToString());
                    WriteLog("返還前『" + rs.before + "』");
                    WriteLog("＞＞後【" + rs.after + "】");
                    // Pumps messages every 20 logged candidates so the window stays responsive
                    // while a long list is written.
                    if ((i % 20) == 0)
                        System.Windows.Forms.Application.DoEvents();
                }

                WriteLog("");
                WriteLog("【Unicodeに対応していない海外ソフトでエラーが起きやすい文字等を置き換えます】");
                WriteLog("※ファイル名を変更処理が可能です。上記ファイルにアクセスしないでください。");
                System.Media.SystemSounds.Asterisk.Play();
                if (MessageBox.Show("ファイル名を変更しますか？\n(ログにリストがあります。確認前はキャンセルしてください。)\n\n" + "※ツールでは戻せません。戻す場合は手作業で修正してください。",
                "機種依存文字置換処理", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // 名称でも実処理する場合
                    i = 0;
                    foreach (ReplaceSet rs in rlist)
                    {
                        string before = rs.before;
                        string after = rs.after;
                        WriteLog("ファイル名変更処理:" + (++i).ToString());
                        WriteLog("ファイル名変更前[" + before + "]");
                        // 新しい名前へ移動
                        if (System.IO.File.Exists(before))
                        {
                            try
                            {
                                // Renames in place, since only the name part differs; a shell
                                // dialog may ask about conflicts.
                                FileSystem.MoveFile(before, after, UIOption.AllDialogs, UICancelOption.DoNothing);
                                WriteLog("ファイル名変更後[" + after + "]");
                            }
                            catch
                            {
                                WriteLog("ファイル名変更でエラーが発生しました：" + before + "(" + before.Length.ToString() + ")");
                            }
                        }
                        else
                        {
                            WriteLog("ファイルにアクセスできません：" + before);
                        }

                    }
                }
            }
        }


        /// <summary>目視後の処置用</summary>
        void CheckLv(ListView lv)
        {
            // [アクセスできないフォルダ]→[リスト中]

            // [位置]
            // 元
            // <-DirLoad(GetAllDirectories)->ListViewDupList -> DirCheck<-ListView
            // 改良
            // ListView1 --(DirLoad)--> ListView2 -(目視)->[Button1]-(チェック)-->ListView1

            // 一個目のリスト保持用
            ListView tempLv = new ListView();

            // チェック前リストにする
            lv.Items.Clear();
            // Runs one whole check. DirLoad fills a temporary list; then come the optional
            // empty-directory removal, the file deletion and the name checks; DirCheck then keeps
            // the matches, which are copied into lv. BeginUpdate is balanced by EndUpdate on each
            // exit, and the progress dialog is closed on each exit.
            System.Windows.Forms.Application.DoEvents();
            lv.BeginUpdate();

            // A new dialog for each run, because ProgressDialog.Show can be called only once.
            pd = new ProgressDialog();

            // ・ディレクトリ情報の読み込み
            //   ディレクトリを開くと一覧がVectorスタックへ(0.5Giga/10万ファイル推定)
            DirLoad(tempLv);



            // A cancel during loading ends the run with the list empty.
            if (pd.Canceled == true)
            {
                pd.Close();
                ListViewDispColumsUpdate();
                lv.EndUpdate();
                return;
            }
            // 空きディレクトリ検索へ
            if (tempLv.Items.Count == 0)
            {
                pd.Close();
                ListViewDispColumsUpdate();
                lv.EndUpdate();
                return;
            }

            // Empty directories are removed before files are deleted, so directories emptied by
            // DeleteFiles stay until the next run.
            if (checkBoxEraseDir.Checked == true)
            {
                DirEraseCheck(tempLv);
            }

            if (checkBoxDeleteFile.Checked == true)
            {
                DeleteFiles(tempLv);
            }
            // 置換語句をチェック
            if (checkBoxDirNameCheck.Checked == true)
            {
                // An empty rule list skips the name checks entirely.
                if (replaceString.Count <= 0)
                    WriteLog("※置換文字列の登録がないため、文字チェックはスキップします");
                else
                {
                    // The dialog is closed before the name checks so their message boxes are not
                    // hidden behind it; a new dialog is opened for DirCheck afterwards.
                    pd.Close();
                    WriteLog("◆ 置換用登録文字列の検索を行います");
                    if (Settings.Instance.CheckBoxFileNameChecked == true)
                    {
                        CheckFileChar(tempLv); // ファイル名は*1 NG，*2 RLO Checkが必要
                    }
                    CheckDirChar(tempLv);
                    System.Windows.Forms.Application.DoEvents();
                    pd = new ProgressDialog();
                    pd.Title = "ディレクトリを比較します";
                    pd.Minimum = 0;
                    pd.Maximum = 100;
                    pd.Value = 0;
                    nowCount = 0;
                    PdMessUpdate(nowCount, allCount, false);
                    pd.Show(this);
                }
            }

            // ・重複チェック
            // arrayList表示
            DirCheck(tempLv);

            // Appended after SetEditMode set the caption; the next SetEditMode call replaces the
            // whole text.
            listViewDisp.Columns[0].Text += " >> Checed List <<";
            if (tempLv.Items.Count > 0)
                ListViewCopy(tempLv, lv);


            // Closes whichever dialog is current; it was replaced if the name checks ran.
            pd.Close();
            ListViewDispColumsUpdate();
            lv.EndUpdate();
        }

        private void ButtonCheck_Click(object sender, EventArgs e)
        {
            // Refuses to start while a run is in progress; messages pumped during the run could
            // otherwise trigger this handler again.
            if (bExecute == true)
            {
                WriteLog("実行中です。再チェックはしばらくお待ちください。");
                return;
            }
            // The guard and the disabled buttons stay in place until CheckLv returns, so a second
            // run cannot overlap the first.
            bExecute = true;
            ButtonCheck.Enabled = false;
            ButtonExec.Enabled = false;
            SetEditMode((int)EditMode.emCheck);
            WriteLog("");
            WriteLog("--------------------");
            WriteLog("【検索開始】");
            CheckLv(listViewDisp);
            System.Media.SystemSounds.Asterisk.Play();
            WriteLog("【検索終了】");
            ButtonCheck.Enabled = true;
            // Execute is offered only when the check left rows to process.
            ButtonExec.Enabled = listViewDisp.Items.Count > 0;
            bExecute = false;
        }


        /// <summary>
        /// Column 0 gets a gradient from the mode colour to white, reversed once the run succeeds,
        /// with the caption offset 6 pixels. Column 1 is filled white so its header looks empty.
        /// Every column gets a raised 3D border.
        /// </summary>
        private void ListViewDupList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // ヘッダー部分だけ描画します (色付けなど)
            int index = e.ColumnIndex;

            switch (index)
            {
                case 0:
                    LinearGradientBrush linearGradientBrush;
                    if (editModeNow != (int)EditMode.emSuccess)
                        linearGradientBrush = new LinearGradientBrush(new Point(0, 10), new Point(e.Bounds.Width, 10), emColor[editModeNow], Color.White);
                    else
                        linearGradientBrush = new LinearGradientBrush(new Point(0, 10), new Point(e.Bounds.Width, 10), Color.White, emColor[editModeNow]);
                    e.Graphics.FillRectangle(linearGradientBrush, e.Bounds);
                    // The brush is disposed here because a new one is created for each paint.
                    linearGradientBrush.Dispose();
                    Rectangle r = e.Bounds;
                    r.X += 6;
                    r.Y += 6;
                    e.Graphics.DrawString(e.Header.Text, e.Font, SystemBrushes.WindowText, r);
                    break;
                case 1:
                    // Hide
                    e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                    break;
                default:
                    // すべてのヘッダーで DrawDefault プロパティを true に設定し
                    // デフォルト のヘッダーの外観を使用します。
                    e.DrawDefault = true;
                    break;
            }
            ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.Raised, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom);
        }

        /// <summary>
        /// Selected rows are pink, odd rows light blue and even rows the window colour. Example:
        /// row 3 has bit 0 set, so it is light blue. Column 0 draws its own check box at x=0 and
        /// moves the text 15 pixels right. The text colour follows the first character of the row's
        /// match text.
        /// </summary>
        private void ListViewDupList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Rectangle r = e.Bounds;
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(Brushes.Pink, r);
            }
            else if ((e.ItemIndex & 0x1) != 0)
            {
                e.Graphics.FillRectangle(Brushes.LightBlue, r);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, r);
            }

            r = e.Bounds;
            if (e.ColumnIndex == 0)
            {
                if (e.Item.Checked)
                {
                    ControlPaint.DrawCheckBox(e.Graphics, 0, e.Bounds.Top, 15, 15, ButtonState.Flat | ButtonState.Checked);
                }
                else
                {
                    ControlPaint.DrawCheckBox(e.Graphics, 0, e.Bounds.Top, 15, 15, ButtonState.Flat);
                }
                r.X += 15;
                r.Y += 2;
            }
            else
            {
                r.X += 2;
                r.Y += 2;
            }

            Brush brush;
            // Needs a non-empty second subitem; the rows shown come from ListViewCopy, which
            // always copies one.
            if (e.Item.SubItems[1].Text[0] == 'A')
                brush = SystemBrushes.WindowText;
            else
                brush = Brushes.DarkRed;

            e.Graphics.DrawString(e.SubItem.Text, this.Font, brush, r);

        }

        /// <summary>
        /// The column widths are recomputed only when a resize ends, not on every size step.
        /// </summary>
        private void ReduceDupDir_ResizeEnd(object sender, EventArgs e)
        {
            // カラム幅更新
            ListViewDispColumsUpdate();
        }

        /// <summary>
        /// Removes the directory and everything left in it, sending it to the recycle bin when that
        /// option is checked and deleting it permanently otherwise. Errors are swallowed, and the
        /// same log message is written in both modes.
        /// </summary>
        private void DeleteEmptyDirectory(string dir)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                if (checkBoxUseTrashBox.Checked == true)
                {
                    FileSystem.DeleteDirectory(dir, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);

                }
                else
                {
                    FileSystem.DeleteDirectory(dir, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.DeletePermanently);

                }
                WriteLog("空きディレクトリをごみ箱へ: " + dir);
            }
            catch
            {
            }
        }
        static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //ディレクトリの属性を削除
            try
            {
                if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    dirInfo.Attributes = FileAttributes.Normal;
                //ディレクトリ内のファイルの属性を削除
                foreach (FileInfo fileInfo in dirInfo.GetFiles())
                {
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) ==
                                FileAttributes.ReadOnly)
                        fileInfo.Attributes = FileAttributes.Normal;
                }
                //ディレクトリ内のディレクトリに対して、再帰的に関数を呼ぶ
                foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                {
                    RemoveReadonlyAttribute(subDirInfo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Application.Exit still raises FormClosing, so the settings and the log are saved.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>ディレクトリ以下の全てのディレクトリのファイルで指定文字列を含むもの削除</summary>
        private void DeleteFiles(ListView fileList)
        {
            // For each listed directory, checks the files directly inside it and deletes each one
            // whose upper-cased name contains any upper-cased delete word, using the recycle bin
            // when that option is checked. At most one delete is tried per file. The final count
            // is the number of files looked at.
            WriteLog("◆ 指定文字列を含むファイルの削除処理を開始します。");



            pd.Title = "指定文字列を含むファイルの削除処理(全ディレクトリ検索)";
            pd.Minimum = 0;
            pd.Maximum = 100;
            pd.Value = 0;
            nowCount = 0;
            // idx starts at the number of directories and grows by each directory's file count; it
            // serves as the progress total.
            int idx = fileList.Items.Count;
            allCount = idx;

            foreach (ListViewItem lvi in fileList.Items)
            {
                // ディレクトリ指定した時点のリスト
                // この下のディレクトリが検索対象になるようにする
                if (pd.Canceled == true)
                {
                    break;
                }
                // A forced update for each directory, so the dialog moves forward even when
                // directories hold few files.
                PdMessUpdate(nowCount++, idx, true);
                try
                {
                    // ToList takes a snapshot, so deleting files in the loop does not disturb the
                    // enumeration.
                    var files = System.IO.Directory.EnumerateFiles(lvi.Text, "*", System.IO.SearchOption.TopDirectoryOnly)
                        .ToList(); // foreach実行中にコレクションが削除された場合
                    idx += files.Count;
                    foreach (string s in files)
                    {
                        if (pd.Canceled == true)
                            break;
                        PdMessUpdate(nowCount++, idx, false);
                        // Both sides are upper-cased, so "Sample" matches a file named
                        // "my_SAMPLE.txt".
                        string upperName = Path.GetFileName(s).ToUpper();
                        foreach (string word in strDeleteList)
                        {
                            if (pd.Canceled == true)
                                break;
                            // Blank lines are dropped when the list is loaded, so no word is empty.
                            string upperWord = word.ToUpper();
                            if (upperName.IndexOf(upperWord) >= 0)
                            {
                                try
                                {
                                    if (File.Exists(s))
                                    {
                                        if (checkBoxUseTrashBox.Checked == true)
                                        {
                                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(
                                                s,
                                                Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                                                Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                                            WriteLog("SendToRecycle: " + s);
                                        }
                                        else
                                        {
                                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(
                                                s,
                                                Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                                                Microsoft.VisualBasic.FileIO.RecycleOption.DeletePermanently);
                                            WriteLog("Delete: " + s);
                                        }
                                    }
                                    // Leaves the word loop after the first match, whether or not
                                    // the file still existed.
                                    break;
                                }
                                catch
                                {
                                    WriteLog("DeleteError: " + s);
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {

                }

            }
            // Taking away the directory count leaves the number of files checked. Example: three
            // directories with 4, 0 and 2 files give idx 9, and 6 is logged.
            idx -= fileList.Items.Count;
            WriteLog("DeleteCheckFiles: " + idx.ToString("#,0") + "(Skip SystemFile/Hide)");
        }
        /// <summary>
        /// Moves a non-empty directory into its parent, or deletes it when it is empty. If the
        /// directory is gone afterwards, its row is marked "済: " and unchecked. If it still exists,
        /// the files left beneath it are listed, and those with long paths are logged. All errors
        /// are swallowed.
        /// </summary>
        private void DirectoryMove(string fullname, string dname, ListViewItem item)
        {
            try
            {
                /// 空き時はディレクトリを処分
                if (Directory.EnumerateFileSystemEntries(fullname).Any())
                {
                    // ディレクトリ内に何かある
                    Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(fullname, dname,
                    Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
                }
                else
                {

                    // 空き検出
                    DeleteEmptyDirectory(fullname);
                    // ごみ箱に送る処理
                }

                {
                    try
                    {
                        // Whether the source directory is gone is the only test of success; what
                        // happened in MoveDirectory or DeleteEmptyDirectory is not checked.
                        if (Directory.Exists(fullname) == false)
                        {
                            item.Text = "済: " + item.Text;
                            // A later Execute goes through CheckedItems only, so unchecking keeps
                            // a finished row from being processed again.
                            item.Checked = false;
                        }
                        else
                        {
                            WriteLog("最終ディレクトリの処理を行いましたが、ディレクトリ内にファイルが残っています: " + fullname);
                            try
                            {
                                DirectoryInfo di = new DirectoryInfo(fullname);
                                IEnumerable<FileInfo> fiList =
                                    di.EnumerateFiles("*", System.IO.SearchOption.AllDirectories);

                                // The explanatory header is logged once, before the first long
                                // path.
                                bool longPathLogged = false;
                                if (fiList.Count() > 0)
                                {

                                    int fc = 0;
                                    foreach (FileInfo fname in fiList)
                                    {
                                        fc++;
                                        if (fname.FullName.Length > 238 || fname.DirectoryName.Length > 236)
                                        {
                                            if (longPathLogged == false)
                                            {
                                                WriteLog("フルパス名が246文字を超えています。ネットワークドライブ等環境によってはアクセスができない場合があります。");
                                                longPathLogged = true;
                                            }
                                            WriteLog(fname.FullName);
                                        }
                                    }
                                    // A count of 0 can also mean the files below could not be
                                    // listed.
                                    WriteLog("[Check Fullpath & Attribute] PathLength/Count: " + fullname.Length.ToString() + "/ " + fc.ToString() + "[0 = 指定ディレクトリ以下の情報が取得できない場合があります]");
                                }
                            }
                            catch
                            {
                                WriteLog("ディレクトリ情報の取得に失敗しました。ディレクトリ階層やフルパス名が長い場合は、階層を下げたり名称を短くすることで対応できる場合があります。");
                            }
                        }


                    }
                    catch
                    {
                    }
                }

            }
            catch
            { }
        }
        /// <summary>
        /// With rows, the columns are sized to the header and 12 pixels are moved from column 1 to
        /// column 0. Without rows, column 0 fills the list width less 4 pixels and column 1 gets
        /// zero width. Example: a list 992 wide with no rows gives widths 988 and 0.
        /// </summary>
        private void ListViewDispColumsUpdate()
        {
            ///////// リスト内に表示

            if (listViewDisp.Items.Count > 0)
            {
                listViewDisp.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                listViewDisp.Columns[0].Width += 12;
                listViewDisp.Columns[1].Width -= 12;
            }
            else
            {
                listViewDisp.Columns[0].Width = listViewDisp.Width - 4;
                listViewDisp.Columns[1].Width = 0;
            }

        }

        /// <summary>
        /// Goes through the checked rows, and for each directory that still exists and still meets
        /// the name rule, calls DirectoryMove toward its parent. The rule is tested again because
        /// the files or the partial-match option can have changed since Check. Rows whose directory
        /// has vanished are logged and skipped.
        /// </summary>
        private void ButtonExec_Click(object sender, EventArgs e)
        {
            if (bExecute == true)
            {
                WriteLog("実行中です。再チェックはしばらくお待ちください。");
                return;
            }
            bExecute = true;
            ButtonCheck.Enabled = false;
            ButtonExec.Enabled = false;
            WriteLog("--------------------");
            WriteLog("【処理開始】");
            int n = 0;
            pd = new ProgressDialog();
            pd.Title = "上位ディレクトリと結合処理をしています。";
            pd.Minimum = 0;
            pd.Maximum = 100;
            pd.Value = 0;
            pd.Show(this);
            // Reset so the first unforced progress update waits a full second after the dialog
            // appears.
            lastMessageUpdate = DateTime.Now;

            // The total is fixed at the start; rows that DirectoryMove unchecks during the loop do
            // not change it.
            allCount = listViewDisp.CheckedItems.Count;

            SetEditMode((int)EditMode.emExecute);
            if (allCount > 0)
            {
                WriteLog("ディレクトリを詰める処理を行っています :(" + allCount.ToString() + ")");
            }
            else
                WriteLog("Exec : no item");
            foreach (ListViewItem lvili in listViewDisp.CheckedItems)
            {
                // 処理中のアニメーション表示
                PdMessUpdate(++n, allCount, false);

                if (pd.Canceled == true)
                {
                    break;
                }

                string Dir;
                string strParentDir;
                string strDir;
                {
                    string FullPath = lvili.Text;
                    try
                    {
                        // 対象ディレクトリ名
                        Dir = Path.GetFileName(FullPath);

                        // ディレクトリ結合後
                        strParentDir = System.IO.Directory.GetParent(FullPath).FullName;
                        strDir = Path.GetFileName(strParentDir);

                        if (Directory.Exists(FullPath) == false)
                        {

                            // 親ディレクトリを移動/処理された
                            // Dir内容削除済みの場合
                            WriteLog("すでに親ディレクトリが処理されているか、ディレクトリが見つかりません。 : " + FullPath);
                            // Happens when an earlier move took this directory along with an
                            // ancestor.
                            continue;
                        }

                        if (strDir == Dir)
                        {
                            DirectoryMove(FullPath, strParentDir, lvili);
                        }
                        else if (checkBoxPartialMatch.Checked == true)
                        {
                            // The same partial rule as DirCheck: the name is at least PartialLimit
                            // characters long and appears inside the parent's name.
                            if (Dir.Length >= Settings.Instance.PartialLimit && strDir.IndexOf(Dir) >= 0)
                            {
                                DirectoryMove(FullPath, strParentDir, lvili);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            if (pd.Canceled == true)
            {
                WriteLog("キャンセルされました。");
                ListViewDispColumsUpdate();
            }
            else
            {
                // The success mode reverses the header gradient and shows the success caption.
                SetEditMode((int)EditMode.emSuccess);
                WriteLog("[変換終了]処理実行数: (" + allCount.ToString() + ")");
            }
            pd.Close();
            System.Media.SystemSounds.Asterisk.Play();
            ButtonCheck.Enabled = true;
            // Only a cancelled run leaves rows to go on with.
            ButtonExec.Enabled = pd.Canceled;
            bExecute = false;
            WriteLog("【処理終了】");
        }

        /// <summary>
        /// The log file sits in the startup directory and is named after the product with a .log
        /// extension.
        /// </summary>
        private static string GetSaveLogPath()
        {
            string ExeName = Application.ProductName;
            return Path.Combine(Application.StartupPath, ExeName + ".log");
        }

        /// <summary>
        /// Copies the window position and the option check boxes into Settings and saves them. If
        /// log saving is on, it also rewrites the whole log box to the log file as UTF-8.
        /// </summary>
        private void ReduceDupDir_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Instance.LastDirectory = lastSelectDir;
            // When the window is maximised or minimised, RestoreBounds holds the normal-state
            // rectangle, so the next start opens at a usable size.
            if (this.WindowState == FormWindowState.Normal)
            {

                /// 通常
                Settings.Instance.PosX = this.Bounds.X;
                Settings.Instance.PosY = this.Bounds.Y;
                Settings.Instance.Width = this.Bounds.Width;
                Settings.Instance.Height = this.Bounds.Height;
            }
            else
            {
                /// 最大化 & 最小化
                Settings.Instance.PosX = RestoreBounds.X;
                Settings.Instance.PosY = RestoreBounds.Y;
                Settings.Instance.Width = RestoreBounds.Width;
                Settings.Instance.Height = RestoreBounds.Height;
            }
            Settings.Instance.DeleteFiles = checkBoxDeleteFile.Checked;
            Settings.Instance.EreaseDirectory = checkBoxEraseDir.Checked;
            Settings.Instance.UseTrashBox = checkBoxUseTrashBox.Checked;
            Settings.Instance.PartialMatch = checkBoxPartialMatch.Checked;
            Settings.Instance.CheckMachineDependentCharacter = checkBoxDirNameCheck.Checked;

            if (Settings.SaveToXmlFile() == false)
            {
                WriteLog("設定ファイルの保存に失敗しました。");
            }
            else
            {
                WriteLog("設定ファイルを保存しました。");

            }
            if (Settings.Instance.CheckBoxSaveLog == true)
            {
                // Logged before the file is written, so the saved log ends with it.
                WriteLog("[fin]");
                try
                {
                    string fname = GetSaveLogPath();
                    if (File.Exists(fname))
                    {
                        // The log is replaced, not appended: each session writes only its own
                        // messages.
                        File.Delete(fname);
                    }
                    System.Windows.Forms.Application.DoEvents();
                    using (StreamWriter outputFile = new StreamWriter(fname, false, Encoding.GetEncoding("utf-8")))
                    {
                        foreach (var line in ListBoxLog.Items)
                        {
                            outputFile.WriteLine(line);
                        }
                    }
                }
                catch
                {
                }
            }

            listViewDisp.Dispose();
            return;
        }
        /// <summary>
        /// Path of the delete-word file in the startup directory.
        /// </summary>
        string GetListPath_UTF8()
        {
            // パスの取得
            string filename = Path.Combine(Application.StartupPath, "ReduceDeleteList.txt");
            return filename;
        }

        /// <summary>
        /// Clears strDeleteList first so a reload replaces the words. A missing or unreadable file
        /// is caught and leaves the list empty, so DeleteFiles then deletes nothing.
        /// </summary>
        private void LoadDeleteFiles()
        {
            try
            {
                string filename;
                filename = GetListPath_UTF8();
                WriteLog("LoadDeleteFileList(UTF-8): " + filename);
                strDeleteList.Clear();
                try
                {
                    // The reader is built without an encoding, so the file is read as UTF-8 with
                    // BOM detection. Each line that is not empty is one word, matched
                    // case-insensitively by DeleteFiles.
                    using (StreamReader sr = new StreamReader(filename))
                    {
                        string readWord;
                        while (!(sr.Peek() < 0))
                        {
                            readWord = sr.ReadLine();
                            // Blank lines are logged too, although they are not added.
                            WriteLog("DeleteList: " + readWord);
                            // An empty word would be found in every file name.
                            if (readWord.Length > 0)
                                strDeleteList.Add(readWord);
                        }
                        sr.Close();
                    }
                }
                catch
                {

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the settings before anything reads Settings.Instance, then the delete words and
        /// the rules, then applies the settings to the window and the check boxes. Setting the
        /// partial-match box to true here fires its CheckedChanged handler, which logs the caution.
        /// </summary>
        private void ReduceDupDir_Load(object sender, EventArgs e)
        {
            System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.Text = "Reduce the duplication directory ver." + ver.FileVersion;
            if (Settings.LoadFromXmlFile() == true)
            {
                WriteLog("設定ファイルの読み込みました。");
            }
            else
            {
                WriteLog("設定ファイルの読み込みに失敗または設定が見つかりません。");
            }
            LoadDeleteFiles();
            ReadReplaceString();
            lastSelectDir = Settings.Instance.LastDirectory;
            // With no settings file, the constructor defaults apply: position 8,8 and size
            // 1024×640.
            this.Bounds = new Rectangle(Settings.Instance.PosX, Settings.Instance.PosY, Settings.Instance.Width, Settings.Instance.Height);
            checkBoxDeleteFile.Checked = Settings.Instance.DeleteFiles;
            checkBoxEraseDir.Checked = Settings.Instance.EreaseDirectory;
            checkBoxUseTrashBox.Checked = Settings.Instance.UseTrashBox;
            checkBoxPartialMatch.Checked = Settings.Instance.PartialMatch;
            checkBoxDirNameCheck.Checked = Settings.Instance.CheckMachineDependentCharacter;
            // Example: a window 1024 wide gives column 0 a width of 988.
            ListViewDupList.Columns[0].Width = this.Width - 4 - 32;
            listViewDisp.Columns[0].Width = this.Width - 4 - 32;
            // Starts the five-second throttle used by GetAllDirectoryDisp.
            lastProgressDispTime = DateTime.Now;
            if (Settings.Instance.CheckBoxLanguageChecked == true)
            {
                LanguageChange();
            }
        }

        private void ReduceDupDir_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Holds the persisted options. XmlSerializer writes the public read/write properties; the
        /// static Instance is marked XmlIgnore and is not written. Each property only reads or
        /// writes its backing field.
        /// </summary>
        [Serializable]
        public class Settings
        {
            int _PosX;
            int _PosY;
            int _Width;
            int _Height;
            string _LastDirectory;
            bool _DeleteFiles;
            bool _EreaseDirectory;
            bool _UseTrashBox;
            bool _PartialMatch;
            decimal _PartialLimit;
            bool _CheckMachineDependentCharacter;
            private bool _CheckBoxSpaceChangeChecked;
            private bool _CheckBoxPairCheckChecked;
            private bool _CheckBoxLanguageChecked;
            bool _CheckBoxFileNameChecked;
            private bool _CheckBoxIrregularDate;

            [NonSerialized]
            static private Settings _instance = null;
            [XmlIgnore]
            static public Settings Instance
            {
                // Created on first use with the constructor's defaults; LoadFromXmlFile replaces
                // the object, so callers must read Instance again each time rather than keep a
                // reference.
                get
                {
                    if (_instance == null)
                    {
                        _instance = new Settings();
                    }
                    return _instance;
                }
                set
                {
                    _instance = value;
                }
            }
            public int PosX
            {
                get
                {
                    return _PosX;
                }
                set
                {
                    _PosX = value;
                }
            }
            public int PosY
            {
                get
                {
                    return _PosY;
                }
                set
                {
                    _PosY = value;
                }
            }
            public int Width
            {
                get
                {
                    return _Width;
                }
                set
                {
                    _Width = value;
                }
            }
            public int Height
            {
                get
                {
                    return _Height;
                }
                set
                {
                    _Height = value;
                }
            }
            public string LastDirectory
            {
                get
                {
                    return _LastDirectory;
                }
                set
                {
                    _LastDirectory = value;
                }
            }
            public bool DeleteFiles
            {
                get
                {
                    return _DeleteFiles;
                }
                set
                {
                    _DeleteFiles = value;
                }
            }
            public bool EreaseDirectory
            {
                get
                {
                    return _EreaseDirectory;
                }
                set
                {
                    _EreaseDirectory = value;
                }
            }
            public bool UseTrashBox
            {
                get
                {
                    return _UseTrashBox;
                }
                set
                {
                    _UseTrashBox = value;
                }
            }
            public bool PartialMatch
            {
                get
                {
                    return _PartialMatch;
                }
                set
                {
                    _PartialMatch = value;
                }
            }
            /// <summary>
            /// A decimal so it can take a NumericUpDown value directly; DirCheck and Execute
            /// compare it with int name lengths.
            /// </summary>
            public decimal PartialLimit
            {
                get
                {
                    return _PartialLimit;
                }
                set
                {
                    _PartialLimit = value;
                }
            }
            public bool CheckMachineDependentCharacter
            {
                get
                {
                    return _CheckMachineDependentCharacter;
                }
                set
                {
                    _CheckMachineDependentCharacter = value;
                }
            }

            public bool CheckBoxSpaceChangeChecked
            {
                get
                {
                    return _CheckBoxSpaceChangeChecked;
                }
                set
                {
                    _CheckBoxSpaceChangeChecked = value;
                }
            }
            public bool CheckBoxPairCheckChecked
            {
                get
                {
                    return _CheckBoxPairCheckChecked;
                }
                set
                {
                    _CheckBoxPairCheckChecked = value;
                }
            }
            public bool CheckBoxLanguageChecked
            {
                get
                {
                    return _CheckBoxLanguageChecked;
                }
                set
                {
                    _CheckBoxLanguageChecked = value;
                }
            }
            public bool CheckBoxFileNameChecked
            {
                get
                {
                    return _CheckBoxFileNameChecked;
                }
                set
                {
                    _CheckBoxFileNameChecked = value;
                }
            }
            public bool CheckBoxIrregularDate
            {
                get
                {
                    return _CheckBoxIrregularDate;
                }
                set
                {
                    _CheckBoxIrregularDate = value;
                }
            }

            bool _CheckBoxSaveLog;
            public bool CheckBoxSaveLog
            {
                get
                {
                    return _CheckBoxSaveLog;
                }
                set
                {
                    _CheckBoxSaveLog = value;
                }
            }

            /// <summary>
            /// XmlSerializer calls this constructor and then sets only the elements present in the
            /// file, so options missing from an older file keep these defaults.
            /// </summary>
            public Settings() // constructor set default value
            {

                /// ウィンドウ位置/サイズ初期値
                _PosX = 8;
                _PosY = 8;
                _Width = 1024;
                _Height = 640;

                _LastDirectory = "";
                _DeleteFiles = false;
                _EreaseDirectory = false;
                _UseTrashBox = true;

                _PartialMatch = false;
                _PartialLimit = 1;

                _CheckBoxSpaceChangeChecked = true;
                _CheckBoxPairCheckChecked = true;
                _CheckBoxLanguageChecked = false;

                _CheckBoxFileNameChecked = false;

                _CheckBoxIrregularDate = false;

                _CheckBoxSaveLog = false;

            }

            /// <summary>
            /// Replaces Instance with the object read from the settings file. It returns false when
            /// the file is missing, cannot be deserialised or cannot be read, and Instance then
            /// keeps its previous or default values.
            /// </summary>
            static public bool LoadFromXmlFile()
            {
                string path = GetSettingPath();
                try
                {
                    if (!File.Exists(path))
                    {
                        return false;
                    }

                    // UTF-8 without a BOM, matching the writer in SaveToXmlFile.
                    using (StreamReader sr = new StreamReader(path, new UTF8Encoding(false)))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ReduceDupDir.FormReduceDupDir.Settings));
                        try
                        {
                            _instance = (Settings)serializer.Deserialize(sr);
                            return true;
                        }
                        catch (InvalidOperationException)
                        {
                            return false;
                        }

                    }
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Serialises Instance to the settings file. It refuses when the directory path is
            /// shorter than four characters, for example "C:\" at a drive root, and asks before
            /// creating a missing directory. It returns true only after the serialise call
            /// completes.
            /// </summary>
            static public bool SaveToXmlFile()
            {
                string path = GetSettingPath();
                string path2 = System.IO.Path.GetDirectoryName(path);
                if (path2.Length < 4)
                {
                    return false; // パスが短すぎる
                }

                try
                {
                    // ディレクトリがなければ作る
                    if (!System.IO.Directory.Exists(path2))
                    {
                        if (MessageBox.Show("ディレクトリを作成しますか？\n" + path2.ToString(), "質問(Optionで保存先を変更できます)", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        {
                            return false;
                        }
                        System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path2);
                        di.Create();
                    }
                    // ファイルがあるとき消しておく
                    if (File.Exists(path))
                    {
                        // The old file is deleted first because File.OpenWrite does not truncate;
                        // a shorter document would otherwise leave old bytes after its end.
                        File.Delete(path);
                    }

                    using (Stream strm = File.OpenWrite(path))
                    {
                        using (StreamWriter sw = new StreamWriter(strm, new UTF8Encoding(false)))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(ReduceDupDir.FormReduceDupDir.Settings));
                            serializer.Serialize(sw, Instance);
                            return true;
                        }
                    }
                }

                catch (UnauthorizedAccessException) // エラー時
                {
                }
                return false;
            }
            /// <summary>
            /// Returns the .ini path beside the executable, first renaming an older .config file to
            /// that name if one exists. If both files exist the rename fails silently, and the .ini
            /// file is used.
            /// </summary>
            static string GetSettingPath()
            {
                string ExeName = Application.ProductName;
                string BasePath = Application.StartupPath;
                string oldpath = Path.Combine(BasePath, ExeName + ".config");
                string filename = Path.Combine(BasePath, ExeName + ".ini");
                try
                {
                    if (File.Exists(oldpath))
                    {
                        File.Move(oldpath, filename);
                    }
                }
                catch
                {
                }
                return filename;
            }
        }

        /// <summary>
        /// Shows the delete-word editor modally and passes the language flag in and out. It then
        /// reloads the word list so the edits apply to the next check.
        /// </summary>
        private void ButtonList_Click(object sender, EventArgs e)
        {
            var form = new FormDeleteList();
            FormDeleteList.Instance = form;
            FormDeleteList.Instance.CheckBoxLanguageChecked = Settings.Instance.CheckBoxLanguageChecked;
            form.ShowDialog(this);
            System.Windows.Forms.Application.DoEvents();

            // DeleteListオプション、言語(LanguageChecked)フラグを更新する
            Settings.Instance.CheckBoxLanguageChecked = FormDeleteList.Instance.CheckBoxLanguageChecked;

            LoadDeleteFiles();
        }

        /// <summary>
        /// Also fires when Load restores the option, so the caution is logged at startup when
        /// partial matching is on.
        /// </summary>
        private void CheckBoxPartialMatch_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxPartialMatch.Checked == true)
                WriteLog("【Caution】 部分一致(Partial Match ON)検索を許可しました。[\\ABC\\B\\]もディレクトリ一致と見なして検出します。[\\ABC\\B\\*]->[\\ABC\\*]");
        }

        /// <summary>
        /// Repaints both lists when the pointer enters, so the owner-drawn backgrounds are redrawn.
        /// </summary>
        private void ListViewDupList_MouseEnter(object sender, EventArgs e)
        {
            ListViewDupList.Invalidate();
            listViewDisp.Invalidate();
        }

        // +++++++++++++++++++++++ !FileCheck! ++++++++++++++++
        private void OptionInit()
        {
            // Fills FormOption with the current options, the default table and the active rules,
            // and shows it modally. Afterwards it rebuilds replaceString from the editor's list
            // and saves it, but only when the dialog reports a change to the rules. Every option
            // is then copied back into the check boxes and Settings.
            var form = new FormOption();
            FormOption.Instance = form;
            FormOption.Instance.CheckBoxDirNameChecked = checkBoxDirNameCheck.Checked;
            FormOption.Instance.CheckBoxPartialMatchChecked = checkBoxPartialMatch.Checked;
            FormOption.Instance.CheckBoxUseTrashBoxChecked = checkBoxUseTrashBox.Checked;
            FormOption.Instance.CheckBoxEraseDirChecked = checkBoxEraseDir.Checked;
            FormOption.Instance.CheckBoxDeleteFileChecked = checkBoxDeleteFile.Checked;
            FormOption.Instance.CheckBoxSpaceChangeChecked = Settings.Instance.CheckBoxSpaceChangeChecked;
            FormOption.Instance.CheckBoxPairChecked = Settings.Instance.CheckBoxPairCheckChecked;
            FormOption.Instance.CheckBoxLanguageChecked = Settings.Instance.CheckBoxLanguageChecked;
            FormOption.Instance.CheckBoxFileNameChecked = Settings.Instance.CheckBoxFileNameChecked;
            FormOption.Instance.CheckBoxIrregularDateChecked = Settings.Instance.CheckBoxIrregularDate;
            FormOption.Instance.NumericUpDownLimitValue = Settings.Instance.PartialLimit;
            FormOption.Instance.CheckBoxSaveLogChecked = Settings.Instance.CheckBoxSaveLog;
            // Both lists are refilled from the table on every opening.
            FormOption.Instance.DefLv.Items.Clear();
            for (int i = 0; i < defConvertCharTable.GetLength(0); i++)
            {
                var defItem = FormOption.Instance.DefLv.Items.Add(defConvertCharTable[i, 0]);
                defItem.SubItems.Add(defConvertCharTable[i, 1]);
                defItem.SubItems.Add(defConvertCharTable[i, 2]);
            }
            foreach (ReplaceClass r in replaceString)
            {
                var textItem = FormOption.Instance.LvText.Items.Add(r.SourceString);
                textItem.SubItems.Add(r.DestString);
                textItem.SubItems.Add(r.InfoMessage);
            }
            FormOption.Instance.LvText.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            form.ShowDialog(this);

            if (FormOption.Instance.RepTextChange == true)
            {
                // Cleared even when the editor list is empty; with no rules, CheckLv skips the
                // name checks.
                replaceString.Clear();
                if (FormOption.Instance.LvText.Items.Count > 0)
                {
                    replaceString.Clear();
                    foreach (ListViewItem lvi in FormOption.Instance.LvText.Items)
                    {
                        ReplaceClass rs = new ReplaceClass();
                        // Each editor row must have three subitems: source, replacement and info
                        // text.
                        rs.SourceString = lvi.SubItems[0].Text;
                        rs.DestString = lvi.SubItems[1].Text;
                        rs.InfoMessage = lvi.SubItems[2].Text;
                        replaceString.Add(rs);
                    }
                }
                // The only save of the rules, so edits reach the file only through this dialog.
                SaveReplaceString();
            }
            Settings.Instance.CheckBoxSaveLog = FormOption.Instance.CheckBoxSaveLogChecked;

            checkBoxDirNameCheck.Checked = FormOption.Instance.CheckBoxDirNameChecked;
            checkBoxPartialMatch.Checked = FormOption.Instance.CheckBoxPartialMatchChecked;
            Settings.Instance.PartialLimit = FormOption.Instance.NumericUpDownLimitValue;
            checkBoxUseTrashBox.Checked = FormOption.Instance.CheckBoxUseTrashBoxChecked;
            checkBoxEraseDir.Checked = FormOption.Instance.CheckBoxEraseDirChecked;
            checkBoxDeleteFile.Checked = FormOption.Instance.CheckBoxDeleteFileChecked;
            Settings.Instance.CheckBoxSpaceChangeChecked = FormOption.Instance.CheckBoxSpaceChangeChecked;
            Settings.Instance.CheckBoxPairCheckChecked = FormOption.Instance.CheckBoxPairChecked;
            Settings.Instance.CheckBoxFileNameChecked = FormOption.Instance.CheckBoxFileNameChecked;
            Settings.Instance.CheckBoxIrregularDate = FormOption.Instance.CheckBoxIrregularDateChecked;

            Settings.Instance.CheckBoxLanguageChecked = FormOption.Instance.CheckBoxLanguageChecked;
            if (Settings.Instance.CheckBoxLanguageChecked == true)
            {
                LanguageChange();
            }
        }

        private void ButtonOption_Click(object sender, EventArgs e)
        {
            // The options dialog is refused while a run is in progress, since it changes settings
            // the run reads.
            if (bExecute == true)
            {
                WriteLog("ほかの処理を実行中です。");
                return;
            }
            OptionInit();
        }

        // 選択言語の切替だけを行うので復元できない(各言語のファイルをすべて読み込めば可能)
        private void LanguageChange()
        {
            // Sets the Japanese captions and tooltips; it is called from Load and after the
            // options dialog whenever the language flag is set.
            labelSelDir.Text = "ディレクトリ リスト";
            ButtonAdd.Text = "<<  追加    ";
            ButtonDelete.Text = ">>  削除   ";
            ButtonCheck.Text = "検出";
            ButtonExec.Text = "処置";
            ButtonClose.Text = "終了";
            GroupBoxOption.Text = "クイックオプション";

            checkBoxDirNameCheck.Text = "文字検査";
            toolTip1.SetToolTip(checkBoxDirNameCheck, "[TEST:機種依存DirName]Check Machine dependent character(個人的なやつなのでオフでお願いします)");
            checkBoxPartialMatch.Text = "*部分一致検出";
            toolTip1.SetToolTip(checkBoxPartialMatch, "部分一致検索も行います(通常はチェックを外して)");
            checkBoxDeleteFile.Text = "指定ファイル削除";
            ButtonList.Text = "削除文字列";
            toolTip1.SetToolTip(ButtonList, "自動削除:1行に1単語記入してください。ファイルに文字が含まれるときごみ箱に移動します。");
            checkBoxUseTrashBox.Text = "ごみ箱を使う";
            checkBoxEraseDir.Text = "空ディレクトリ削除";
            ButtonOption.Text = "オプション(未実装)";
            labelDupeDir.Text = "検出重複 リスト";
        }

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The button, check box and form events are wired here, and so are the
        /// designer list's draw handlers, although the constructor hides that list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReduceDupDir));
            this.labelSelDir = new System.Windows.Forms.Label();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.ButtonCheck = new System.Windows.Forms.Button();
            this.ButtonExec = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.GroupBoxOption = new System.Windows.Forms.GroupBox();
            this.checkBoxDirNameCheck = new System.Windows.Forms.CheckBox();
            this.checkBoxPartialMatch = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteFile = new System.Windows.Forms.CheckBox();
            this.ButtonList = new System.Windows.Forms.Button();
            this.checkBoxUseTrashBox = new System.Windows.Forms.CheckBox();
            this.checkBoxEraseDir = new System.Windows.Forms.CheckBox();
            this.ButtonOption = new System.Windows.Forms.Button();
            this.ListBoxLog = new System.Windows.Forms.ListBox();
            this.labelDupeDir = new System.Windows.Forms.Label();
            this.ListViewDupList = new System.Windows.Forms.ListView();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ListBoxOwnDir = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GroupBoxOption.SuspendLayout();
            this.SuspendLayout();
            //
            // labelSelDir
            //
            this.labelSelDir.BackColor = System.Drawing.Color.Gray;
            this.labelSelDir.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSelDir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelSelDir.Location = new System.Drawing.Point(8, 8);
            this.labelSelDir.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.labelSelDir.Name = "labelSelDir";
            this.labelSelDir.Padding = new System.Windows.Forms.Padding(4, 6, 0, 0);
            this.labelSelDir.Size = new System.Drawing.Size(424, 24);
            this.labelSelDir.TabIndex = 0;
            this.labelSelDir.Text = "Directory List";
            //
            // ButtonAdd
            //
            this.ButtonAdd.Location = new System.Drawing.Point(440, 8);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(75, 23);
            this.ButtonAdd.TabIndex = 2;
            this.ButtonAdd.Text = "<<  Add    ";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            //
            // ButtonDelete
            //
            this.ButtonDelete.Enabled = false;
            this.ButtonDelete.Location = new System.Drawing.Point(440, 40);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(75, 23);
            this.ButtonDelete.TabIndex = 3;
            this.ButtonDelete.Text = ">>  Delete";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            //
            // ButtonCheck
            //
            this.ButtonCheck.Enabled = false;
            this.ButtonCheck.Location = new System.Drawing.Point(440, 80);
            this.ButtonCheck.Name = "ButtonCheck";
            this.ButtonCheck.Size = new System.Drawing.Size(75, 23);
            this.ButtonCheck.TabIndex = 4;
            this.ButtonCheck.Text = "Check";
            this.ButtonCheck.UseVisualStyleBackColor = true;
            this.ButtonCheck.Click += new System.EventHandler(this.ButtonCheck_Click);
            //
            // ButtonExec
            //
            this.ButtonExec.Enabled = false;
            this.ButtonExec.Location = new System.Drawing.Point(440, 104);
            this.ButtonExec.Name = "ButtonExec";
            this.ButtonExec.Size = new System.Drawing.Size(75, 23);
            this.ButtonExec.TabIndex = 5;
            this.ButtonExec.Text = "Excecute";
            this.ButtonExec.UseVisualStyleBackColor = true;
            this.ButtonExec.Click += new System.EventHandler(this.ButtonExec_Click);
            //
            // ButtonClose
            //
            this.ButtonClose.Location = new System.Drawing.Point(439, 164);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(75, 23);
            this.ButtonClose.TabIndex = 6;
            this.ButtonClose.Text = "Close";
            this.ButtonClose.UseVisualStyleBackColor = true;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            //
            // GroupBoxOption
            //
            this.GroupBoxOption.Controls.Add(this.checkBoxDirNameCheck);
            this.GroupBoxOption.Controls.Add(this.checkBoxPartialMatch);
            this.GroupBoxOption.Controls.Add(this.checkBoxDeleteFile);
            this.GroupBoxOption.Controls.Add(this.ButtonList);
            this.GroupBoxOption.Controls.Add(this.checkBoxUseTrashBox);
            this.GroupBoxOption.Controls.Add(this.checkBoxEraseDir);
            this.GroupBoxOption.Location = new System.Drawing.Point(520, 40);
            this.GroupBoxOption.Name = "GroupBoxOption";
            this.GroupBoxOption.Size = new System.Drawing.Size(119, 156);
            this.GroupBoxOption.TabIndex = 7;
            this.GroupBoxOption.TabStop = false;
            this.GroupBoxOption.Text = "QuickOption";
            //
            // checkBoxDirNameCheck
            //
            this.checkBoxDirNameCheck.AutoSize = true;
            this.checkBoxDirNameCheck.ForeColor = System.Drawing.Color.DarkRed;
            this.checkBoxDirNameCheck.Location = new System.Drawing.Point(6, 18);
            this.checkBoxDirNameCheck.Name = "checkBoxDirNameCheck";
            this.checkBoxDirNameCheck.Size = new System.Drawing.Size(110, 16);
            this.checkBoxDirNameCheck.TabIndex = 12;
            this.checkBoxDirNameCheck.Text = "Check Character";
            this.toolTip1.SetToolTip(this.checkBoxDirNameCheck, "[TEST:機種依存DirName]Check Machine dependent character(個人的なやつなのでオフでお願いします)");
            this.checkBoxDirNameCheck.UseVisualStyleBackColor = true;
            //
            // checkBoxPartialMatch
            //
            this.checkBoxPartialMatch.AutoSize = true;
            this.checkBoxPartialMatch.ForeColor = System.Drawing.Color.DarkRed;
            this.checkBoxPartialMatch.Location = new System.Drawing.Point(6, 40);
            this.checkBoxPartialMatch.Name = "checkBoxPartialMatch";
            this.checkBoxPartialMatch.Size = new System.Drawing.Size(113, 16);
            this.checkBoxPartialMatch.TabIndex = 7;
            this.checkBoxPartialMatch.Text = "*PartialMatch Dir";
            this.toolTip1.SetToolTip(this.checkBoxPartialMatch, "部分一致検索も行います(通常はチェックを外して)");
            this.checkBoxPartialMatch.UseVisualStyleBackColor = true;
            this.checkBoxPartialMatch.CheckedChanged += new System.EventHandler(this.CheckBoxPartialMatch_CheckedChanged);
            //
            // checkBoxDeleteFile
            //
            this.checkBoxDeleteFile.AutoSize = true;
            this.checkBoxDeleteFile.Location = new System.Drawing.Point(6, 106);
            this.checkBoxDeleteFile.Name = "checkBoxDeleteFile";
            this.checkBoxDeleteFile.Size = new System.Drawing.Size(80, 16);
            this.checkBoxDeleteFile.TabIndex = 6;
            this.checkBoxDeleteFile.Text = "Delete File";
            this.checkBoxDeleteFile.UseVisualStyleBackColor = true;
            //
            // ButtonList
            //
            this.ButtonList.Location = new System.Drawing.Point(6, 125);
            this.ButtonList.Name = "ButtonList";
            this.ButtonList.Size = new System.Drawing.Size(110, 23);
            this.ButtonList.TabIndex = 5;
            this.ButtonList.Text = "Delete Word";
            this.toolTip1.SetToolTip(this.ButtonList, "自動削除:1行に1単語記入してください。ファイルに文字が含まれるときごみ箱に移動します。");
            this.ButtonList.UseVisualStyleBackColor = true;
            this.ButtonList.Click += new System.EventHandler(this.ButtonList_Click);
            //
            // checkBoxUseTrashBox
            //
            this.checkBoxUseTrashBox.AutoSize = true;
            this.checkBoxUseTrashBox.Checked = true;
            this.checkBoxUseTrashBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseTrashBox.Location = new System.Drawing.Point(6, 62);
            this.checkBoxUseTrashBox.Name = "checkBoxUseTrashBox";
            this.checkBoxUseTrashBox.Size = new System.Drawing.Size(97, 16);
            this.checkBoxUseTrashBox.TabIndex = 3;
            this.checkBoxUseTrashBox.Text = "Use TrashBox";
            this.checkBoxUseTrashBox.UseVisualStyleBackColor = true;
            //
            // checkBoxEraseDir
            //
            this.checkBoxEraseDir.AutoSize = true;
            this.checkBoxEraseDir.Location = new System.Drawing.Point(6, 84);
            this.checkBoxEraseDir.Name = "checkBoxEraseDir";
            this.checkBoxEraseDir.Size = new System.Drawing.Size(105, 16);
            this.checkBoxEraseDir.TabIndex = 1;
            this.checkBoxEraseDir.Text = "Erase NoFileDir";
            this.toolTip1.SetToolTip(this.checkBoxEraseDir, "親ディレクトリも検索・削除対象です");
            this.checkBoxEraseDir.UseVisualStyleBackColor = true;
            //
            // ButtonOption
            //
            this.ButtonOption.Location = new System.Drawing.Point(526, 7);
            this.ButtonOption.Name = "ButtonOption";
            this.ButtonOption.Size = new System.Drawing.Size(110, 23);
            this.ButtonOption.TabIndex = 13;
            this.ButtonOption.Text = "Option(未実装)";
            this.ButtonOption.UseVisualStyleBackColor = true;
            this.ButtonOption.Click += new System.EventHandler(this.ButtonOption_Click);
            //
            // ListBoxLog
            //
            this.ListBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListBoxLog.FormattingEnabled = true;
            this.ListBoxLog.HorizontalScrollbar = true;
            this.ListBoxLog.ItemHeight = 12;
            this.ListBoxLog.Items.AddRange(new object[] {
            "[ Start Log ]"});
            this.ListBoxLog.Location = new System.Drawing.Point(645, 8);
            this.ListBoxLog.Name = "ListBoxLog";
            this.ListBoxLog.Size = new System.Drawing.Size(355, 184);
            this.ListBoxLog.TabIndex = 8;
            this.ListBoxLog.TabStop = false;
            //
            // labelDupeDir
            //
            this.labelDupeDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDupeDir.BackColor = System.Drawing.Color.Gray;
            this.labelDupeDir.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelDupeDir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelDupeDir.Location = new System.Drawing.Point(8, 203);
            this.labelDupeDir.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.labelDupeDir.Name = "labelDupeDir";
            this.labelDupeDir.Padding = new System.Windows.Forms.Padding(4, 6, 0, 0);
            this.labelDupeDir.Size = new System.Drawing.Size(992, 25);
            this.labelDupeDir.TabIndex = 9;
            this.labelDupeDir.Text = "Duplicate Directory Name List";
            //
            // ListViewDupList
            //
            this.ListViewDupList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListViewDupList.CheckBoxes = true;
            this.ListViewDupList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader,
            this.columnHeader1});
            this.ListViewDupList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ListViewDupList.FullRowSelect = true;
            this.ListViewDupList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewDupList.HideSelection = false;
            this.ListViewDupList.Location = new System.Drawing.Point(8, 228);
            this.ListViewDupList.MultiSelect = false;
            this.ListViewDupList.Name = "ListViewDupList";
            this.ListViewDupList.OwnerDraw = true;
            this.ListViewDupList.Size = new System.Drawing.Size(992, 361);
            this.ListViewDupList.TabIndex = 10;
            this.ListViewDupList.TabStop = false;
            this.ListViewDupList.UseCompatibleStateImageBehavior = false;
            this.ListViewDupList.View = System.Windows.Forms.View.Details;
            this.ListViewDupList.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListViewDupList_DrawColumnHeader);
            this.ListViewDupList.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.ListViewDupList_DrawSubItem);
            this.ListViewDupList.MouseEnter += new System.EventHandler(this.ListViewDupList_MouseEnter);
            //
            // columnHeader
            //
            this.columnHeader.Text = "";
            this.columnHeader.Width = 988;
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "";
            //
            // ListBoxOwnDir
            //
            this.ListBoxOwnDir.FormattingEnabled = true;
            this.ListBoxOwnDir.ItemHeight = 12;
            this.ListBoxOwnDir.Location = new System.Drawing.Point(8, 32);
            this.ListBoxOwnDir.Name = "ListBoxOwnDir";
            this.ListBoxOwnDir.Size = new System.Drawing.Size(424, 160);
            this.ListBoxOwnDir.TabIndex = 11;
            //
            // FormReduceDupDir
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 601);
            this.Controls.Add(this.ButtonOption);
            this.Controls.Add(this.ListBoxOwnDir);
            this.Controls.Add(this.ListViewDupList);
            this.Controls.Add(this.labelDupeDir);
            this.Controls.Add(this.ListBoxLog);
            this.Controls.Add(this.GroupBoxOption);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.ButtonExec);
            this.Controls.Add(this.ButtonCheck);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.labelSelDir);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormReduceDupDir";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Reduce the duplication directory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReduceDupDir_FormClosing);
            this.Load += new System.EventHandler(this.ReduceDupDir_Load);
            this.ResizeEnd += new System.EventHandler(this.ReduceDupDir_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.ReduceDupDir_SizeChanged);
            this.GroupBoxOption.ResumeLayout(false);
            this.GroupBoxOption.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reports DoubleBuffered as always true and ignores assignments, so the owner-drawn list
        /// paints through a back buffer and nothing can switch that off.
        /// </summary>
        private class BufferedListView : ListView
        {
            // 描画を常にバッファリングする
            protected override bool DoubleBuffered
            {
                get
                {
                    return true;
                }
                set
                {
                }
            }
            public BufferedListView()
            {
            }
        }

        /// <summary>
        /// One replacement rule: SourceString is replaced by DestString wherever it appears in a
        /// name, and InfoMessage is a label that is saved and shown with the rule.
        /// </summary>
        [Serializable]
        public class ReplaceClass
        {
            private string source;
            private string dest;
            private string info;
            public string SourceString
            {
                set
                {
                    source = value;
                }
                get {
                    return source;
                }
            }
            public string DestString
            {
                set
                {
                    dest = value;
                }
                get
                {
                    return dest;
                }
            }
            public string InfoMessage
            {
                set
                {
                    info = value;
                }
                get
                {
                    return info;
                }
            }
        }
        /// <summary>
        /// A pending rename, holding the full paths before and after.
        /// </summary>
        private class ReplaceSet
        {
            public string before;
            public string after;
        }
        /// <summary>
        /// The window that ProgressDialog shows: a message label, a progress bar and a cancel
        /// button.
        /// </summary>
        public class ProgressForm : Form
        {
            internal Label Label1;
            internal ProgressBar ProgressBar1;
            internal Button Button1;
            private System.ComponentModel.Container components = null;

            public ProgressForm()
            {
                InitializeComponent();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Fixed layout for the progress window.
            /// </summary>
            private void InitializeComponent()
            {
                Label1 = new Label();
                ProgressBar1 = new ProgressBar();
                Button1 = new Button();
                SuspendLayout();
                //
                //Label1
                //
                Label1.Location = new Point(16, 8);
                Label1.Name = "Label1";
                Label1.Size = new Size(288, 40);
                Label1.TabIndex = 0;
                //
                //ProgressBar1
                //
                ProgressBar1.Location = new Point(8, 48);
                ProgressBar1.Name = "ProgressBar1";
                ProgressBar1.Size = new Size(216, 23);
                ProgressBar1.TabIndex = 1;
                //
                //Button1
                //
                Button1.Location = new Point(232, 48);
                Button1.Name = "Button1";
                Button1.TabIndex = 2;
                Button1.Text = "キャンセル";
                //
                //ProgressForm
                //
                AutoScaleBaseSize = new Size(5, 12);
                ClientSize = new Size(320, 85);
                Controls.Add(Button1);
                Controls.Add(ProgressBar1);
                Controls.Add(Label1);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "ProgressForm";
                ShowInTaskbar = false;
                Text = "ProgressForm";
                ResumeLayout(false);

            }
        }

        /// <summary>
        /// Shows a ProgressForm on its own STA background thread with its own message loop, so it
        /// stays responsive while the UI thread works. Each setter stores the value in a volatile
        /// field and, once the form exists, applies it on the form's thread through Invoke.
        /// Canceled becomes true when the cancel button is clicked or the user tries to close the
        /// window. A dialog can be shown only once.
        /// </summary>
        public class ProgressDialog : IDisposable
        {
            private volatile string _title = "進行状況";
            private volatile int _minimum = 0;
            private volatile int _maximum = 100;
            private volatile int _value = 0;
            private volatile string _message = "";
            private volatile bool _canceled = false;
            private volatile ProgressForm form;
            private System.Threading.ManualResetEvent startEvent;
            private bool showed = false;
            private volatile bool closing;
            private Form ownerForm;
            private System.Threading.Thread thread;

            /// <summary>タイトルを取得または設定</summary>
            public string Title
            {
                get
                {
                    return _title;
                }
                // Before the form exists, the value only stays in the field, and Run applies it
                // when it builds the form.
                set
                {
                    _title = value;
                    if (form != null)
                    {
                        // Invoke blocks until the form's thread has applied the change.
                        form.Invoke(new MethodInvoker(this.SetTitle));
                    }
                }
            }

            /// <summary>進行状況の最小値を取得または設定</summary>
            public int Minimum
            {
                get
                {
                    return _minimum;
                }
                set
                {
                    _minimum = value;
                    if (form != null)
                    {
                        form.Invoke(new MethodInvoker(this.SetProgressMinimum));
                    }
                }
            }

            /// <summary>進行状況の最大値を取得または設定</summary>
            public int Maximum
            {
                get
                {
                    return _maximum;
                }
                set
                {
                    _maximum = value;
                    if (form != null)
                    {
                        form.Invoke(new MethodInvoker(this.SetProgressMaximun));
                    }
                }
            }

            /// <summary>進行状況の値を取得または設定</summary>
            public int Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                    if (form != null)
                    {
                        form.Invoke(new MethodInvoker(this.SetProgressValue));
                    }
                }
            }
            /// <summary>処理中の進捗メッセージを取得または設定</summary>
            public string Message
            {
                get
                {
                    return _message;
                }
                set
                {
                    _message = value;
                    if (form != null)
                    {
                        form.Invoke(new MethodInvoker(this.SetMessage));
                    }
                }
            }
            /// <summary>表示されているダイアログでキャンセルが選択された場合に真を返す</summary>
            public bool Canceled
            {
                // Read-only: only the dialog's cancel button or its close box sets it, and Show
                // clears it.
                get
                {
                    return _canceled;
                }
            }

            /// <summary>ダイアログを表示する</summary>
            public void Show(Form owner)
            {
                // One-shot: a second Show throws, so each run creates a new ProgressDialog.
                if (showed)
                {
                    throw new Exception("ダイアログは一度表示されています。");
                }
                showed = true;
                // Cleared so a new showing starts without a cancel request.
                _canceled = false;
                startEvent = new System.Threading.ManualResetEvent(false);
                this.ownerForm = owner;
                // Mono's X11 driver cannot serve message loops on two threads, and without a window
                // manager it never activates the form, so startEvent would never be set. On Mono the
                // form is built on the caller's thread and shown modeless; SetMessage pumps that
                // thread, so the dialog is redrawn and a click on Cancel is taken.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    Run();
                    return;
                }
                // A background thread does not keep the process alive, and Windows Forms needs an
                // STA thread.
                thread = new System.Threading.Thread(new System.Threading.ThreadStart(Run));
                thread.IsBackground = true;
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                // Waits until the form is first activated, so its window handle exists before any
                // setter calls Invoke on it.
                startEvent.WaitOne();
            }

            /// <summary>ダイアログを表示する</summary>
            public void Show()
            {
                Show(null);
            }

            /// <summary>スレッドで実行するメソッド</summary>
            private void Run()
            {
                // Builds the form from the values stored so far and wires the cancel, close and
                // first-activation handlers.
                form = new ProgressForm();
                form.Text = _title;
                form.Button1.Click += new EventHandler(Button1_Click);
                form.Closing += new System.ComponentModel.CancelEventHandler(Form_Closing);
                form.Activated += new EventHandler(Form_Activated);
                form.ProgressBar1.Minimum = _minimum;
                form.ProgressBar1.Maximum = _maximum;
                form.ProgressBar1.Value = _value;
                if (ownerForm != null)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    // Centres on the owner. Example: owner Left=100, Width=1000 and form Width=330
                    // give 100 + 335 = 435.
                    form.Left = ownerForm.Left + ((ownerForm.Width - form.Width) / 2);
                    form.Top = ownerForm.Top + ((ownerForm.Height - form.Height) / 2);
                }
                // No worker thread means the Mono path: the form is shown modeless on the caller's
                // thread, and Run returns at once.
                if (thread == null)
                {
                    form.Show(ownerForm);
                    return;
                }
                // ShowDialog runs this thread's message loop until Close; the form is then
                // disposed on the same thread.
                form.ShowDialog();
                form.Dispose();
            }

            /// <summary>Show()に対応するダイアログの終了</summary>
            public void Close()
            {
                // Set before closing so Form_Closing lets the window close instead of treating it
                // as a cancel.
                closing = true;
                if (form != null)
                {
                    // Closing must run on the form's own thread, so it is sent there through
                    // Invoke.
                    form.Invoke(new MethodInvoker(this.form.Close));
                }
            }

            /// <summary>ダイアログのリソースを開放する</summary>
            public void Dispose()
            {
                form.Invoke(new MethodInvoker(this.form.Dispose));
            }

            /// <summary>進行状況の値を設定する</summary>
            private void SetProgressValue()
            {
                if (form != null && !form.IsDisposed)
                {
                    form.ProgressBar1.Value = _value;
                }
            }

            /// <summary>メッセージを表示する</summary>
            private void SetMessage()
            {
                if (form != null && !form.IsDisposed)
                {
                    form.Label1.Text = _message;
                    // On Mono the form lives on the caller's thread, where Invoke pumps nothing.
                    if (thread == null)
                        Application.DoEvents();
                }
            }

            /// <summary>タイトルを設定する</summary>
            private void SetTitle()
            {
                if (form != null && !form.IsDisposed)
                {
                    form.Text = _title;
                }
            }

            /// <summary>進行状況の最大値を設定する</summary>
            private void SetProgressMaximun()
            {
                if (form != null && !form.IsDisposed)
                {
                    form.ProgressBar1.Maximum = _maximum;
                }
            }

            /// <summary>進行状況の最小値を設定する</summary>
            private void SetProgressMinimum()
            {
                if (form != null && !form.IsDisposed)
                {
                    form.ProgressBar1.Minimum = _minimum;
                }
            }

            /// <summary>
            /// Only raises the flag; the loops that poll Canceled decide when to stop.
            /// </summary>
            private void Button1_Click(System.Object sender, System.EventArgs e)
            {
                _canceled = true;
            }

            /// <summary>
            /// A close that does not come from Close is turned into a cancel request, and the
            /// window stays open until the program closes it.
            /// </summary>
            private void Form_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!closing)
                {
                    e.Cancel = true;
                    _canceled = true;
                }
            }

            private void Form_Activated(System.Object sender, System.EventArgs e)
            {
                // Unsubscribed so that only the first activation signals startEvent.
                form.Activated -= new EventHandler(Form_Activated);
                startEvent.Set();
            }
        }

        /// <summary>
        /// Step of the workflow; the values index emStr and emColor, so they must stay 0 to 4 in
        /// this order.
        /// </summary>
        private enum EditMode : int
        {
            emStart = 0,
            emSelect = 1,
            emCheck = 2,
            emExecute = 3,
            emSuccess = 4,
        }
    } // class FormReduceDupDir
}
