/*
 * Options dialog for the duplicate-directory tool. It exposes its check boxes and numeric box
 * through pass-through properties and keeps a checked, three-column list view of replacement rows
 * (before text, after text, comment). On Load the form stores itself in the static Instance slot.
 * The handlers that edit the table set RepTextChange through that slot, so they rely on Load
 * having run first. Rows come either from the Source/Dest/Comment text boxes or from the static
 * DefLv list, and both paths skip a row whose before text is already in the table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ReduceDupDir
{
    public class FormOption : Form
    {
        /// <summary>
        /// Written by FormOption_Load and by the public Instance setter. The edit handlers read it,
        /// so a form loaded later replaces the one registered before it.
        /// </summary>
        private static FormOption _formOptionInstance;
        /// <summary>
        /// Only set to true, when a handler adds or deletes table rows; nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool RepTextChangeFlag;

        /// <summary>
        /// Container for non-control components; toolTip1 is created with it, so disposing it in
        /// Dispose also disposes the tool tip.
        /// </summary>
        private IContainer components;
        private Button buttonOk;
        private GroupBox groupBoxSystem;
        private GroupBox groupBoxOption;
        private CheckBox checkBoxOneOwn;
        private CheckBox checkBoxSkipSysHideDir;
        private CheckBox checkBoxSubDir;
        private ToolTip toolTip1;
        private CheckBox checkBoxDirNameCheck;
        private CheckBox checkBoxPartialMatch;
        private CheckBox checkBoxUseTrashBox;
        private CheckBox checkBoxEraseDir;
        private CheckBox checkBoxDeleteFile;
        private GroupBox groupBox1;
        private CheckBox checkBoxSpaceChange;
        private ListView listViewChangeText;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private CheckBox checkBoxPair;
        private Button buttonCharDef;
        private ColumnHeader columnHeader3;
        private CheckBox checkBoxFileName;
        private CheckBox checkBoxLanguage;
        private CheckBox checkBoxIrregularDate;
        private Button buttonCheckItemDelete;
        private GroupBox groupBox2;
        private Button buttonAddCharitem;
        private TextBox textBoxComment;
        private TextBox textBoxDest;
        private TextBox textBoxSource;
        private Label label1;
        private Label labelInfo;
        private Label label2;
        private Label label3;
        private Button buttonAllCheck;
        private NumericUpDown numericUpDownLimit;
        private Label label4;
        private CheckBox checkBoxSaveLog;

        public FormOption()
        {
            InitializeComponent();
        }

        public static FormOption Instance
        {
            get => _formOptionInstance;
            set => _formOptionInstance = value;
        }

        /// <summary>
        /// The registration happens on Load, not in the constructor, so Instance stays null or
        /// stale until the form is first shown.
        /// </summary>
        private void FormOption_Load(object sender, EventArgs e)
        {
            // インスタンスを登録する
            Instance = this;
        }

        public bool CheckBoxDirNameChecked
        {
            get => checkBoxDirNameCheck.Checked;
            set => checkBoxDirNameCheck.Checked = value;
        }

        public bool CheckBoxPartialMatchChecked
        {
            get => checkBoxPartialMatch.Checked;
            set => checkBoxPartialMatch.Checked = value;
        }

        public bool CheckBoxSaveLogChecked
        {
            get => checkBoxSaveLog.Checked;
            set => checkBoxSaveLog.Checked = value;
        }

        /// <summary>
        /// The designer limits this box to 1..240 and starts it at 1. Setting a value outside that
        /// range through this property throws ArgumentOutOfRangeException.
        /// </summary>
        public decimal NumericUpDownLimitValue
        {
            get => numericUpDownLimit.Value;
            set => numericUpDownLimit.Value = value;
        }

        public bool CheckBoxUseTrashBoxChecked
        {
            get => checkBoxUseTrashBox.Checked;
            set => checkBoxUseTrashBox.Checked = value;
        }

        public bool CheckBoxEraseDirChecked
        {
            get => checkBoxEraseDir.Checked;
            set => checkBoxEraseDir.Checked = value;
        }

        public bool CheckBoxDeleteFileChecked
        {
            get => checkBoxDeleteFile.Checked;
            set => checkBoxDeleteFile.Checked = value;
        }

        public bool CheckBoxSpaceChangeChecked
        {
            get => checkBoxSpaceChange.Checked;
            set => checkBoxSpaceChange.Checked = value;
        }

        public bool CheckBoxPairChecked
        {
            get => checkBoxPair.Checked;
            set => checkBoxPair.Checked = value;
        }

        /// <summary>
        /// Backed by a static field, so every FormOption shares one default list; it starts as an
        /// empty ListView that is never placed on a form.
        /// </summary>
        public ListView DefLv
        {
            get => _lvDef;
            set => _lvDef = value;
        }

        private static ListView _lvDef = new ListView();

        public bool CheckBoxLanguageChecked
        {
            get => checkBoxLanguage.Checked;
            set => checkBoxLanguage.Checked = value;
        }

        public bool CheckBoxFileNameChecked
        {
            get => checkBoxFileName.Checked;
            set => checkBoxFileName.Checked = value;
        }

        public bool CheckBoxIrregularDateChecked
        {
            get => checkBoxIrregularDate.Checked;
            set => checkBoxIrregularDate.Checked = value;
        }

        /// <summary>
        /// The setter swaps the list that all handlers use, but the control placed inside groupBox1
        /// stays the one on screen.
        /// </summary>
        public ListView LvText
        {
            get => listViewChangeText;
            set => listViewChangeText = value;
        }

        public bool RepTextChange
        {
            get => RepTextChangeFlag;
            set => RepTextChangeFlag = value;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Appends a row (before, after, comment) unless a row with the same before text exists.
        /// The comparison is exact and case-sensitive, so "A" and "a" both get rows. An empty
        /// before text is also accepted as a key. Returns whether a row was appended.
        /// </summary>
        private bool AddDefText(string b, string c, string data)
        {
            bool Exists = false;
            // The count check only skips the loop; on an empty list the row is appended directly.
            if (listViewChangeText.Items.Count > 0)
            {
                foreach (ListViewItem lvd in listViewChangeText.Items)
                {
                    if (lvd.SubItems[0].Text == b)
                    {
                        Exists = true;
                        break;
                    }
                }
            }

            if (!Exists)
            {
                ListViewItem Dat = listViewChangeText.Items.Add(b);
                Dat.SubItems.Add(c);
                Dat.SubItems.Add(data);
                // MultiSelect is off, so selecting the new row clears the previous selection.
                Dat.Selected = true;
            }
            return !Exists;
        }

        private void ButtonCharDef_Click(object sender, EventArgs e)
        {
            // The flag is raised before the loop, so it becomes true even when DefLv is empty or
            // every default row is already present.
            FormOption.Instance.RepTextChange = true;
            foreach (ListViewItem dr in DefLv.Items)
            {
                bool Exists = false;
                foreach (ListViewItem lvd in listViewChangeText.Items)
                {
                    if (lvd.SubItems[0].Text == dr.SubItems[0].Text)
                    {
                        Exists = true;
                        break;
                    }
                }

                // Example: DefLv holds rows "A" and "B" and the table already has "A", so only "B"
                // is appended, and it ends up as the selected row.
                if (!Exists)
                {
                    // Each DefLv row needs at least three subitems; a shorter row makes the
                    // SubItems index throw.
                    AddDefText(dr.SubItems[0].Text, dr.SubItems[1].Text, dr.SubItems[2].Text);
                }
            }

            // Column widths are refitted once after all default rows are added, not after each
            // one.
            listViewChangeText.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void CheckBoxLanguage_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checked state is handled. Unchecking leaves the Japanese texts in place,
            // and the English texts return only when a new form runs InitializeComponent again.
            if (checkBoxLanguage.Checked)
            {
                this.buttonOk.Text = "閉じる";
                this.groupBoxSystem.Text = "オプション";
                checkBoxDeleteFile.Text = "指定ファイル削除";
                checkBoxSkipSysHideDir.Text = "除外：システム/非表示ディレクトリ";
                // Tool tips are set again together with their labels, so each check box keeps a
                // tool tip in the same language as its text.
                toolTip1.SetToolTip(this.checkBoxSkipSysHideDir, "システムと非表示ディレクトリは検索しない");
                this.checkBoxEraseDir.Text = "空ディレクトリ削除";
                this.checkBoxSubDir.Text = "サブディレクトリ";
                toolTip1.SetToolTip(this.checkBoxSubDir, "サブディレクトリも検索する");
                this.checkBoxUseTrashBox.Text = "ごみ箱を使う";
                this.checkBoxOneOwn.Text = "親Dirも対象";
                toolTip1.SetToolTip(this.checkBoxOneOwn, "親ディレクトリもファイル削除処理の対象にする");
                this.checkBoxPartialMatch.Text = "*部分一致";
                toolTip1.SetToolTip(this.checkBoxPartialMatch, "部分一致検索も行います(通常はチェックを外して)");
                this.checkBoxDirNameCheck.Name = "checkBoxDirNameCheck";
                this.checkBoxDirNameCheck.Text = "文字種類検査";
                toolTip1.SetToolTip(this.checkBoxDirNameCheck,
                    "[機種依存DirName]Check Machine dependent character(個人的なやつなのでオフでお願いします)");
                this.groupBoxOption.Text = "文字検査設定 [ 機種依存文字 ]";
                checkBoxFileName.Text = "ファイル名の文字も換置";
                buttonCharDef.Text = "初期文字を表示";
                checkBoxPair.Text = "サロゲートペア文字の検出";
                checkBoxSpaceChange.Text = "全角空白を半角空白に置換";
                checkBoxIrregularDate.Text = "異常な日付を修正";
                groupBox1.Text = "文字";
                columnHeader1.Text = "返還前";
                columnHeader2.Text = "返還後";
                columnHeader3.Text = "コメント";
                buttonCheckItemDelete.Text = "選択された文字の削除";
                label1.Text = "変換前の文字";
                label2.Text = "返還後の文字";
                label3.Text = "コメント";
                labelInfo.Text = "登録情報";
                groupBox2.Text = "置き換え文字登録";
                buttonAddCharitem.Text = "文字追加";
                this.buttonAllCheck.Text = "全選択";
                this.Text = "オプション";
            }
        }

        private void ButtonCheckItemDelete_Click(object sender, EventArgs e)
        {
            // The guard keeps RepTextChange unchanged when no row is checked, so pressing Delete
            // with nothing checked does not mark the table as changed.
            if (listViewChangeText.CheckedItems.Count > 0)
            {
                foreach (ListViewItem dr in listViewChangeText.CheckedItems)
                {
                    listViewChangeText.Items.Remove(dr);
                }

                // Deletion removes every checked row, not the selected one; ButtonAllCheck_Click
                // checks every row, so the two together clear the whole table.
                FormOption.Instance.RepTextChange = true;
            }
        }

        private void ButtonAllCheck_Click(object sender, EventArgs e)
        {
            // Checking rows does not change the table's contents, so RepTextChange is left
            // untouched here.
            foreach (ListViewItem item in listViewChangeText.Items)
            {
                item.Checked = true;
            }
        }

        private void ButtonAddCharitem_Click(object sender, EventArgs e)
        {
            // A Source already in the list adds nothing, so nothing is reported or selected.
            if (!AddDefText(textBoxSource.Text, textBoxDest.Text, textBoxComment.Text))
                return;
            FormOption.Instance.RepTextChange = true;
            // labelInfo shows the last before text that was added, even when it is empty.
            labelInfo.Text = "add: " + textBoxSource.Text;
            listViewChangeText.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // Items.Count - 1 is the row AddDefText appended. With an empty list and an empty
            // Source, Source is still added as a new row, so the count here is at least 1.
            int lvCount = listViewChangeText.Items.Count - 1;
            listViewChangeText.Items[lvCount].Selected = true;
            listViewChangeText.Focus();
            // Scrolls the newly appended last row into view; Focus just before makes the list the
            // active control.
            listViewChangeText.EnsureVisible(lvCount);
        }

        /// <summary>
        /// Only the components container is disposed here; the child controls are disposed by
        /// base.Dispose through the form's control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control with layout suspended and resumes layout at the end. SubDir,
        /// OneOwn, SkipSysHideDir, Pair and SpaceChange start checked and disabled, so their
        /// getters return true unless code sets them. IrregularDate starts unchecked and disabled.
        /// UseTrashBox starts checked but stays editable. The form is TopMost and centers on its
        /// parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOption));
            this.buttonOk = new Button();
            this.groupBoxSystem = new GroupBox();
            this.numericUpDownLimit = new NumericUpDown();
            this.label4 = new Label();
            this.checkBoxIrregularDate = new CheckBox();
            this.checkBoxLanguage = new CheckBox();
            this.checkBoxDeleteFile = new CheckBox();
            this.checkBoxSkipSysHideDir = new CheckBox();
            this.checkBoxEraseDir = new CheckBox();
            this.checkBoxSubDir = new CheckBox();
            this.checkBoxUseTrashBox = new CheckBox();
            this.checkBoxOneOwn = new CheckBox();
            this.checkBoxPartialMatch = new CheckBox();
            this.checkBoxDirNameCheck = new CheckBox();
            this.groupBoxOption = new GroupBox();
            this.buttonAllCheck = new Button();
            this.groupBox2 = new GroupBox();
            this.buttonAddCharitem = new Button();
            this.textBoxComment = new TextBox();
            this.textBoxDest = new TextBox();
            this.textBoxSource = new TextBox();
            this.label1 = new Label();
            this.labelInfo = new Label();
            this.label2 = new Label();
            this.buttonCharDef = new Button();
            this.label3 = new Label();
            this.buttonCheckItemDelete = new Button();
            this.checkBoxFileName = new CheckBox();
            this.checkBoxPair = new CheckBox();
            this.checkBoxSpaceChange = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.listViewChangeText = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.toolTip1 = new ToolTip(this.components);
            this.checkBoxSaveLog = new CheckBox();
            this.groupBoxSystem.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownLimit).BeginInit();
            this.groupBoxOption.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // buttonOk
            this.buttonOk.Location = new Point(875, 23);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "Close";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.ButtonOk_Click);
            // groupBoxSystem
            this.groupBoxSystem.Controls.Add(this.checkBoxSaveLog);
            this.groupBoxSystem.Controls.Add(this.numericUpDownLimit);
            this.groupBoxSystem.Controls.Add(this.label4);
            this.groupBoxSystem.Controls.Add(this.checkBoxIrregularDate);
            this.groupBoxSystem.Controls.Add(this.checkBoxLanguage);
            this.groupBoxSystem.Controls.Add(this.checkBoxDeleteFile);
            this.groupBoxSystem.Controls.Add(this.checkBoxSkipSysHideDir);
            this.groupBoxSystem.Controls.Add(this.checkBoxEraseDir);
            this.groupBoxSystem.Controls.Add(this.checkBoxSubDir);
            this.groupBoxSystem.Controls.Add(this.checkBoxUseTrashBox);
            this.groupBoxSystem.Controls.Add(this.checkBoxOneOwn);
            this.groupBoxSystem.Controls.Add(this.checkBoxPartialMatch);
            this.groupBoxSystem.Controls.Add(this.checkBoxDirNameCheck);
            this.groupBoxSystem.Location = new Point(12, 12);
            this.groupBoxSystem.Name = "groupBoxSystem";
            this.groupBoxSystem.Size = new Size(857, 67);
            this.groupBoxSystem.TabIndex = 2;
            this.groupBoxSystem.TabStop = false;
            this.groupBoxSystem.Text = "Option";
            // numericUpDownLimit
            this.numericUpDownLimit.Location = new Point(799, 15);
            this.numericUpDownLimit.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            this.numericUpDownLimit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownLimit.Name = "numericUpDownLimit";
            this.numericUpDownLimit.Size = new Size(45, 19);
            this.numericUpDownLimit.TabIndex = 22;
            this.toolTip1.SetToolTip(this.numericUpDownLimit, "部分一致最低文字数");
            this.numericUpDownLimit.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(748, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(45, 12);
            this.label4.TabIndex = 21;
            this.label4.Text = "Length :";
            this.toolTip1.SetToolTip(this.label4, "部分一致最低文字数");
            // checkBoxIrregularDate
            this.checkBoxIrregularDate.AutoSize = true;
            this.checkBoxIrregularDate.Enabled = false;
            this.checkBoxIrregularDate.Location = new Point(331, 40);
            this.checkBoxIrregularDate.Name = "checkBoxIrregularDate";
            this.checkBoxIrregularDate.Size = new Size(122, 16);
            this.checkBoxIrregularDate.TabIndex = 19;
            this.checkBoxIrregularDate.Text = "IrregularDateCheck";
            this.toolTip1.SetToolTip(this.checkBoxIrregularDate, "(未実装)ファイル削除処理を通過したファイルの日付がおかしい場合修正する");
            this.checkBoxIrregularDate.UseVisualStyleBackColor = true;
            // checkBoxLanguage
            this.checkBoxLanguage.AutoSize = true;
            this.checkBoxLanguage.Location = new Point(731, 40);
            this.checkBoxLanguage.Name = "checkBoxLanguage";
            this.checkBoxLanguage.Size = new Size(120, 16);
            this.checkBoxLanguage.TabIndex = 18;
            this.checkBoxLanguage.Text = "日本語に置き換える";
            this.toolTip1.SetToolTip(this.checkBoxLanguage, "元に戻すには、チェックを外して再起動");
            this.checkBoxLanguage.UseVisualStyleBackColor = true;
            this.checkBoxLanguage.CheckedChanged += new EventHandler(this.CheckBoxLanguage_CheckedChanged);
            // checkBoxDeleteFile
            this.checkBoxDeleteFile.AutoSize = true;
            this.checkBoxDeleteFile.Location = new Point(226, 40);
            this.checkBoxDeleteFile.Name = "checkBoxDeleteFile";
            this.checkBoxDeleteFile.Size = new Size(80, 16);
            this.checkBoxDeleteFile.TabIndex = 17;
            this.checkBoxDeleteFile.Text = "Delete File";
            this.checkBoxDeleteFile.UseVisualStyleBackColor = true;
            // checkBoxSkipSysHideDir
            this.checkBoxSkipSysHideDir.AutoSize = true;
            this.checkBoxSkipSysHideDir.Checked = true;
            this.checkBoxSkipSysHideDir.CheckState = CheckState.Checked;
            this.checkBoxSkipSysHideDir.Enabled = false;
            this.checkBoxSkipSysHideDir.Location = new Point(260, 18);
            this.checkBoxSkipSysHideDir.Name = "checkBoxSkipSysHideDir";
            this.checkBoxSkipSysHideDir.Size = new Size(117, 16);
            this.checkBoxSkipSysHideDir.TabIndex = 2;
            this.checkBoxSkipSysHideDir.Text = "Skip Sys/Hide Dir";
            this.toolTip1.SetToolTip(this.checkBoxSkipSysHideDir, "システムと非表示ディレクトリは検索しない");
            this.checkBoxSkipSysHideDir.UseVisualStyleBackColor = true;
            // checkBoxEraseDir
            this.checkBoxEraseDir.AutoSize = true;
            this.checkBoxEraseDir.Location = new Point(115, 40);
            this.checkBoxEraseDir.Name = "checkBoxEraseDir";
            this.checkBoxEraseDir.Size = new Size(105, 16);
            this.checkBoxEraseDir.TabIndex = 16;
            this.checkBoxEraseDir.Text = "Erase NoFileDir";
            this.checkBoxEraseDir.UseVisualStyleBackColor = true;
            // checkBoxSubDir
            this.checkBoxSubDir.AutoSize = true;
            this.checkBoxSubDir.Checked = true;
            this.checkBoxSubDir.CheckState = CheckState.Checked;
            this.checkBoxSubDir.Enabled = false;
            this.checkBoxSubDir.Location = new Point(122, 18);
            this.checkBoxSubDir.Name = "checkBoxSubDir";
            this.checkBoxSubDir.Size = new Size(94, 16);
            this.checkBoxSubDir.TabIndex = 1;
            this.checkBoxSubDir.Text = "Check SubDir";
            this.toolTip1.SetToolTip(this.checkBoxSubDir, "サブディレクトリも検索する");
            this.checkBoxSubDir.UseVisualStyleBackColor = true;
            // checkBoxUseTrashBox
            this.checkBoxUseTrashBox.AutoSize = true;
            this.checkBoxUseTrashBox.Checked = true;
            this.checkBoxUseTrashBox.CheckState = CheckState.Checked;
            this.checkBoxUseTrashBox.Location = new Point(4, 40);
            this.checkBoxUseTrashBox.Name = "checkBoxUseTrashBox";
            this.checkBoxUseTrashBox.Size = new Size(97, 16);
            this.checkBoxUseTrashBox.TabIndex = 15;
            this.checkBoxUseTrashBox.Text = "Use TrashBox";
            this.checkBoxUseTrashBox.UseVisualStyleBackColor = true;
            // checkBoxOneOwn
            this.checkBoxOneOwn.AutoSize = true;
            this.checkBoxOneOwn.Checked = true;
            this.checkBoxOneOwn.CheckState = CheckState.Checked;
            this.checkBoxOneOwn.Enabled = false;
            this.checkBoxOneOwn.Location = new Point(6, 18);
            this.checkBoxOneOwn.Name = "checkBoxOneOwn";
            this.checkBoxOneOwn.Size = new Size(66, 16);
            this.checkBoxOneOwn.TabIndex = 0;
            this.checkBoxOneOwn.Text = "OneOwn";
            this.toolTip1.SetToolTip(this.checkBoxOneOwn, "親ディレクトリが登録されていればスキップ");
            this.checkBoxOneOwn.UseVisualStyleBackColor = true;
            // checkBoxPartialMatch
            this.checkBoxPartialMatch.AutoSize = true;
            this.checkBoxPartialMatch.ForeColor = Color.DarkRed;
            this.checkBoxPartialMatch.Location = new Point(610, 18);
            this.checkBoxPartialMatch.Name = "checkBoxPartialMatch";
            this.checkBoxPartialMatch.Size = new Size(132, 16);
            this.checkBoxPartialMatch.TabIndex = 14;
            this.checkBoxPartialMatch.Text = "*PartialMatch SubDir";
            this.toolTip1.SetToolTip(this.checkBoxPartialMatch, "部分一致検索も行います(通常はチェックを外して)");
            this.checkBoxPartialMatch.UseVisualStyleBackColor = true;
            // checkBoxDirNameCheck
            this.checkBoxDirNameCheck.AutoSize = true;
            this.checkBoxDirNameCheck.ForeColor = Color.DarkRed;
            this.checkBoxDirNameCheck.Location = new Point(482, 18);
            this.checkBoxDirNameCheck.Name = "checkBoxDirNameCheck";
            this.checkBoxDirNameCheck.Size = new Size(110, 16);
            this.checkBoxDirNameCheck.TabIndex = 13;
            this.checkBoxDirNameCheck.Text = "Check Character";
            this.toolTip1.SetToolTip(this.checkBoxDirNameCheck, "[機種依存DirName]Check Machine dependent character(個人的なやつなのでオフでお願いします)");
            this.checkBoxDirNameCheck.UseVisualStyleBackColor = true;
            // groupBoxOption
            this.groupBoxOption.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxOption.Controls.Add(this.buttonAllCheck);
            this.groupBoxOption.Controls.Add(this.groupBox2);
            this.groupBoxOption.Controls.Add(this.buttonCheckItemDelete);
            this.groupBoxOption.Controls.Add(this.checkBoxFileName);
            this.groupBoxOption.Controls.Add(this.checkBoxPair);
            this.groupBoxOption.Controls.Add(this.checkBoxSpaceChange);
            this.groupBoxOption.Controls.Add(this.groupBox1);
            this.groupBoxOption.Location = new Point(12, 85);
            this.groupBoxOption.Name = "groupBoxOption";
            this.groupBoxOption.Size = new Size(950, 487);
            this.groupBoxOption.TabIndex = 3;
            this.groupBoxOption.TabStop = false;
            this.groupBoxOption.Text = "Check Character Option [ Platform Dependent Charactor ]";
            // buttonAllCheck
            this.buttonAllCheck.Location = new Point(587, 25);
            this.buttonAllCheck.Name = "buttonAllCheck";
            this.buttonAllCheck.Size = new Size(75, 23);
            this.buttonAllCheck.TabIndex = 9;
            this.buttonAllCheck.Text = "AllCheck";
            this.buttonAllCheck.UseVisualStyleBackColor = true;
            this.buttonAllCheck.Click += new EventHandler(this.ButtonAllCheck_Click);
            // groupBox2
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.buttonAddCharitem);
            this.groupBox2.Controls.Add(this.textBoxComment);
            this.groupBox2.Controls.Add(this.textBoxDest);
            this.groupBox2.Controls.Add(this.textBoxSource);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.labelInfo);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.buttonCharDef);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new Point(825, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(119, 462);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Add Character";
            // buttonAddCharitem
            this.buttonAddCharitem.Location = new Point(8, 190);
            this.buttonAddCharitem.Name = "buttonAddCharitem";
            this.buttonAddCharitem.Size = new Size(104, 23);
            this.buttonAddCharitem.TabIndex = 11;
            this.buttonAddCharitem.Text = "Add";
            this.buttonAddCharitem.UseVisualStyleBackColor = true;
            this.buttonAddCharitem.Click += new EventHandler(this.ButtonAddCharitem_Click);
            // textBoxComment
            this.textBoxComment.Location = new Point(7, 131);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new Size(100, 19);
            this.textBoxComment.TabIndex = 10;
            // textBoxDest
            this.textBoxDest.Location = new Point(7, 93);
            this.textBoxDest.Name = "textBoxDest";
            this.textBoxDest.Size = new Size(100, 19);
            this.textBoxDest.TabIndex = 9;
            // textBoxSource
            this.textBoxSource.Location = new Point(7, 55);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new Size(100, 19);
            this.textBoxSource.TabIndex = 8;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "Source";
            // labelInfo
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new Point(6, 216);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(58, 12);
            this.labelInfo.TabIndex = 7;
            this.labelInfo.Text = "Infomation";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 77);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "Dest";
            // buttonCharDef
            this.buttonCharDef.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonCharDef.Location = new Point(8, 432);
            this.buttonCharDef.Name = "buttonCharDef";
            this.buttonCharDef.Size = new Size(104, 23);
            this.buttonCharDef.TabIndex = 5;
            this.buttonCharDef.Text = "Add Def Char";
            this.buttonCharDef.UseVisualStyleBackColor = true;
            this.buttonCharDef.Click += new EventHandler(this.ButtonCharDef_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 115);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Comment";
            // buttonCheckItemDelete
            this.buttonCheckItemDelete.Location = new Point(668, 25);
            this.buttonCheckItemDelete.Name = "buttonCheckItemDelete";
            this.buttonCheckItemDelete.Size = new Size(145, 23);
            this.buttonCheckItemDelete.TabIndex = 7;
            this.buttonCheckItemDelete.Text = "Delete Checked Item";
            this.buttonCheckItemDelete.UseVisualStyleBackColor = true;
            this.buttonCheckItemDelete.Click += new EventHandler(this.ButtonCheckItemDelete_Click);
            // checkBoxFileName
            this.checkBoxFileName.AutoSize = true;
            this.checkBoxFileName.Location = new Point(331, 18);
            this.checkBoxFileName.Name = "checkBoxFileName";
            this.checkBoxFileName.Size = new Size(137, 16);
            this.checkBoxFileName.TabIndex = 6;
            this.checkBoxFileName.Text = "ファイル名の文字も換置";
            this.checkBoxFileName.UseVisualStyleBackColor = true;
            // checkBoxPair
            this.checkBoxPair.AutoSize = true;
            this.checkBoxPair.Checked = true;
            this.checkBoxPair.CheckState = CheckState.Checked;
            this.checkBoxPair.Enabled = false;
            this.checkBoxPair.Location = new Point(178, 18);
            this.checkBoxPair.Name = "checkBoxPair";
            this.checkBoxPair.Size = new Size(148, 16);
            this.checkBoxPair.TabIndex = 4;
            this.checkBoxPair.Text = "サロゲートペア文字の検出";
            this.checkBoxPair.UseVisualStyleBackColor = true;
            // checkBoxSpaceChange
            this.checkBoxSpaceChange.AutoSize = true;
            this.checkBoxSpaceChange.Checked = true;
            this.checkBoxSpaceChange.CheckState = CheckState.Checked;
            this.checkBoxSpaceChange.Enabled = false;
            this.checkBoxSpaceChange.Location = new Point(6, 18);
            this.checkBoxSpaceChange.Name = "checkBoxSpaceChange";
            this.checkBoxSpaceChange.Size = new Size(162, 16);
            this.checkBoxSpaceChange.TabIndex = 3;
            this.checkBoxSpaceChange.Text = "全角空白を半角空白に置換";
            this.toolTip1.SetToolTip(this.checkBoxSpaceChange, "空白のみの場合OSの挙動により親ディレクトリに統合される場合があります");
            this.checkBoxSpaceChange.UseVisualStyleBackColor = true;
            // groupBox1
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.listViewChangeText);
            this.groupBox1.Location = new Point(6, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(813, 441);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Text";
            // listViewChangeText
            this.listViewChangeText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewChangeText.CheckBoxes = true;
            this.listViewChangeText.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listViewChangeText.Font = new Font("MS UI Gothic", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.listViewChangeText.FullRowSelect = true;
            this.listViewChangeText.GridLines = true;
            this.listViewChangeText.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewChangeText.HideSelection = false;
            this.listViewChangeText.Location = new Point(6, 18);
            this.listViewChangeText.MultiSelect = false;
            this.listViewChangeText.Name = "listViewChangeText";
            this.listViewChangeText.Size = new Size(801, 416);
            this.listViewChangeText.TabIndex = 0;
            this.listViewChangeText.UseCompatibleStateImageBehavior = false;
            this.listViewChangeText.View = View.Details;
            // columnHeader1
            this.columnHeader1.Text = "Source";
            this.columnHeader1.Width = 89;
            // columnHeader2
            this.columnHeader2.Text = "After";
            this.columnHeader2.Width = 108;
            // columnHeader3
            this.columnHeader3.Text = "Comment";
            this.columnHeader3.Width = 526;
            // checkBoxSaveLog
            this.checkBoxSaveLog.AutoSize = true;
            this.checkBoxSaveLog.Location = new Point(610, 40);
            this.checkBoxSaveLog.Name = "checkBoxSaveLog";
            this.checkBoxSaveLog.Size = new Size(71, 16);
            this.checkBoxSaveLog.TabIndex = 23;
            this.checkBoxSaveLog.Text = "Save Log";
            this.checkBoxSaveLog.UseVisualStyleBackColor = true;
            // FormOption
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(974, 584);
            this.Controls.Add(this.groupBoxOption);
            this.Controls.Add(this.groupBoxSystem);
            this.Controls.Add(this.buttonOk);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormOption";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Option";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormOption_Load);
            this.groupBoxSystem.ResumeLayout(false);
            this.groupBoxSystem.PerformLayout();
            ((ISupportInitialize)this.numericUpDownLimit).EndInit();
            this.groupBoxOption.ResumeLayout(false);
            this.groupBoxOption.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
