/*
 * Drives each job of the main window end to end on a fresh tree under Root. Start shows the form
 * so that its Load reads the files beside the test host. Add and Click call the private click
 * handlers by reflection, and the results are read back from private fields, the log list box and
 * the result list view. A dialog that a handler opens modally is answered by WhenOpen, whose timer
 * must be armed before the Click that opens it, because that Click does not return until the
 * dialog closes. Settings.Instance is static, so a test that starts the form a second time first
 * replaces it, which makes the form read its state from disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ReduceDupDir.Tests
{
    /// <summary>One test a job of the program, driven through its own forms.</summary>
    public class JobTests : ProgramTest
    {
        [Fact]
        public void Start_RestoresSettingsAndBuildsTheDefaultTable()
        {
            string last = Dir("Last");
            // The settings file is written before Start so that the form's Load finds it and
            // restores every option from it.
            File.WriteAllText(StartupFile("ReduceDupDir.ini"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Settings><LastDirectory>" + last
                + "</LastDirectory><DeleteFiles>true</DeleteFiles><EreaseDirectory>true</EreaseDirectory><UseTrashBox>false</UseTrashBox>"
                + "<PartialMatch>true</PartialMatch><CheckMachineDependentCharacter>true</CheckMachineDependentCharacter></Settings>");

            var f = Start();

            Assert.Equal("Reduce the duplication directory ver.1.0.0.0", f.Text);
            Assert.Contains("設定ファイルの読み込みました。", Log(f));
            Assert.Equal(last, Get<string>(f, "lastSelectDir"));
            Assert.True(Box(f, "checkBoxDeleteFile").Checked);
            Assert.True(Box(f, "checkBoxEraseDir").Checked);
            Assert.False(Box(f, "checkBoxUseTrashBox").Checked);
            Assert.True(Box(f, "checkBoxPartialMatch").Checked);
            Assert.True(Box(f, "checkBoxDirNameCheck").Checked);
            // The base constructor removes any replace file, so the rules must match the default
            // table row by row: columns 0, 1 and 2 become source, destination and message.
            var table = Get<string[,]>(f, "defConvertCharTable");
            var rules = Get<List<FormReduceDupDir.ReplaceClass>>(f, "replaceString");
            Assert.Equal(table.GetLength(0), rules.Count);
            for (int i = 0; i < rules.Count; i++)
                Assert.Equal(new[] { table[i, 0], table[i, 1], table[i, 2] }, new[] { rules[i].SourceString, rules[i].DestString, rules[i].InfoMessage });
        }

        [Fact]
        public void Add_RefusesListedPathsAndPathsAboveOrBelowThem()
        {
            string photos = Dir("td/Photos");
            var f = Start();
            var list = Get<ListBox>(f, "ListBoxOwnDir");
            Add(f, photos);

            // Adding the same path a second time, then its parent, then a child of it, must each
            // be refused with its own log line.
            Add(f, photos);
            Assert.StartsWith("既に登録されています。", Log(f).Last());
            Add(f, Dir("td"));
            Assert.StartsWith("下位ディレクトリが登録されています。", Log(f).Last());
            Add(f, Dir("td/Photos/2020"));
            Assert.StartsWith("上位ディレクトリが登録されています。", Log(f).Last());
            // After the three refusals the list still holds only the first path.
            Assert.Equal(new object[] { photos }, list.Items.Cast<object>());

            // PhotosX begins with the same characters as Photos but is not below it, so the check
            // compares whole path steps and the sibling is accepted.
            string sibling = Dir("td/PhotosX");
            Add(f, sibling);
            Assert.Equal(new object[] { photos, sibling }, list.Items.Cast<object>());
            // Check becomes usable as soon as the list holds a directory.
            Assert.True(Get<Button>(f, "ButtonCheck").Enabled);
        }

        [Fact]
        public void Remove_KeepsASelectionAndDisablesButtonsWhenEmpty()
        {
            string a = Dir("a"), b = Dir("b");
            var f = Start();
            var list = Get<ListBox>(f, "ListBoxOwnDir");
            Add(f, a);
            Add(f, b);

            // With nothing selected, Delete only logs a message and removes nothing.
            list.SelectedIndex = -1;
            Click(f, "ButtonDelete_Click");
            Assert.Equal("ディレクトリが選択されていません。", Log(f).Last());

            // Removing the second of two entries moves the selection to the one that remains, at
            // index 0.
            list.SelectedIndex = 1;
            Click(f, "ButtonDelete_Click");
            Assert.Equal(new object[] { a }, list.Items.Cast<object>());
            Assert.Equal(0, list.SelectedIndex);

            // Removing the last entry disables both Delete and Check.
            Click(f, "ButtonDelete_Click");
            Assert.Empty(list.Items);
            Assert.False(Get<Button>(f, "ButtonDelete").Enabled);
            Assert.False(Get<Button>(f, "ButtonCheck").Enabled);
            // Delete on an empty list logs a different message from the one for no selection.
            Click(f, "ButtonDelete_Click");
            Assert.Equal("ディレクトリが登録されていません。", Log(f).Last());
        }

        /// <summary>Check with erasing and deleting on, then Excecute, on the tree a user would have.</summary>
        [Fact]
        public void CheckThenExecute_MergesEachNestedDirectoryIntoItsParent()
        {
            // A/A and B/B each repeat their parent's name, so the check should report both, and
            // B/B holds a subdirectory that Execute must carry up.
            FileAt("A/A/f1");
            FileAt("B/B/sub/f2");
            string empty = Dir("Empty");
            string junk = FileAt("junk.txt");
            // The file name junk.txt holds the listed word junk, so the check deletes it while
            // scanning.
            File.WriteAllText(StartupFile("ReduceDeleteList.txt"), "junk\n");
            var f = Start();
            Box(f, "checkBoxEraseDir").Checked = true;
            Box(f, "checkBoxDeleteFile").Checked = true;
            Add(f, Root);

            Click(f, "ButtonCheck_Click");

            string aa = Path.Combine(Root, "A", "A"), bb = Path.Combine(Root, "B", "B");
            // The check itself already erases the empty directory and deletes the listed file,
            // before Execute runs.
            Assert.Equal(new[] { aa + " | All Same", bb + " | All Same" }, Rows(f));
            Assert.False(Directory.Exists(empty));
            Assert.False(File.Exists(junk));

            Click(f, "ButtonExec_Click");

            // Execute moves the content of each nested directory into its parent, keeps
            // subdirectories such as sub, and then removes the nested directory.
            Assert.True(File.Exists(Path.Combine(Root, "A", "f1")));
            Assert.True(File.Exists(Path.Combine(Root, "B", "sub", "f2")));
            Assert.False(Directory.Exists(aa));
            Assert.False(Directory.Exists(bb));
            // Each row that was carried out is renamed with the done prefix and unchecked, so a
            // second Execute skips it.
            Assert.Equal(new[] { "済: " + aa, "済: " + bb }, Results(f).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s));
            Assert.Empty(Results(f).CheckedItems);
            Assert.Equal("Reduce Directory: Success", Results(f).Columns[0].Text);
        }

        [Fact]
        public void EraseEmpty_DeletesEmptyDirectoriesAndDropsVanishedRoots()
        {
            // Gone is a listed root that is itself empty. Keep holds a nested pair with a file,
            // next to an empty directory.
            string gone = Dir("Gone"), keep = Dir("Keep");
            FileAt("Keep/Keep/f");
            string inner = Dir("Keep/Empty");
            var f = Start();
            Box(f, "checkBoxEraseDir").Checked = true;
            Box(f, "checkBoxUseTrashBox").Checked = false;
            Add(f, gone);
            Add(f, keep);

            Click(f, "ButtonCheck_Click");

            // The empty listed root is erased along with the inner empty directory, and it also
            // drops out of the directory list.
            Assert.False(Directory.Exists(gone));
            Assert.False(Directory.Exists(inner));
            Assert.Equal(new object[] { keep }, Get<ListBox>(f, "ListBoxOwnDir").Items.Cast<object>());
            // The count is 2, for Gone and Keep/Empty. Keep survives because Keep/Keep holds a
            // file.
            Assert.Contains("空きディレクトリ削除数(EraceCount)【 2 】", Log(f));
        }

        [Fact]
        public void DeleteFiles_DeletesNamesHoldingAWordIgnoringCase_OncePerFile()
        {
            // a.tmp holds TMP only when case is ignored, and JUNK.TMP holds both listed words.
            string lower = FileAt("x/a.tmp"), both = FileAt("x/JUNK.TMP"), keep = FileAt("x/keep.txt");
            // The blank line is no word: keep.txt stays.
            File.WriteAllText(StartupFile("ReduceDeleteList.txt"), "TMP\n\njunk\n");
            var f = Start();
            Box(f, "checkBoxDeleteFile").Checked = true;
            Box(f, "checkBoxUseTrashBox").Checked = false;
            Add(f, Root);

            Click(f, "ButtonCheck_Click");

            // Both matching files go, and the one holding two words is logged only once.
            Assert.False(File.Exists(lower));
            Assert.False(File.Exists(both));
            Assert.True(File.Exists(keep));
            // Ordinal order puts the JUNK.TMP line first, because upper-case J (0x4A) sorts before
            // lower-case a (0x61).
            Assert.Equal(new[] { "Delete: " + both, "Delete: " + lower }, Log(f).Where(l => l.StartsWith("Delete: ")).OrderBy(s => s, System.StringComparer.Ordinal));
        }

        [Fact]
        public void CharacterCheck_RenamesDirectoriesAndFilesOnOk()
        {
            // One directory and one file have characters from the default table, and A/A gives a
            // row to show the check still runs after the renames.
            string circled = Dir("①");
            string roman = FileAt("x/Ⅱ.txt");
            FileAt("A/A/f");
            var f = Start();
            Box(f, "checkBoxDirNameCheck").Checked = true;
            // The file-name check is turned on through the shared settings instance, not through a
            // box on the main window.
            FormReduceDupDir.Settings.Instance.CheckBoxFileNameChecked = true;
            Add(f, Root);

            // The file names are asked about first, then the directory names.
            WhenOpen("MessageBoxForm", d => { AnswerMessage("OK"); Press(d, "OK"); });
            Click(f, "ButtonCheck_Click");

            Assert.False(Directory.Exists(circled));
            // The names are changed to the table's replacements, ① to (1) and Ⅱ to II.
            Assert.True(Directory.Exists(Path.Combine(Root, "(1)")));
            Assert.False(File.Exists(roman));
            Assert.True(File.Exists(Path.Combine(Root, "x", "II.txt")));
            Assert.Equal(new[] { Path.Combine(Root, "A", "A") + " | All Same" }, Rows(f));
        }

        [Fact]
        public void Execute_DeletesAnEmptyNestedDirectoryAndLeavesARowThatNoLongerMatches()
        {
            // E/E is a nested pair with nothing inside, and ABCDEF/CDEF matches only in part.
            string empty = Dir("E/E");
            string partial = Dir("ABCDEF/CDEF");
            FileAt("ABCDEF/CDEF/f");
            var f = Start();
            Box(f, "checkBoxPartialMatch").Checked = true;
            Add(f, Root);
            Click(f, "ButtonCheck_Click");
            // With the partial option on, the check lists both rows, and both are checked.
            Assert.Equal(2, Results(f).CheckedItems.Count);

            // Turning the option off before Execute means the partial row no longer matches.
            Box(f, "checkBoxPartialMatch").Checked = false;
            Click(f, "ButtonExec_Click");

            // The empty pair is deleted and marked done. The partial row stays checked and its
            // file stays where it was.
            Assert.False(Directory.Exists(empty));
            Assert.True(File.Exists(Path.Combine(partial, "f")));
            var rows = Results(f).Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.Checked);
            Assert.False(rows["済: " + empty]);
            Assert.True(rows[partial]);
        }

        [Fact]
        public void DeleteWordList_MovesTheOldFileOverSavesAndReloads()
        {
            // An old-style word file exists, so the dialog should show its content instead of the
            // current list.
            File.WriteAllText(StartupFile("ReduceDeleteFiles.txt"), "old1\r\nold2");
            var f = Start();
            string shown = null;

            WhenOpen("FormDeleteList", d =>
            {
                var text = Get<TextBox>(d, "textBoxDeleteFiles");
                shown = text.Text;
                text.Text += "\r\nnew";
                Press(d, "Close(Save)");
            });
            Click(f, "ButtonList_Click");

            // Saving writes the text to the list file, removes the old file and reloads the words,
            // one for each line.
            Assert.Equal("old1\r\nold2", shown);
            Assert.False(File.Exists(StartupFile("ReduceDeleteFiles.txt")));
            Assert.Equal("old1\r\nold2\r\nnew", File.ReadAllText(StartupFile("ReduceDeleteList.txt"), Encoding.UTF8));
            Assert.Equal(new[] { "old1", "old2", "new" }, Get<List<string>>(f, "strDeleteList"));

            // An empty old file leaves the list to be shown.
            File.WriteAllText(StartupFile("ReduceDeleteFiles.txt"), "");
            WhenOpen("FormDeleteList", d => { shown = Get<TextBox>(d, "textBoxDeleteFiles").Text; Press(d, "Clear"); Press(d, "Cancel"); });
            Click(f, "ButtonList_Click");
            Assert.Equal("old1\r\nold2\r\nnew", shown);
            Assert.Equal("old1\r\nold2\r\nnew", File.ReadAllText(StartupFile("ReduceDeleteList.txt"), Encoding.UTF8));

            // Clear followed by Save writes an empty file, and the reloaded list has no words.
            WhenOpen("FormDeleteList", d => { Press(d, "Clear"); Press(d, "Close(Save)"); });
            Click(f, "ButtonList_Click");
            Assert.Equal("", File.ReadAllText(StartupFile("ReduceDeleteList.txt")));
            Assert.Empty(Get<List<string>>(f, "strDeleteList"));
        }

        [Fact]
        public void Options_SetsOptionsAndSavesAChangedTable()
        {
            var f = Start();
            // The size of the default table is the count the rules return to after Add Def Char.
            int defaults = Get<string[,]>(f, "defConvertCharTable").GetLength(0);

            WhenOpen("FormOption", d =>
            {
                Get<NumericUpDown>(d, "numericUpDownLimit").Value = 3;
                Box(d, "checkBoxSaveLog").Checked = true;
                Box(d, "checkBoxFileName").Checked = true;
                Box(d, "checkBoxPartialMatch").Checked = true;
                Get<TextBox>(d, "textBoxSource").Text = "★";
                Get<TextBox>(d, "textBoxDest").Text = "*";
                Get<TextBox>(d, "textBoxComment").Text = "star";
                Press(d, "Add");
                Press(d, "Close");
            });
            Click(f, "ButtonOption_Click");

            var settings = FormReduceDupDir.Settings.Instance;
            // Every option set in the dialog reaches the shared settings, and the partial option
            // also reaches the main window's box.
            Assert.Equal(3, settings.PartialLimit);
            Assert.True(settings.CheckBoxSaveLog);
            Assert.True(settings.CheckBoxFileNameChecked);
            Assert.True(Box(f, "checkBoxPartialMatch").Checked);
            var rules = Get<List<FormReduceDupDir.ReplaceClass>>(f, "replaceString");
            Assert.Equal(defaults + 1, rules.Count);
            // The replace file is written in UTF-16 as comma-separated source, destination and
            // message, with the new rule as its last line.
            Assert.Equal("★,*,star", File.ReadAllLines(StartupFile("ReduceReplaceFiles.txt"), Encoding.Unicode).Last());

            WhenOpen("FormOption", d => { Press(d, "AllCheck"); Press(d, "Delete Checked Item"); Press(d, "Close"); });
            Click(f, "ButtonOption_Click");
            // rules is the list fetched before this dialog, so this shows the program empties that
            // same instance rather than replacing it.
            Assert.Empty(rules);
            Assert.Empty(File.ReadAllLines(StartupFile("ReduceReplaceFiles.txt"), Encoding.Unicode));
            // The file written before is kept as the .old copy, with all of its defaults+1 lines.
            Assert.Equal(defaults + 1, File.ReadAllLines(StartupFile("ReduceReplaceFiles.old"), Encoding.Unicode).Length);

            // Add Def Char on an empty table brings back exactly the default rows.
            WhenOpen("FormOption", d => { Press(d, "Add Def Char"); Press(d, "Close"); });
            Click(f, "ButtonOption_Click");
            Assert.Equal(defaults, rules.Count);
        }

        [Fact]
        public void Japanese_SwitchesCaptionsAndIsKept()
        {
            var f = Start();
            string optionClose = null, listSave = null;

            // The caption is read after the language box is ticked, so the open dialog must
            // already show its Japanese captions, and it is closed by its Japanese button.
            WhenOpen("FormOption", d => { Box(d, "checkBoxLanguage").Checked = true; optionClose = Get<Button>(d, "buttonOk").Text; Press(d, "閉じる"); });
            Click(f, "ButtonOption_Click");
            WhenOpen("FormDeleteList", d => { listSave = Get<Button>(d, "buttonClose").Text; Press(d, "キャンセル"); });
            Click(f, "ButtonList_Click");

            Assert.Equal("閉じる", optionClose);
            Assert.Equal("保存して終了", listSave);
            Assert.Equal("検出", Get<Button>(f, "ButtonCheck").Text);
            f.Close();
            // The settings are replaced before the restart, so Japanese captions after it can only
            // come from what was saved on close.
            FormReduceDupDir.Settings.Instance = new FormReduceDupDir.Settings();
            Assert.Equal("検出", Get<Button>(Start(), "ButtonCheck").Text);
        }

        [Fact]
        public void Close_SavesSettingsAndTheLog_ReadBackOnTheNextStart()
        {
            string last = Dir("Last");
            var f = Start();
            Add(f, last);
            Box(f, "checkBoxDeleteFile").Checked = true;
            Box(f, "checkBoxUseTrashBox").Checked = false;
            FormReduceDupDir.Settings.Instance.CheckBoxSaveLog = true;

            // The close handler only starts the close. DoEvents lets the form finish closing and
            // write its files.
            Click(f, "ButtonClose_Click");
            Application.DoEvents();

            Assert.True(f.IsDisposed);
            // The saved log begins with the start marker, ends with the finish marker, and keeps
            // the line for the added directory.
            string[] log = File.ReadAllLines(StartupFile("ReduceDupDir.log"));
            Assert.Equal("[ Start Log ]", log.First());
            Assert.Contains("追加: " + last, log);
            Assert.Equal("[fin]", log.Last());
            // Fresh settings make the new window read the options and the last directory back from
            // the file written on close.
            FormReduceDupDir.Settings.Instance = new FormReduceDupDir.Settings();
            var again = Start();
            Assert.True(Box(again, "checkBoxDeleteFile").Checked);
            Assert.False(Box(again, "checkBoxUseTrashBox").Checked);
            Assert.Equal(last, Get<string>(again, "lastSelectDir"));
        }

        [Fact]
        public void Cancel_StopsTheScanBeforeAnyFileChanges()
        {
            // A deep empty directory and a listed file give the scan work that cancelling must
            // leave undone.
            string empty = Dir("deep/er/Empty");
            string junk = FileAt("junk.txt");
            File.WriteAllText(StartupFile("ReduceDeleteList.txt"), "junk\n");
            var f = Start();
            Box(f, "checkBoxEraseDir").Checked = true;
            Box(f, "checkBoxDeleteFile").Checked = true;
            Add(f, Root);
            // The scan lets the window answer once five seconds have passed since the last time.
            Set(f, "lastProgressDispTime", System.DateTime.Now.AddSeconds(-10));

            // The progress window's Japanese cancel button is pressed as soon as that window
            // appears.
            WhenOpen("ProgressForm", d => Press(d, "キャンセル"));
            Click(f, "ButtonCheck_Click");

            Assert.Contains("キャンセルされました。", Log(f));
            // Nothing is erased or deleted and no row is listed, so the cancel took effect before
            // the first change.
            Assert.True(Directory.Exists(empty));
            Assert.True(File.Exists(junk));
            Assert.Empty(Rows(f));
        }
    }
}
