/*
 * Edits a plain-text list stored in ReduceDeleteList.txt in the startup folder, shown in a
 * multiline text box. On load, text from an older ReduceDeleteFiles.txt is moved into that list
 * when it is present and non-empty; otherwise the list file itself is read. Close(Save) writes the
 * box back as UTF-8, and Cancel closes without writing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ReduceDupDir
{
    public partial class FormDeleteList : Form
    {
        static private FormDeleteList _formDeleteListInstance;

        /// <summary>
        /// Only stores and returns the static field. Nothing in this class assigns it, so it stays
        /// null until other code sets it.
        /// </summary>
        static public FormDeleteList Instance
        {
            get { return _formDeleteListInstance; }
            set { _formDeleteListInstance = value; }
        }
        public FormDeleteList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The check box is disabled in the designer, so this setter is how its state changes.
        /// Setting it to true raises CheckedChanged and switches the captions.
        /// </summary>
        public bool CheckBoxLanguageChecked
        {
            get { return checkBoxLanguage.Checked; }
            set { checkBoxLanguage.Checked = value; }
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            // Empties only the text box. The list file keeps its contents until Close(Save) writes
            // the now-empty text over it.
            textBoxDeleteFiles.Clear();


        }
        private string GetListPath()
        {
            string path = null;
            try
            {
                // Points to the older list file. If building the path throws, the method returns
                // null.
                path = System.IO.Path.Combine(Application.StartupPath, "ReduceDeleteFiles.txt");
            }
            catch
            {
            }
            return path;
        }
        private string GetListPath_UTF8()
        {
            string path = null;
            try
            {
                // This is the file that every save and LoadList use.
                path = System.IO.Path.Combine(Application.StartupPath, "ReduceDeleteList.txt");
            }
            catch
            {
            }
            return path;
        }
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // When called from another thread, re-runs the handler on the form's own thread,
                // because controls may only be touched there.
                this.Invoke(new MethodInvoker(
                        delegate () { ButtonClose_Click(sender, e); }));
                return;
            }
            // A failed save keeps the dialog open, so the edits are not lost.
            if (!SaveList(textBoxDeleteFiles.Text))
            {
                MessageBox.Show("保存できませんでした。\n" + GetListPath_UTF8(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.DoEvents();

            Close();
        }
        private bool SaveList(string s)
        {
            bool r = false;
            try
            {
                // Passing false overwrites the whole file, so the box replaces the list rather
                // than adding to it. An exception while opening or writing leaves r false.
                using (System.IO.StreamWriter sw
                            = new System.IO.StreamWriter(GetListPath_UTF8(), false
                            , Encoding.GetEncoding("utf-8")))
                {
                    sw.Write(s);
                    r = true;
                }
            }
            catch
            {
            }
            return r;
        }
        private string LoadList()
        {
            // A missing or unreadable file yields an empty string, so the box starts blank.
            string r = "";
            try
            {
                using (System.IO.StreamReader sr
                                    = new System.IO.StreamReader(GetListPath_UTF8()
                                    , Encoding.GetEncoding("utf-8")
                                    )
                      )
                {
                    r = sr.ReadToEnd();
                }
            }
            catch
            {
            }
            return r;
        }
        /// <summary>
        /// Moves an older list file into the UTF-8 list once: its text is shown, copied to the new
        /// file, and the old file is deleted only after that save succeeds. An empty or failed read
        /// never deletes it, and an empty one leaves the new list file to be read.
        /// </summary>
        private void FormDeleteList_Load(object sender, EventArgs e)
        {
            try
            {
                string path = GetListPath();
                if (System.IO.File.Exists(path))
                {
                    try
                    {
                        string w = "";
                        using (System.IO.StreamReader sr
                                            = new System.IO.StreamReader(path
                                            , Encoding.GetEncoding("utf-8")
                                            )
                              )
                        {
                            w = sr.ReadToEnd();
                            // The text is shown before the save below, so the user still sees it
                            // if that save fails.
                            textBoxDeleteFiles.Text = w;
                        }
                        if (w != "")
                        {
                            if (SaveList(w))
                            {
                                System.IO.File.Delete(path);
                            }
                            // Returns even when the old file was not deleted, so the new list file
                            // is not read on that path.
                            return;
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {
                // When this outer block throws, the new list is never read, and the box keeps
                // whatever was already set.
                return;
            }
            //
            // ファイルがない または旧ファイル読込み失敗
            //
            textBoxDeleteFiles.Text = LoadList();

        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Discards any edits in the box.
            Close();
        }

        private void CheckBoxLanguage_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checked state changes the captions. Unchecking leaves the Japanese text in
            // place.
            if(checkBoxLanguage.Checked)
            {
                buttonClear.Text = "クリア";
                buttonClose.Text = "保存して終了";
                buttonCancel.Text = "キャンセル";
                this.Text = "削除文字列";
            }
        }
    }
}
