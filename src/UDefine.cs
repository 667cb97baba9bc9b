using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace echoload
{
    /// <summary>
    /// 自定义安装: lets the user choose which install files are sent. The choice is left in
    /// User.DefName, and User.cancel tells Def whether the dialog was cancelled.
    /// </summary>
    public partial class UDefine : Form
    {
        public UDefine(int filenum, Dictionary<string, string> fileinfor, string FilePath)
        {
            InitializeComponent();

            // A file is checked when it exists in the product's install folder.
            foreach (KeyValuePair<string, string> item in fileinfor)
            {
                checkedListFile.Items.Add(item.Value, File.Exists(FilePath + item.Value));
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            User.DefName.Clear();
            foreach (object item in checkedListFile.CheckedItems)
            {
                User.DefName.Add(item.ToString());
            }
            User.cancel = false;
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UDefine_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than 确定 cancels the custom install.
            if (this.DialogResult != DialogResult.OK)
            {
                User.DefName.Clear();
                User.cancel = true;
            }
        }
    }
}
