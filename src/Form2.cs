/*
 * Lists the subfolders of the startup folder as products, shows the chosen product's config.xml in
 * a text box and writes the box back on save, so the file on disk changes only when the user
 * clicks save.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace echoload
{
    /// <summary>
    /// 配置: edits the config.xml of a product folder beside the exe.
    /// </summary>
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();

            // The products are the subfolders of the startup folder, as Form1 lists them.
            DirectoryInfo path = new DirectoryInfo(Application.StartupPath);
            foreach (DirectoryInfo dire in path.GetDirectories())
            {
                listPro.Items.Add(dire.Name);
            }
        }

        private string ConfigPath()
        {
            // Needs a selected item, since SelectedItem.ToString() throws on null; BtnSave_Click
            // checks for this before calling.
            return Application.StartupPath + "/" + listPro.SelectedItem.ToString() + "/config.xml";
        }

        private void listPro_SelectedIndexChanged(object sender, EventArgs e)
        {
            string config = ConfigPath();
            // Clearing first makes a product without config.xml show an empty box rather than the
            // previous product's text; saving then creates the file.
            textConfig.Text = "";
            if (File.Exists(config))
            {
                textConfig.Text = File.ReadAllText(config);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (listPro.SelectedItem == null)
            {
                return;
            }
            try
            {
                // Creates or overwrites config.xml; any exception shows the message instead of
                // ending the program.
                File.WriteAllText(ConfigPath(), textConfig.Text);
            }
            catch
            {
                MessageBox.Show("保存失败！");
            }
        }
    }
}
