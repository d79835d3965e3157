/*
 * Checks the finer rules under the jobs: when a partial name match counts, how replace-file lines
 * are read and applied in order, when a cancel is taken, how an unreadable path is passed over,
 * and what happens when the word list cannot be saved. Each test builds a tree under Root, starts
 * the main window, and reaches its handlers and dialogs through the same helpers as the job tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ReduceDupDir.Tests
{
    /// <summary>The rules the jobs rest on, each through the program's own forms.</summary>
    public class RuleTests : ProgramTest
    {
        [Fact]
        public void Check_MatchesPartlyOnlyWithTheOptionAndLength_AndSkipsAReportedChain()
        {
            // C/C/C holds two nested pairs. CDE is three characters inside ABCDEF, and XY is two
            // characters inside WXYZ.
            Dir("C/C/C");
            string atLength = Dir("ABCDEF/CDE"), below = Dir("WXYZ/XY");
            var f = Start();
            Add(f, Root);
            // With a limit of 3, CDE is long enough for a partial match and XY is not.
            FormReduceDupDir.Settings.Instance.PartialLimit = 3;

            Click(f, "ButtonCheck_Click");
            // Without the option only the exact chain is reported, and only as its upper pair C/C.
            Assert.Equal(new[] { Path.Combine(Root, "C", "C") + " | All Same" }, Rows(f));

            Box(f, "checkBoxPartialMatch").Checked = true;
            Click(f, "ButtonCheck_Click");
            Assert.Equal(new[] { atLength + " | ◆Caution◆ Partial Match(3) ⇒ CDE", Path.Combine(Root, "C", "C") + " | All Same" }, Rows(f));
            Assert.DoesNotContain(Rows(f), r => r.StartsWith(below));
        }

        [Fact]
        public void ReplaceFile_KeepsTwoAndThreeFieldLines_AndRulesApplyInTableOrder()
        {
            // A two-field line gets an empty message and a three-field line is kept whole. The
            // one-field and four-field lines are refused and logged.
            File.WriteAllLines(StartupFile("ReduceReplaceFiles.txt"), new[] { "①,X", "X,Y,second", "lonely", "a,b,c,d" }, Encoding.Unicode);
            string circled = Dir("①");
            string surrogate = Dir("🅊");
            var f = Start();
            var rules = Get<List<FormReduceDupDir.ReplaceClass>>(f, "replaceString");
            Assert.Equal(new[] { "①>X>", "X>Y>second" }, rules.Select(r => r.SourceString + ">" + r.DestString + ">" + r.InfoMessage));
            Assert.Contains("ReplaceTextError(Line): lonely", Log(f));
            Assert.Contains("ReplaceTextError(Line): a", Log(f));
            Box(f, "checkBoxDirNameCheck").Checked = true;
            Add(f, Root);

            // Cancel at the rename prompt leaves every name on disk as it was.
            AnswerMessage("Cancel");
            Click(f, "ButtonCheck_Click");

            // The log shows ① turned into Y: the first rule gives X and the second rule, applied
            // after it, turns X into Y.
            Assert.Contains("＞＞後【" + Path.Combine(Root, "Y") + "】", Log(f));
            // 🅊 lies outside the Basic Multilingual Plane, so in UTF-16 it is a surrogate pair; it
            // is logged and skipped.
            Assert.Contains(Log(f), l => l.StartsWith("サロゲートペア等(skip)【" + surrogate + "】"));
            Assert.True(Directory.Exists(circled));
            Assert.True(Directory.Exists(surrogate));
        }

        [Fact]
        public void Cancel_IsTakenWhenTheProgressMessageChanges_BeforeAnyFileIsDeleted()
        {
            string junk = FileAt("junk.txt");
            File.WriteAllText(StartupFile("ReduceDeleteList.txt"), "junk\n");
            var f = Start();
            Box(f, "checkBoxDeleteFile").Checked = true;
            Add(f, Root);
            // The scan's own yield to the window never comes in this run.
            Set(f, "lastProgressDispTime", System.DateTime.Now.AddHours(1));

            WhenOpen("ProgressForm", d => Press(d, "キャンセル"));
            Click(f, "ButtonCheck_Click");

            Assert.True(File.Exists(junk));
        }

        [Fact]
        public void Check_SkipsAPathTooLongToRead_AndFinishes()
        {
            string nested = Dir("A/A");
            string chain = "x";
            // Sixteen levels, a through p, each 250 characters, add 16 × 251 characters below x.
            for (char c = 'a'; c <= 'p'; c++)
                chain = Path.Combine(chain, new string(c, 250));
            Dir(chain);
            // Renamed, the top of the chain puts its deepest directory past the longest path the system reads.
            string top = Path.Combine(Root, new string('z', 250));
            Directory.Move(Path.Combine(Root, "x"), top);
            var f = Start();
            Add(f, Root);

            try
            {
                Click(f, "ButtonCheck_Click");
            }
            finally
            {
                // The short name is put back whatever the check does, so that the tree can still
                // be reached and deleted afterwards.
                Directory.Move(top, Path.Combine(Root, "x"));
            }

            Assert.Equal(new[] { nested + " | All Same" }, Rows(f));
            // Only the reachable nested pair is reported, and Check being usable again shows that
            // the check ran to its end.
            Assert.True(Get<Button>(f, "ButtonCheck").Enabled);
        }

        [Fact]
        public void DeleteWordList_KeepsTheOldFileAndTheDialogOpenWhenTheTextCannotBeSaved()
        {
            File.WriteAllText(StartupFile("ReduceDeleteFiles.txt"), "old");
            // A directory at the list file's path makes writing the list fail.
            Directory.CreateDirectory(StartupFile("ReduceDeleteList.txt"));
            var f = Start();
            bool keptOpen = false;

            WhenOpen("FormDeleteList", d =>
            {
                // The error message is answered with OK, and it is armed before Save because Save
                // waits on that message.
                AnswerMessage("OK");
                Press(d, "Close(Save)");
                keptOpen = d.Visible;
                Press(d, "Cancel");
            });
            Click(f, "ButtonList_Click");

            // The failed save leaves the dialog open and the old word file unchanged.
            Assert.True(keptOpen);
            Assert.Equal("old", File.ReadAllText(StartupFile("ReduceDeleteFiles.txt")));
        }
    }
}
